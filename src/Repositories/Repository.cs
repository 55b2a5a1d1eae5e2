/*
 * Maps entity classes to MySQL tables using per-type metadata, running reads at once and queueing
 * inserts, updates and deletes as command objects. Reads in Repository<T> build SELECT text from
 * the table name plus either a key column or a WHERE clause converted from a LINQ expression. They
 * run on the unit of work's current connection and transaction, and MapFromReader turns each row
 * into a new T. AddAsync, UpdateAsync and DeleteAsync only append an InsertCommand, UpdateCommand
 * or DeleteCommand to a list. ExecutePendingCommandsAsync later runs them in queue order on the
 * connection and transaction it is given, then empties the list. The write commands bind non-key
 * values as named parameters, sending enums as their names and DateOnly as a DateTime at midnight.
 */
using System.Linq.Expressions;
using System.Reflection;
using MySql.Data.MySqlClient;
using ReportingApp.Application.Interfaces;
using ReportingApp.Infrastructure.Data;
using ReportingApp.Infrastructure.Helpers;

namespace ReportingApp.Infrastructure.Repositories;

// Base class untuk semua pending commands
public abstract class PendingCommand
{
    /// <summary>
    /// Runs one queued write inside the given transaction and returns a row count that the
    /// repository adds to its total.
    /// </summary>
    public abstract Task<int> ExecuteAsync(MySqlConnection connection, MySqlTransaction transaction);
}

// Command untuk INSERT
public class InsertCommand<T> : PendingCommand where T : class
{
    /// <summary>
    /// Supplies the table name and the property-to-column entries; each entry's Key becomes the
    /// parameter name and Value.ColumnName the SQL column.
    /// </summary>
    private readonly EntityMetadata<T> _metadata;
    public T Entity { get; }

    public InsertCommand(T entity, EntityMetadata<T> metadata)
    {
        Entity = entity;
        _metadata = metadata;
    }

    public override async Task<int> ExecuteAsync(MySqlConnection connection, MySqlTransaction transaction)
    {
        // The key column is left out so the database generates it; for example, entries keyed Name
        // and Status give VALUES (@Name, @Status).
        var columns = _metadata.Columns.Where(c => !c.Value.IsPrimaryKey).ToList();
        var columnNames = columns.Select(c => c.Value.ColumnName);
        var parameters = columns.Select(c => $"@{c.Key}");

        // The INSERT returns no rows, so the trailing SELECT LAST_INSERT_ID() is what
        // ExecuteScalarAsync reads, giving the id generated by this insert.
        var sql = $"INSERT INTO {_metadata.TableName} ({string.Join(", ", columnNames)}) " +
                  $"VALUES ({string.Join(", ", parameters)}); SELECT LAST_INSERT_ID();";

        using var cmd = new MySqlCommand(sql, connection, transaction);

        foreach (var col in columns)
        {
            // Values are read by reflection when the command executes, not when it was queued, so
            // edits made to the entity after AddAsync are the ones written.
            var value = col.Value.PropertyInfo.GetValue(Entity);

            // Convert enum ke string
            if (value != null && value.GetType().IsEnum)
            {
                value = value.ToString();
            }
            // Convert DateOnly ke DateTime
            else if (value is DateOnly dateOnly)
            {
                value = dateOnly.ToDateTime(TimeOnly.MinValue);
            }

            // A null property is sent as DBNull so the column receives SQL NULL.
            cmd.Parameters.AddWithValue($"@{col.Key}", value ?? DBNull.Value);
        }

        var newId = await cmd.ExecuteScalarAsync();

        // Set generated ID ke entity
        if (newId != null)
        {
            // If no entry is marked as primary key, FirstOrDefault yields an entry whose Value is
            // null, and the generated id is not written back.
            var pkCol = _metadata.Columns.FirstOrDefault(c => c.Value.IsPrimaryKey);
            if (pkCol.Value != null)
            {
                // Convert.ToInt32 throws OverflowException for ids above int.MaxValue, and the key
                // property must accept an Int32.
                pkCol.Value.PropertyInfo.SetValue(Entity, Convert.ToInt32(newId));
            }
        }

        // Reports one row for every insert rather than a count read from the server.
        return 1;
    }
}

