/*
 * Runs one pass over the repositories against the MySQL database in REPORTINGAPP_DB, or a local
 * default if it is unset. In one transaction it adds a role, two users with that role and a
 * pending leave for one of them. It then finds users by role, updates one user and deletes the
 * other. Last, it prints the remaining users and the pending leaves. SaveChangesAsync sets the
 * ids, so each save must come before the ids it produces are read.
 */
using ReportingApp.Domain.Entities;
using ReportingApp.Domain.Enums;
using ReportingApp.Infrastructure.Data;
using ReportingApp.Infrastructure.Repositories;

var connectionString = Environment.GetEnvironmentVariable("REPORTINGAPP_DB")
    ?? "Server=localhost;Database=reportingapp;User ID=reportingapp;Password=reportingapp";

EntityMetadataRegistry.Initialize();
using var uow = new UnitOfWork(connectionString);

// Users are saved before roles, so the role is saved first to give them its id.
await uow.BeginTransactionAsync();
var role = await uow.Roles.AddAsync(new Role { RoleName = "Field staff" });
await uow.SaveChangesAsync();
var ana = await uow.Users.AddAsync(new User { Username = "ana", Email = "ana@example.com", RoleId = role.Id, IsActive = true, CreatedAt = DateTime.Now });
var ben = await uow.Users.AddAsync(new User { Username = "ben", Email = "ben@example.com", RoleId = role.Id, IsActive = true, CreatedAt = DateTime.Now });
await uow.SaveChangesAsync();
await uow.LeaveApplications.AddAsync(new LeaveApplication { UserId = ana.Id, StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(2), NumberOfDays = 2, Reason = "Family visit", Status = LeaveStatus.Pending, CreatedAt = DateTime.Now });
// The commit writes the leave application still queued here without a further SaveChangesAsync, as
// the transaction test checks.
await uow.CommitTransactionAsync();

// The predicate reads a captured local, the same form the tests' FindAsync predicates use.
var roleId = role.Id;
foreach (var user in await uow.Users.FindAsync(u => u.RoleId == roleId))
{
    Console.WriteLine($"Found user {user.Id}: {user.Username} <{user.Email}>, role {user.RoleId}");
}

ana.Email = "ana@field.example.com";
await uow.Users.UpdateAsync(ana);
await uow.Users.DeleteAsync(ben);
Console.WriteLine($"Saved {await uow.SaveChangesAsync()} changes (one update, one delete)");

foreach (var user in await uow.Users.GetAllAsync())
{
    Console.WriteLine($"All users: {user.Id}: {user.Username} <{user.Email}>");
}
foreach (var leave in await uow.LeaveApplications.FindAsync(l => l.Status == LeaveStatus.Pending))
{
    Console.WriteLine($"{leave.Status} leave {leave.Id}: user {leave.UserId}, {leave.StartDate:yyyy-MM-dd} to {leave.EndDate:yyyy-MM-dd}, {leave.NumberOfDays} days, {leave.Reason}");
}
