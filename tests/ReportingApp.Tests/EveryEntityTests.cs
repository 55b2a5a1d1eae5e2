/*
 * Checks that each repository on IUnitOfWork writes and reads back every property of its entity.
 * It fills a new instance of each entity type with sample values, adds them all and saves once. It
 * then reads each entity back by id and compares every property.
 */
using System.Reflection;
using ReportingApp.Application.Interfaces;
using ReportingApp.Domain.Enums;

namespace ReportingApp.Tests;

public class EveryEntityTests
{
    [Fact]
    public async Task EveryEntity_RoundTripsEveryProperty()
    {
        using var uow = Db.NewUnitOfWork();
        var added = new List<(object Repository, object Entity)>();
        // n rises across all properties of all entities, so numeric and string values differ
        // between fields; the 5th property set gets 5, 5.25 or 2024-01-06 08:00:05, depending on
        // its type.
        var n = 0;
        foreach (var repositoryProperty in typeof(IUnitOfWork).GetProperties())
        {
            var repository = repositoryProperty.GetValue(uow)!;
            var entity = Activator.CreateInstance(repositoryProperty.PropertyType.GetGenericArguments()[0])!;
            foreach (var property in entity.GetType().GetProperties().Where(p => p.Name != "Id"))
            {
                property.SetValue(entity, SampleValue(property, ++n));
            }
            await Call(repository, "AddAsync", entity);
            added.Add((repository, entity));
        }

        Assert.Equal(27, await uow.SaveChangesAsync());

        foreach (var (repository, entity) in added)
        {
            var id = (int)entity.GetType().GetProperty("Id")!.GetValue(entity)!;
            var read = await Call(repository, "GetByIdAsync", id);
            Assert.NotNull(read);
            foreach (var property in entity.GetType().GetProperties())
            {
                Assert.True(Equals(property.GetValue(entity), property.GetValue(read)),
                    $"{entity.GetType().Name}.{property.Name}: {property.GetValue(entity)} != {property.GetValue(read)}");
            }
        }
    }

    private static object SampleValue(PropertyInfo property, int n)
    {
        // A nullable property gets a value of its underlying type, and any property type not in
        // this chain throws NotSupportedException and fails the test.
        var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
        var date = new DateTime(2024, 1, 1, 8, 0, 0).AddDays(n).AddSeconds(n);
        return type == typeof(string) ? $"{property.Name}-{n}"
            : type == typeof(int) ? n
            : type == typeof(decimal) ? n + 0.25m
            : type == typeof(bool) ? true
            : type == typeof(DateTime) ? date
            : type == typeof(DateOnly) ? DateOnly.FromDateTime(date)
            : type == typeof(LeaveStatus) ? LeaveStatus.Rejected
            : throw new NotSupportedException(type.Name);
    }

    private static async Task<object?> Call(object repository, string method, object argument)
    {
        // The entity type is known only at run time, so the method is invoked by name and its
        // Task<T> result is read through the Result property.
        var task = (Task)repository.GetType().GetMethod(method)!.Invoke(repository, new[] { argument })!;
        await task;
        return task.GetType().GetProperty("Result")!.GetValue(task);
    }
}