// Command untuk UPDATE
public class UpdateCommand<T> : PendingCommand where T : class
{
    private readonly EntityMetadata<T> _metadata;
    public T Entity { get; }

    public UpdateCommand(T entity, EntityMetadata<T> metadata)
    {
        Entity = entity;
        _metadata = metadata;
    }

    public override async Task<int> ExecuteAsync(MySqlConnection connection, MySqlTransaction transaction)
    {
        // SET lists every non-key column, so all mapped properties are written, not only the ones
        // that changed.
        var columns = _metadata.Columns.Where(c => !c.Value.IsPrimaryKey).ToList();
        var pkCol = _metadata.Columns.FirstOrDefault(c => c.Value.IsPrimaryKey);

        // Without a key column there is no row to target, so it throws before any SQL is built.
        if (pkCol.Value == null)
            throw new InvalidOperationException($"No primary key defined for {typeof(T).Name}");

        var setClause = string.Join(", ", columns.Select(c => $"{c.Value.ColumnName} = @{c.Key}"));

        var sql = $"UPDATE {_metadata.TableName} SET {setClause} WHERE {pkCol.Value.ColumnName} = @PkValue";

        using var cmd = new MySqlCommand(sql, connection, transaction);

        foreach (var col in columns)
        {
            var value = col.Value.PropertyInfo.GetValue(Entity);

            if (value != null && value.GetType().IsEnum)
            {
                value = value.ToString();
            }
            else if (value is DateOnly dateOnly)
            {
                value = dateOnly.ToDateTime(TimeOnly.MinValue);
            }

            cmd.Parameters.AddWithValue($"@{col.Key}", value ?? DBNull.Value);
        }

        // The key is read from the entity at execution time and bound separately from the SET
        // parameters.
        var pkValue = pkCol.Value.PropertyInfo.GetValue(Entity);
        cmd.Parameters.AddWithValue("@PkValue", pkValue ?? DBNull.Value);

        // Returns the affected-row count reported by the server.
        return await cmd.ExecuteNonQueryAsync();
    }
}

// Command untuk DELETE
public class DeleteCommand<T> : PendingCommand where T : class
{
    private readonly EntityMetadata<T> _metadata;
    public T Entity { get; }

    public DeleteCommand(T entity, EntityMetadata<T> metadata)
    {
        Entity = entity;
        _metadata = metadata;
    }

    public override async Task<int> ExecuteAsync(MySqlConnection connection, MySqlTransaction transaction)
    {
        var pkCol = _metadata.Columns.FirstOrDefault(c => c.Value.IsPrimaryKey);

        if (pkCol.Value == null)
            throw new InvalidOperationException($"No primary key defined for {typeof(T).Name}");

        // Only the key value is read from the entity; its other properties play no part in the
        // delete.
        var sql = $"DELETE FROM {_metadata.TableName} WHERE {pkCol.Value.ColumnName} = @PkValue";

        using var cmd = new MySqlCommand(sql, connection, transaction);

        var pkValue = pkCol.Value.PropertyInfo.GetValue(Entity);
        cmd.Parameters.AddWithValue("@PkValue", pkValue ?? DBNull.Value);

        return await cmd.ExecuteNonQueryAsync();
    }
}

public class Repository<T> : IRepository<T> where T : class, new()
{
    private readonly UnitOfWork _unitOfWork;
    private readonly EntityMetadata<T> _metadata;
    /// <summary>
    /// Holds the writes queued by AddAsync, UpdateAsync and DeleteAsync in call order until
    /// ExecutePendingCommandsAsync runs them and clears the list.
    /// </summary>
    private readonly List<PendingCommand> _pendingCommands = new();

    public Repository(UnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
        _metadata = EntityMetadataRegistry.Get<T>();
    }

