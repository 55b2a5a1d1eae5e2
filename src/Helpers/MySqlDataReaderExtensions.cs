/*
 * Extension methods that read one column of the reader's current row by name, turning a database
 * NULL into null or a supplied default. Each looks up the ordinal, checks IsDBNull, and calls a
 * value getter only for a non-NULL value. GetValueOrDefault also converts a stored value whose
 * type differs from the requested one.
 */
using MySql.Data.MySqlClient;

namespace ReportingApp.Infrastructure.Helpers;

public static class MySqlDataReaderExtensions
{
    /// <summary>
    /// Uses GetFieldValue&lt;T&gt;, so T must be a type the reader can produce for that column.
    /// </summary>
    public static T? GetNullable<T>(this MySqlDataReader reader, string columnName) where T : struct
    {
        var ordinal = reader.GetOrdinal(columnName);
        return reader.IsDBNull(ordinal) ? null : reader.GetFieldValue<T>(ordinal);
    }

    public static string? GetNullableString(this MySqlDataReader reader, string columnName)
    {
        var ordinal = reader.GetOrdinal(columnName);
        return reader.IsDBNull(ordinal) ? null : reader.GetString(ordinal);
    }

    public static int? GetNullableInt32(this MySqlDataReader reader, string columnName)
    {
        var ordinal = reader.GetOrdinal(columnName);
        return reader.IsDBNull(ordinal) ? null : reader.GetInt32(ordinal);
    }

    public static decimal? GetNullableDecimal(this MySqlDataReader reader, string columnName)
    {
        var ordinal = reader.GetOrdinal(columnName);
        return reader.IsDBNull(ordinal) ? null : reader.GetDecimal(ordinal);
    }

    public static DateTime? GetNullableDateTime(this MySqlDataReader reader, string columnName)
    {
        var ordinal = reader.GetOrdinal(columnName);
        return reader.IsDBNull(ordinal) ? null : reader.GetDateTime(ordinal);
    }

    public static bool? GetNullableBoolean(this MySqlDataReader reader, string columnName)
    {
        var ordinal = reader.GetOrdinal(columnName);
        return reader.IsDBNull(ordinal) ? null : reader.GetBoolean(ordinal);
    }

    public static object? GetValueOrNull(this MySqlDataReader reader, string columnName)
    {
        var ordinal = reader.GetOrdinal(columnName);
        return reader.IsDBNull(ordinal) ? null : reader.GetValue(ordinal);
    }

    /// <summary>
    /// A NULL returns defaultValue unchanged; a value already of type T, including a boxed int
    /// requested as int?, is returned by the cast.
    /// </summary>
    public static T GetValueOrDefault<T>(this MySqlDataReader reader, string columnName, T defaultValue = default!)
    {
        var ordinal = reader.GetOrdinal(columnName);
        if (reader.IsDBNull(ordinal))
        {
            return defaultValue;
        }

        var value = reader.GetValue(ordinal);
        
        // Handle type conversions
        if (value is T typedValue)
        {
            return typedValue;
        }

        // Try conversion; a nullable T converts to its underlying type, and an enum T takes a
        // stored name or number
        var targetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        if (targetType.IsEnum)
        {
            // Example with an enum T: a stored "active" parses ignoring case to the matching
            // member, while a stored 2 goes through Enum.ToObject, which yields a value even when
            // no member is 2.
            return (T)(value is string name ? Enum.Parse(targetType, name, true) : Enum.ToObject(targetType, value));
        }
        // Example: a stored long 7 with T = int becomes 7; a value that cannot be converted makes
        // Convert.ChangeType throw.
        return (T)Convert.ChangeType(value, targetType);
    }
}
