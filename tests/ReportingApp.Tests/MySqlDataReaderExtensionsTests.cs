/*
 * Checks the reader extension accessors on a live MySQL connection. One all-NULL row and one
 * filled row go into a temporary table and are read back in order. Each accessor must give null
 * for NULL and the typed value otherwise.
 */
using MySql.Data.MySqlClient;
using ReportingApp.Infrastructure.Helpers;

namespace ReportingApp.Tests;

public class MySqlDataReaderExtensionsTests
{
    [Fact]
    public async Task Accessors_GiveNullForNullAndTheTypedValueOtherwise()
    {
        using var connection = new MySqlConnection(Db.ConnectionString);
        await connection.OpenAsync();
        // A TEMPORARY table exists only for this connection and is dropped when the connection
        // closes, so no cleanup is needed.
        using (var create = new MySqlCommand(
            "CREATE TEMPORARY TABLE reader_values (n INT, s VARCHAR(20), i INT, d DECIMAL(12,2), t DATETIME, b TINYINT(1))",
            connection))
        {
            await create.ExecuteNonQueryAsync();
        }
        using (var insert = new MySqlCommand(
            "INSERT INTO reader_values VALUES (1, NULL, NULL, NULL, NULL, NULL), (2, @s, @i, @d, @t, @b)", connection))
        {
            insert.Parameters.AddWithValue("@s", "text");
            insert.Parameters.AddWithValue("@i", 42);
            insert.Parameters.AddWithValue("@d", 2.5m);
            insert.Parameters.AddWithValue("@t", new DateTime(2024, 3, 5, 10, 20, 30));
            insert.Parameters.AddWithValue("@b", true);
            await insert.ExecuteNonQueryAsync();
        }

        // ORDER BY n puts the NULL row first, which the two read blocks below depend on.
        using var select = new MySqlCommand("SELECT * FROM reader_values ORDER BY n", connection);
        using var reader = (MySqlDataReader)await select.ExecuteReaderAsync();

        Assert.True(await reader.ReadAsync());
        Assert.Null(reader.GetNullableString("s"));
        Assert.Null(reader.GetNullableInt32("i"));
        Assert.Null(reader.GetNullableDecimal("d"));
        Assert.Null(reader.GetNullableDateTime("t"));
        Assert.Null(reader.GetNullableBoolean("b"));
        Assert.Null(reader.GetNullable<int>("i"));
        Assert.Null(reader.GetValueOrNull("s"));
        // GetValueOrDefault falls back to the given 7 when the column is NULL.
        Assert.Equal(7, reader.GetValueOrDefault("i", 7));

        Assert.True(await reader.ReadAsync());
        Assert.Equal("text", reader.GetNullableString("s"));
        Assert.Equal(42, reader.GetNullableInt32("i"));
        Assert.Equal(2.5m, reader.GetNullableDecimal("d"));
        Assert.Equal(new DateTime(2024, 3, 5, 10, 20, 30), reader.GetNullableDateTime("t"));
        Assert.True(reader.GetNullableBoolean("b"));
        Assert.Equal(42, reader.GetNullable<int>("i"));
        Assert.Equal("text", reader.GetValueOrNull("s"));
        // The INT value converts to long, but converting the string "text" to int throws
        // FormatException instead of giving the default.
        Assert.Equal(42L, reader.GetValueOrDefault<long>("i"));
        Assert.Throws<FormatException>(() => reader.GetValueOrDefault<int>("s"));
    }
}