    /// <summary>
    /// Re-read on every use, so each query runs on whatever connection and transaction the unit of
    /// work holds at that moment.
    /// </summary>
    private MySqlConnection Connection => _unitOfWork.GetConnection();
    private MySqlTransaction Transaction => _unitOfWork.GetTransaction();

    public virtual async Task<T?> GetByIdAsync(int id)
    {
        // Only the first returned row is mapped; null is returned when no row has that key.
        var sql = $"SELECT * FROM {_metadata.TableName} WHERE {_metadata.PrimaryKeyColumn} = @Id";

        using var cmd = new MySqlCommand(sql, Connection, Transaction);
        cmd.Parameters.AddWithValue("@Id", id);

        using var reader = (MySqlDataReader)await cmd.ExecuteReaderAsync();
        if (await reader.ReadAsync())
        {
            return MapFromReader(reader);
        }

        return null;
    }

    public virtual async Task<IEnumerable<T>> GetAllAsync()
    {
        var sql = $"SELECT * FROM {_metadata.TableName}";

        using var cmd = new MySqlCommand(sql, Connection, Transaction);
        using var reader = (MySqlDataReader)await cmd.ExecuteReaderAsync();

        var results = new List<T>();
        while (await reader.ReadAsync())
        {
            results.Add(MapFromReader(reader));
        }

        return results;
    }

    public virtual async Task<IEnumerable<T>> FindAsync(Expression<Func<T, bool>> predicate)
    {
        // The converter turns the expression into WHERE text plus named parameter values, which
        // are bound as parameters below rather than written into the SQL text.
        var converter = new ExpressionToSqlConverter(_metadata);
        var (whereClause, parameters) = converter.Convert(predicate);

        var sql = $"SELECT * FROM {_metadata.TableName} WHERE {whereClause}";

        // LOG SQL UNTUK DEBUG
        Console.WriteLine($"🔍 SQL: {sql}");
        // Writes the SQL and each parameter's name and value type to the console; the values
        // themselves are not printed.
        foreach (var param in parameters)
        {
            Console.WriteLine($"🔍 Parameter: {param.Key} (Type: {param.Value?.GetType().Name ?? "null"})");
        }

        using var cmd = new MySqlCommand(sql, Connection, Transaction);

        foreach (var param in parameters)
        {
            cmd.Parameters.AddWithValue(param.Key, param.Value ?? DBNull.Value);
        }

        var results = new List<T>();
        using var reader = (MySqlDataReader)await cmd.ExecuteReaderAsync();

        while (await reader.ReadAsync())
        {
            results.Add(MapFromReader(reader));
        }

        Console.WriteLine($"🔍 Found {results.Count} results for {typeof(T).Name}");
        return results;
    }

    public virtual async Task<T> AddAsync(T entity)
    {
        // The entity is returned unchanged; its generated id is only set once the queued insert
        // runs.
        _pendingCommands.Add(new InsertCommand<T>(entity, _metadata));
        return await Task.FromResult(entity);
    }

    public virtual Task UpdateAsync(T entity)
    {
        _pendingCommands.Add(new UpdateCommand<T>(entity, _metadata));
        return Task.CompletedTask;
    }

    public virtual Task DeleteAsync(T entity)
    {
        _pendingCommands.Add(new DeleteCommand<T>(entity, _metadata));
        return Task.CompletedTask;
    }

    public virtual async Task<bool> ExistsAsync(Expression<Func<T, bool>> predicate)
    {
        var converter = new ExpressionToSqlConverter(_metadata);
        var (whereClause, parameters) = converter.Convert(predicate);

        // COUNT(1) counts the matching rows, and any count above zero gives true.
        var sql = $"SELECT COUNT(1) FROM {_metadata.TableName} WHERE {whereClause}";

        using var cmd = new MySqlCommand(sql, Connection, Transaction);

        foreach (var param in parameters)
        {
            cmd.Parameters.AddWithValue(param.Key, param.Value ?? DBNull.Value);
        }

        var count = await cmd.ExecuteScalarAsync();
        return Convert.ToInt32(count) > 0;
    }

