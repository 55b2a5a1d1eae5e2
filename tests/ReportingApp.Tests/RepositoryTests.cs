/*
 * Exercises the repositories and UnitOfWork against the REPORTINGAPP_DB database: add and save,
 * read by id and all, predicate search, existence, update, delete and transactions. Names get a
 * unique suffix from Db.Unique, so rows left by earlier runs do not match the checks. Several
 * tests read through a second UnitOfWork to see what actually reached the database.
 */
using MySql.Data.MySqlClient;
using ReportingApp.Domain.Entities;
using ReportingApp.Domain.Enums;

namespace ReportingApp.Tests;

public class RepositoryTests
{
    [Fact]
    public async Task AddThenSave_WritesRowsSetsIdsAndCountsCommands()
    {
        using var uow = Db.NewUnitOfWork();
        // Both adds wait until SaveChangesAsync, which runs the two inserts and returns 2.
        var role = await uow.Roles.AddAsync(new Role { RoleName = Db.Unique("role") });
        var department = await uow.Departments.AddAsync(new Department { DepartmentName = Db.Unique("dept") });

        Assert.Equal(2, await uow.SaveChangesAsync());

        // The save fills in the ids on the same objects that were added.
        Assert.True(role.Id > 0);
        // A separate UnitOfWork reads back, so the check sees stored rows rather than anything uow
        // might hold.
        using var reader = Db.NewUnitOfWork();
        Assert.Equal(role.RoleName, (await reader.Roles.GetByIdAsync(role.Id))!.RoleName);
        Assert.Equal(department.DepartmentName, (await reader.Departments.GetByIdAsync(department.Id))!.DepartmentName);
    }

    [Fact]
    public async Task GetById_MapsEveryKindOfColumn_AndUnknownIdGivesNull()
    {
        using var uow = Db.NewUnitOfWork();
        var createdAt = new DateTime(2024, 3, 5, 10, 20, 30);
        var doctor = await uow.Doctors.AddAsync(new Doctor
        {
            DoctorName = Db.Unique("doctor"), IsActive = true, CreatedAt = createdAt,
            DateOfBirth = new DateOnly(1980, 1, 31), DateOfAnniversary = new DateOnly(2010, 12, 1),
        });
        var leave = await uow.LeaveApplications.AddAsync(new LeaveApplication
        {
            UserId = 1, StartDate = createdAt, EndDate = createdAt.AddDays(1), NumberOfDays = 1.5m,
            Status = LeaveStatus.Approved, CreatedAt = createdAt,
        });
        await uow.SaveChangesAsync();

        // The Doctor row checks bool, DateTime, DateOnly and NULL columns, and the leave row
        // checks an enum and a fractional decimal.
        var readDoctor = (await uow.Doctors.GetByIdAsync(doctor.Id))!;
        Assert.Equal(doctor.DoctorName, readDoctor.DoctorName);
        Assert.True(readDoctor.IsActive);
        Assert.Equal(createdAt, readDoctor.CreatedAt);
        Assert.Equal(new DateOnly(1980, 1, 31), readDoctor.DateOfBirth);
        Assert.Equal(new DateOnly(2010, 12, 1), readDoctor.DateOfAnniversary);
        // Properties that were never set come back as null, not as defaults.
        Assert.Null(readDoctor.Specialization);
        Assert.Null(readDoctor.UpdatedAt);

        var readLeave = (await uow.LeaveApplications.GetByIdAsync(leave.Id))!;
        Assert.Equal(LeaveStatus.Approved, readLeave.Status);
        Assert.Equal(1.5m, readLeave.NumberOfDays);
        Assert.Equal(createdAt.AddDays(1), readLeave.EndDate);

        // For an id with no row, GetByIdAsync returns null rather than throwing, checked here with
        // int.MaxValue.
        Assert.Null(await uow.Doctors.GetByIdAsync(int.MaxValue));

        // A stored value the property can't take is an error, not a silent default.
        using (var connection = new MySqlConnection(Db.ConnectionString))
        {
            await connection.OpenAsync();
            // The raw update goes around the repository to store a status name that LeaveStatus
            // lacks.
            using var update = new MySqlCommand("UPDATE leave_applications SET status = 'Cancelled' WHERE id = @id", connection);
            update.Parameters.AddWithValue("@id", leave.Id);
            await update.ExecuteNonQueryAsync();
        }
        await Assert.ThrowsAsync<InvalidOperationException>(() => uow.LeaveApplications.GetByIdAsync(leave.Id));
    }

    [Fact]
    public async Task GetAll_ReturnsTheRowsAdded()
    {
        using var uow = Db.NewUnitOfWork();
        var first = await uow.ExpenseCategories.AddAsync(new ExpenseCategory { CategoryName = Db.Unique("travel") });
        var second = await uow.ExpenseCategories.AddAsync(new ExpenseCategory { CategoryName = Db.Unique("meals") });
        await uow.SaveChangesAsync();

        // The table can hold other rows, so the check is for containment, not an exact list.
        var all = (await uow.ExpenseCategories.GetAllAsync()).ToList();

        Assert.Contains(all, c => c.Id == first.Id && c.CategoryName == first.CategoryName);
        Assert.Contains(all, c => c.Id == second.Id && c.CategoryName == second.CategoryName);
    }

