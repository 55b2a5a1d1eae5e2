using System.Reflection;

namespace ReportingApp.Infrastructure.Data;

/// <summary>
/// Metadata about an entity type and how it maps to database tables.
/// </summary>
public class EntityMetadata<T> where T : class
{
    /// <summary>
    /// The database table name
    /// </summary>
    public string TableName { get; init; } = string.Empty;
    
    /// <summary>
    /// The primary key column name
    /// </summary>
    public string PrimaryKeyColumn { get; init; } = "id";
    
    /// <summary>
    /// Mapping of property names to column metadata
    /// </summary>
    public Dictionary<string, ColumnMetadata> Columns { get; init; } = new();
    
    /// <summary>
    /// Gets the database column name for a given property name.
    /// Throws if the property doesn't exist in the metadata.
    /// </summary>
    public string GetColumnName(string propertyName)
    {
        // Fails with the entity type name, so a missing mapping shows which entity lacks it
        // instead of a bare KeyNotFoundException.
        if (!Columns.ContainsKey(propertyName))
        {
            throw new InvalidOperationException(
                $"Property '{propertyName}' not found in metadata for {typeof(T).Name}");
        }
        // Keys are property names as declared; lookup follows the dictionary's comparer, which is
        // case-sensitive by default.
        return Columns[propertyName].ColumnName;
    }
}

/// <summary>
/// Metadata about a single database column
/// </summary>
public class ColumnMetadata
{
    /// <summary>
    /// The database column name
    /// </summary>
    public string ColumnName { get; init; } = string.Empty;
    
    /// <summary>
    /// The .NET property type
    /// </summary>
    public Type PropertyType { get; init; } = typeof(object);
    
    /// <summary>
    /// The PropertyInfo for value access
    /// </summary>
    public PropertyInfo PropertyInfo { get; init; } = null!;
    
    /// <summary>
    /// Whether this column can contain NULL
    /// </summary>
    public bool IsNullable { get; init; }
    
    /// <summary>
    /// Whether this is the primary key column
    /// </summary>
    public bool IsPrimaryKey { get; init; }
}
