/*
 * Checks how ExpressionToSqlConverter turns a predicate into a SQL condition with named
 * parameters, using the column mapping from EntityMetadataRegistry, and which forms it rejects.
 */
using ReportingApp.Domain.Entities;
using ReportingApp.Domain.Enums;
using ReportingApp.Infrastructure.Data;
using ReportingApp.Infrastructure.Helpers;

namespace ReportingApp.Tests;

public class ExpressionToSqlConverterTests
{
    /// <summary>
    /// xUnit creates one instance per test, so Initialize is called again before every test.
    /// </summary>
    public ExpressionToSqlConverterTests() => EntityMetadataRegistry.Initialize();

    private static ExpressionToSqlConverter ForUsers() => new(EntityMetadataRegistry.Get<User>());

    [Fact]
    public void Comparisons_AreParameterisedAndGroupedByAndOr()
    {
        // Parameters are numbered @p0, @p1, @p2 from left to right, and each AND or OR gets its
        // own parentheses while plain comparisons do not.
        var (sql, parameters) = ForUsers().Convert<User>(u => u.RoleId == 1 && (u.Salary > 10m || u.Email != "x"));

        Assert.Equal("(role_id = @p0 AND (salary > @p1 OR email != @p2))", sql);
        Assert.Equal(new object?[] { 1, 10m, "x" }, parameters.Values);
    }

    [Fact]
    public void StringMethods_BecomeTheThreeLikeForms()
    {
        // a || b || c groups as (a || b) || c, hence the nesting; the search text stays a
        // parameter and CONCAT adds the % wildcards in SQL.
        var (sql, parameters) = ForUsers().Convert<User>(u => u.Email.Contains("a") || u.Email.StartsWith("b") || u.Email.EndsWith("c"));

        Assert.Equal("((email LIKE CONCAT('%', @p0, '%') OR email LIKE CONCAT(@p1, '%')) OR email LIKE CONCAT('%', @p2))", sql);
        Assert.Equal(new object?[] { "a", "b", "c" }, parameters.Values);
    }

    [Fact]
    public void CollectionContains_BecomesAnInList_AndAnEmptyOneIsFalse()
    {
        // Each element gets one parameter, and an empty collection gives 1 = 0, which no row
        // satisfies.
        var ids = new[] { 4, 5 };
        var (sql, parameters) = ForUsers().Convert<User>(u => ids.Contains(u.Id));
        Assert.Equal("id IN (@p0, @p1)", sql);
        Assert.Equal(new object?[] { 4, 5 }, parameters.Values);

        var none = Array.Empty<int>();
        Assert.Equal("1 = 0", ForUsers().Convert<User>(u => none.Contains(u.Id)).SqlCondition);
    }

    [Fact]
    public void Enums_AreBoundByName_WhetherConstantOrCaptured()
    {
        var converter = new ExpressionToSqlConverter(EntityMetadataRegistry.Get<LeaveApplication>());
        // A constant and a captured enum are both bound as the member's name string.
        var rejected = LeaveStatus.Rejected;

        var (sql, parameters) = converter.Convert<LeaveApplication>(l => l.Status == LeaveStatus.Approved || l.Status != rejected);

        Assert.Equal("(status = @p0 OR status != @p1)", sql);
        Assert.Equal(new object?[] { "Approved", "Rejected" }, parameters.Values);
    }

    [Fact]
    public void UnsupportedOperatorsAndUnmappedProperties_Throw()
    {
        var leaves = new ExpressionToSqlConverter(EntityMetadataRegistry.Get<LeaveApplication>());
        // Ordering on an enum and a ToUpper call both raise NotSupportedException.
        Assert.Throws<NotSupportedException>(() => leaves.Convert<LeaveApplication>(l => l.Status > LeaveStatus.Pending));
        Assert.Throws<NotSupportedException>(() => ForUsers().Convert<User>(u => u.Email.ToUpper() == "X"));

        // A new EntityMetadata<User> not taken from the registry cannot resolve even Id.
        var unmapped = new ExpressionToSqlConverter(new EntityMetadata<User>());
        Assert.Throws<InvalidOperationException>(() => unmapped.Convert<User>(u => u.Id == 1));
    }

    [Fact]
    public void GetColumnName_FollowsTheMapping_AndNamesTheEntityWhenMissing()
    {
        var doctors = EntityMetadataRegistry.Get<Doctor>();

        // The column comes from the mapping, not from the property name: DoctorName is stored as
        // name.
        Assert.Equal("name", doctors.GetColumnName("DoctorName"));
        var error = Assert.Throws<InvalidOperationException>(() => doctors.GetColumnName("Nickname"));
        Assert.Contains("Doctor", error.Message);
    }
}
