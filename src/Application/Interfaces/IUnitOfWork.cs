/*
 * Gathers one repository per entity type with the save and transaction calls they share. Writes
 * made through any repository wait until SaveChangesAsync or CommitTransactionAsync, and the tests
 * read SaveChangesAsync's result as the number of commands run.
 */
using ReportingApp.Domain.Entities;

namespace ReportingApp.Application.Interfaces;

public interface IUnitOfWork
{
    /// <summary>
    /// EveryEntityTests walks these properties by reflection and expects SaveChangesAsync to return
    /// 27, one per repository, so adding or removing one here changes that number.
    /// </summary>
    IRepository<User> Users { get; }
    IRepository<Role> Roles { get; }
    IRepository<Department> Departments { get; }
    IRepository<Doctor> Doctors { get; }
    IRepository<DoctorActivity> DoctorActivities { get; }
    IRepository<Region> Regions { get; }
    IRepository<RegionStaffAssignment> RegionStaffAssignments { get; }
    IRepository<LeaveType> LeaveTypes { get; }
    IRepository<LeaveBalance> LeaveBalances { get; }
    IRepository<LeaveApplication> LeaveApplications { get; }
    IRepository<LeaveApproval> LeaveApprovals { get; }
    IRepository<CalendarEvent> CalendarEvents { get; }
    IRepository<UserNote> UserNotes { get; }
    IRepository<Expense> Expenses { get; }
    IRepository<ExpenseCategory> ExpenseCategories { get; }
    IRepository<Product> Products { get; }
    IRepository<AccompanyingPerson> AccompanyingPersons { get; }
    IRepository<BusinessEntry> BusinessEntries { get; }
    IRepository<UserDocument> UserDocuments { get; }
    IRepository<UserEducation> UserEducation { get; }
    IRepository<UserSalaryDetails> UserSalaryDetails { get; }
    IRepository<Payslip> Payslips { get; }
    IRepository<DailyWorkEntry> DailyWorkEntries { get; }
    IRepository<DailyExpense> DailyExpenses { get; }
    IRepository<OtherExpense> OtherExpenses { get; }
    IRepository<WorkEntryVisitWith> WorkEntryVisitWiths { get; }
    IRepository<SaleEntry> SaleEntries { get; }

    Task<int> SaveChangesAsync();
    /// <summary>
    /// Committing with no open transaction throws InvalidOperationException, and rows saved before
    /// a rollback are gone afterwards though their ids stay set.
    /// </summary>
    Task BeginTransactionAsync();
    Task CommitTransactionAsync();
    Task RollbackTransactionAsync();
}
