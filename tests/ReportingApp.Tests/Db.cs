using ReportingApp.Infrastructure.Data;
using ReportingApp.Infrastructure.Repositories;

// The registry is filled once and is not meant for concurrent Initialize calls.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ReportingApp.Tests;

/// <summary>
/// Joins the library as a caller does: Initialize, then a UnitOfWork on REPORTINGAPP_DB.
/// </summary>
internal static class Db
{
    public static string ConnectionString =>
        Environment.GetEnvironmentVariable("REPORTINGAPP_DB")
        ?? "Server=localhost;Database=reportingapp;User ID=reportingapp;Password=reportingapp";

    public static UnitOfWork NewUnitOfWork()
    {
        EntityMetadataRegistry.Initialize();
        return new UnitOfWork(ConnectionString);
    }

    public static string Unique(string prefix) => $"{prefix}-{Guid.NewGuid():N}";
}