    [Fact]
    public async Task Find_ReturnsExactlyTheMatchingRows()
    {
        using var uow = Db.NewUnitOfWork();
        var tag = Db.Unique("find");
        // The three users differ in role, active flag and department, and share one unique tag so
        // the filters below can stay within this run's rows.
        var alice = await uow.Users.AddAsync(new User { Username = tag + "-alice", RoleId = 1, IsActive = true });
        var bob = await uow.Users.AddAsync(new User { Username = tag + "-bob", RoleId = 2, IsActive = false, DepartmentId = 7 });
        var carol = await uow.Users.AddAsync(new User { Username = tag + "-carol", RoleId = 3, IsActive = true });
        await uow.SaveChangesAsync();
        // The users are saved first so alice.Id is set before it goes into the leave rows.
        var approved = await uow.LeaveApplications.AddAsync(new LeaveApplication { UserId = alice.Id, Status = LeaveStatus.Approved });
        await uow.LeaveApplications.AddAsync(new LeaveApplication { UserId = alice.Id, Status = LeaveStatus.Pending });
        await uow.SaveChangesAsync();

        // Sorting the ids makes each comparison independent of row order.
        async Task<int[]> Ids(System.Linq.Expressions.Expression<Func<User, bool>> predicate) =>
            (await uow.Users.FindAsync(predicate)).Select(u => u.Id).OrderBy(id => id).ToArray();

        var minRole = 2;
        // RoleId > 2 matches carol (3) and !IsActive matches bob, while alice, with role 1 and
        // active, is left out.
        Assert.Equal(new[] { bob.Id, carol.Id }, await Ids(u => u.Username.StartsWith(tag) && (u.RoleId > minRole || !u.IsActive)));
        Assert.Equal(new[] { alice.Id }, await Ids(u => u.Username.EndsWith("-alice") && u.Username.Contains(tag)));
        var ids = new[] { alice.Id, carol.Id };
        // An array and a List<int> captured in the predicate both become an IN list.
        Assert.Equal(ids, await Ids(u => ids.Contains(u.Id)));
        var idList = ids.ToList();
        Assert.Equal(ids, await Ids(u => idList.Contains(u.Id)));
        // == null selects alice and carol, whose DepartmentId is NULL, and != null selects only
        // bob, whose DepartmentId is 7.
        Assert.Equal(new[] { alice.Id, carol.Id }, await Ids(u => u.Username.StartsWith(tag) && u.DepartmentId == null));
        Assert.Equal(new[] { bob.Id }, await Ids(u => u.Username.StartsWith(tag) && u.DepartmentId != null));

        var userId = alice.Id;
        // The predicate combines a captured user id with an enum constant, so only the Approved
        // one of alice's two leaves comes back.
        var leaves = await uow.LeaveApplications.FindAsync(l => l.UserId == userId && l.Status == LeaveStatus.Approved);
        Assert.Equal(approved.Id, Assert.Single(leaves).Id);
    }

    [Fact]
    public async Task Exists_TellsWhetherAnyRowMatches()
    {
        using var uow = Db.NewUnitOfWork();
        var name = Db.Unique("region");
        await uow.Regions.AddAsync(new Region { RegionName = name });
        await uow.SaveChangesAsync();

        // ExistsAsync is checked both ways, with the saved name and with a name built to be
        // absent.
        Assert.True(await uow.Regions.ExistsAsync(r => r.RegionName == name));
        var missing = name + "-missing";
        Assert.False(await uow.Regions.ExistsAsync(r => r.RegionName == missing));
    }

    [Fact]
    public async Task UpdateThenSave_StoresTheChange()
    {
        using var uow = Db.NewUnitOfWork();
        var product = await uow.Products.AddAsync(new Product { ProductName = Db.Unique("old"), Mrp = 10m });
        await uow.SaveChangesAsync();

        // Setting Mrp to null checks that UpdateAsync writes nulls too, and the save then reports
        // one command.
        product.ProductName = Db.Unique("new");
        product.Mrp = null;
        await uow.Products.UpdateAsync(product);
        Assert.Equal(1, await uow.SaveChangesAsync());

        var read = (await uow.Products.GetByIdAsync(product.Id))!;
        Assert.Equal(product.ProductName, read.ProductName);
        Assert.Null(read.Mrp);
    }

    [Fact]
    public async Task DeleteThenSave_RemovesTheRow()
    {
        using var uow = Db.NewUnitOfWork();
        var note = await uow.UserNotes.AddAsync(new UserNote { NoteContent = Db.Unique("note") });
        await uow.SaveChangesAsync();

        // The delete waits until the save, which counts it as 1, and GetByIdAsync then returns
        // null.
        await uow.UserNotes.DeleteAsync(note);
        Assert.Equal(1, await uow.SaveChangesAsync());

        Assert.Null(await uow.UserNotes.GetByIdAsync(note.Id));
    }

    [Fact]
    public async Task Transactions_CommitWritesQueuedChanges_RollbackWritesNothing()
    {
        using var uow = Db.NewUnitOfWork();
        // A second UnitOfWork shows what became visible outside uow's transaction.
        using var other = Db.NewUnitOfWork();

        await uow.BeginTransactionAsync();
        var committed = await uow.Roles.AddAsync(new Role { RoleName = Db.Unique("committed") });
        // No SaveChangesAsync comes before the commit, so the commit itself writes the queued
        // role.
        await uow.CommitTransactionAsync();
        Assert.Equal(committed.RoleName, (await other.Roles.GetByIdAsync(committed.Id))!.RoleName);

        await uow.BeginTransactionAsync();
        var rolledBack = await uow.Roles.AddAsync(new Role { RoleName = Db.Unique("rolled-back") });
        // The insert is saved, which sets the id, and then rolled back, so the id stays on the
        // object while the row is gone.
        await uow.SaveChangesAsync();
        await uow.RollbackTransactionAsync();
        Assert.True(rolledBack.Id > 0);
        Assert.Null(await other.Roles.GetByIdAsync(rolledBack.Id));

        // After the rollback has ended the transaction, another commit throws
        // InvalidOperationException.
        await Assert.ThrowsAsync<InvalidOperationException>(uow.CommitTransactionAsync);
    }
}