    // Internal method untuk execute pending commands
    internal async Task<int> ExecutePendingCommandsAsync(MySqlConnection connection, MySqlTransaction transaction)
    {
        int totalAffected = 0;

        // Commands run one at a time in queue order, so an insert queued before an update of the
        // same entity executes first, and the update then binds the id the insert set.
        foreach (var command in _pendingCommands)
        {
            totalAffected += await command.ExecuteAsync(connection, transaction);
        }

        // Clear is reached only when every command succeeds; if one throws, the exception
        // propagates and the whole list, including commands already run, stays queued.
        _pendingCommands.Clear();
        return totalAffected;
    }

    private T MapFromReader(MySqlDataReader reader)
    {
        // Properties whose column is missing or is NULL keep the value new T() gave them; a value
        // that cannot be converted throws.
        var entity = new T();

        // Build HashSet of column names from reader
        var columnNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        // Collecting the result-set names first lets properties without a matching column be
        // skipped instead of reaching GetOrdinal; the match ignores case.
        for (int i = 0; i < reader.FieldCount; i++)
        {
            columnNames.Add(reader.GetName(i));
        }

        foreach (var col in _metadata.Columns)
        {
            // Check if column exists in result set before reading
            if (!columnNames.Contains(col.Value.ColumnName))
                continue;

            try
            {
                var ordinal = reader.GetOrdinal(col.Value.ColumnName);
                // A NULL leaves the property at the default that new T() gave it.
                if (reader.IsDBNull(ordinal)) continue;

                var value = reader.GetValue(ordinal);
                var propType = col.Value.PropertyInfo.PropertyType;

                // Handle nullable types
                var underlyingType = Nullable.GetUnderlyingType(propType);
                // For an int? property targetType is int; for a plain int both types are int.
                var targetType = underlyingType ?? propType;

                // A DATE column is read as a DateTime; a DateOnly property takes its date
                if (targetType == typeof(DateOnly) && value is DateTime dateTime) value = DateOnly.FromDateTime(dateTime);

                // Handle enum conversion from database
                if (targetType.IsEnum)
                {
                    object enumValue;
                    // Text is parsed ignoring case, so "active" sets a member named Active;
                    // numbers go through Convert.ToInt32 and Enum.ToObject, so 2 sets the member
                    // with value 2.
                    if (value is string strValue)
                    {
                        // Convert string from DB to enum
                        enumValue = Enum.Parse(targetType, strValue, true);
                    }
                    else
                    {
                        // Convert int to enum
                        enumValue = Enum.ToObject(targetType, Convert.ToInt32(value));
                    }
                    col.Value.PropertyInfo.SetValue(entity, enumValue);
                }
                // Convert database value to proper type
                else if (underlyingType != null)
                {
                    // For nullable types, convert to underlying type first
                    var convertedValue = Convert.ChangeType(value, underlyingType);
                    // The value was converted to the underlying type, for example an Int64 of 5
                    // becoming an Int32 for an int? property, and reflection accepts it for the
                    // nullable property.
                    col.Value.PropertyInfo.SetValue(entity, convertedValue);
                }
                else if (propType != value.GetType())
                {
                    // Applies when the reader's type differs, for example an Int64 of 42 for an
                    // int property becomes an Int32 of 42; a value out of range or not convertible
                    // throws and is wrapped below.
                    var convertedValue = Convert.ChangeType(value, propType);
                    col.Value.PropertyInfo.SetValue(entity, convertedValue);
                }
                else
                {
                    // The types already match, so the value is assigned as read.
                    col.Value.PropertyInfo.SetValue(entity, value);
                }
            }
            catch (Exception ex)
            {
                // A value that can't be mapped is an error, not a default left on the property
                throw new InvalidOperationException($"Column {col.Value.ColumnName} of {typeof(T).Name} cannot be mapped", ex);
            }
        }

        // Each call returns a new instance filled only from the columns present in this row.
        return entity;
    }
}
