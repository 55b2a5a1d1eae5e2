/*
 * Groups 27 typed repositories behind one lazily opened MySQL connection and an optional
 * transaction, so that queued writes from many entity types can be flushed together. Each
 * repository is built with a reference back to this unit of work, and the internal GetConnection
 * and GetTransaction give access to the shared connection and current transaction.
 * SaveChangesAsync walks the repositories in a fixed order, runs each one's pending commands on
 * that connection, and adds up the counts they return. A caller can wrap the flush in
 * BeginTransactionAsync and then CommitTransactionAsync, which saves, commits, and rolls back if
 * any step fails.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using ReportingApp.Application.Interfaces;
using ReportingApp.Domain.Entities;

namespace ReportingApp.Infrastructure.Repositories
{
    public class UnitOfWork : IUnitOfWork, IDisposable
    {
        /// <summary>
        /// Kept so GetConnection can build the connection on first use rather than in the
        /// constructor.
        /// </summary>
        private readonly string _connectionString;
        /// <summary>
        /// Null until the first GetConnection call; after that the same instance is reused for the
        /// life of this object.
        /// </summary>
        private MySqlConnection _connection;
        /// <summary>
        /// Null outside a BeginTransactionAsync to commit-or-rollback span, and passed as-is,
        /// possibly null, to every repository flush.
        /// </summary>
        private MySqlTransaction _transaction;

        /// <summary>
        /// Fields keep the concrete Repository&lt;T&gt; type because SaveChangesAsync calls
        /// ExecutePendingCommandsAsync on them, while the public properties expose only
        /// IRepository&lt;T&gt;.
        /// </summary>
        private readonly Repository<User> _users;
        private readonly Repository<Role> _roles;
        private readonly Repository<Department> _departments;
        private readonly Repository<Doctor> _doctors;
        private readonly Repository<DoctorActivity> _doctorActivities;
        private readonly Repository<Region> _regions;
        private readonly Repository<RegionStaffAssignment> _regionStaffAssignments;
        private readonly Repository<LeaveType> _leaveTypes;
        private readonly Repository<LeaveBalance> _leaveBalances;
        private readonly Repository<LeaveApplication> _leaveApplications;
        private readonly Repository<LeaveApproval> _leaveApprovals;
        private readonly Repository<CalendarEvent> _calendarEvents;
        private readonly Repository<UserNote> _userNotes;
        private readonly Repository<Expense> _expenses;
        private readonly Repository<ExpenseCategory> _expenseCategories;
        private readonly Repository<Product> _products;
        private readonly Repository<AccompanyingPerson> _accompanyingPersons;
        private readonly Repository<BusinessEntry> _businessEntries;
        private readonly Repository<UserDocument> _userDocuments;
        private readonly Repository<UserEducation> _userEducation;
        private readonly Repository<UserSalaryDetails> _userSalaryDetails;
        private readonly Repository<Payslip> _payslips;
        private readonly Repository<DailyWorkEntry> _dailyWorkEntries;
        private readonly Repository<DailyExpense> _dailyExpenses;
        private readonly Repository<OtherExpense> _otherExpenses;
        private readonly Repository<WorkEntryVisitWith> _workEntryVisitWiths;
        private readonly Repository<SaleEntry> _saleEntries;

        /// <summary>
        /// Only stores the string and builds repositories, so constructing a unit of work touches
        /// no database and cannot fail on a bad connection string.
        /// </summary>
        public UnitOfWork(string connectionString)
        {
            _connectionString = connectionString;
            // Every repository receives this instance, so all of them share one connection and one
            // transaction.
            _users = new Repository<User>(this);
            _roles = new Repository<Role>(this);
            _departments = new Repository<Department>(this);
            _doctors = new Repository<Doctor>(this);
            _doctorActivities = new Repository<DoctorActivity>(this);
            _regions = new Repository<Region>(this);
            _regionStaffAssignments = new Repository<RegionStaffAssignment>(this);
            _leaveTypes = new Repository<LeaveType>(this);
            _leaveBalances = new Repository<LeaveBalance>(this);
            _leaveApplications = new Repository<LeaveApplication>(this);
            _leaveApprovals = new Repository<LeaveApproval>(this);
            _calendarEvents = new Repository<CalendarEvent>(this);
            _userNotes = new Repository<UserNote>(this);
            _expenses = new Repository<Expense>(this);
            _expenseCategories = new Repository<ExpenseCategory>(this);
            _products = new Repository<Product>(this);
            _accompanyingPersons = new Repository<AccompanyingPerson>(this);
            _businessEntries = new Repository<BusinessEntry>(this);
            _userDocuments = new Repository<UserDocument>(this);
            _userEducation = new Repository<UserEducation>(this);
            _userSalaryDetails = new Repository<UserSalaryDetails>(this);
            _payslips = new Repository<Payslip>(this);
            _dailyWorkEntries = new Repository<DailyWorkEntry>(this);
            _dailyExpenses = new Repository<DailyExpense>(this);
            _otherExpenses = new Repository<OtherExpense>(this);
            _workEntryVisitWiths = new Repository<WorkEntryVisitWith>(this);
            _saleEntries = new Repository<SaleEntry>(this);
        }

        /// <summary>
        /// Each property returns the same repository instance on every read, so anything queued
        /// through it stays pending until the next SaveChangesAsync.
        /// </summary>
        public IRepository<User> Users => _users;
        public IRepository<Role> Roles => _roles;
        public IRepository<Department> Departments => _departments;
        public IRepository<Doctor> Doctors => _doctors;
        public IRepository<DoctorActivity> DoctorActivities => _doctorActivities;
        public IRepository<Region> Regions => _regions;
        public IRepository<RegionStaffAssignment> RegionStaffAssignments => _regionStaffAssignments;
        
        public IRepository<LeaveType> LeaveTypes => _leaveTypes;
        public IRepository<LeaveBalance> LeaveBalances => _leaveBalances;
        public IRepository<LeaveApplication> LeaveApplications => _leaveApplications;
        public IRepository<LeaveApproval> LeaveApprovals => _leaveApprovals;
        public IRepository<CalendarEvent> CalendarEvents => _calendarEvents;
        public IRepository<UserNote> UserNotes => _userNotes;
        public IRepository<Expense> Expenses => _expenses;
        public IRepository<ExpenseCategory> ExpenseCategories => _expenseCategories;
        public IRepository<Product> Products => _products;
        public IRepository<AccompanyingPerson> AccompanyingPersons => _accompanyingPersons;
        public IRepository<BusinessEntry> BusinessEntries => _businessEntries;
        public IRepository<UserDocument> UserDocuments => _userDocuments;
        public IRepository<UserEducation> UserEducation => _userEducation;
        public IRepository<UserSalaryDetails> UserSalaryDetails => _userSalaryDetails;
        public IRepository<Payslip> Payslips => _payslips;
        public IRepository<DailyWorkEntry> DailyWorkEntries => _dailyWorkEntries;
        public IRepository<DailyExpense> DailyExpenses => _dailyExpenses;
        public IRepository<OtherExpense> OtherExpenses => _otherExpenses;
        public IRepository<WorkEntryVisitWith> WorkEntryVisitWiths => _workEntryVisitWiths;
        public IRepository<SaleEntry> SaleEntries => _saleEntries;

        /// <summary>
        /// Opens the connection at most once on creation and reopens it if it has since left the
        /// Open state, so callers always get an open connection.
        /// </summary>
        internal MySqlConnection GetConnection()
        {
            if (_connection == null)
            {
                _connection = new MySqlConnection(_connectionString);
                _connection.Open();
            }
            // Covers a connection that was created earlier but closed afterwards, for example by
            // the server or the driver.
            if (_connection.State != ConnectionState.Open)
            {
                _connection.Open();
            }
            return _connection;
        }

        /// <summary>
        /// Returns null when no transaction is active, so code using it must accept a null
        /// transaction.
        /// </summary>
        internal MySqlTransaction GetTransaction() => _transaction;

        /// <summary>
        /// Returns the total of what each repository's flush reports; for example, 2 from users, 3
        /// from payslips and 0 from the rest gives 5.
        /// </summary>
        public async Task<int> SaveChangesAsync()
        {
            // Opening here means a save with nothing queued still opens a connection.
            var conn = GetConnection();
            var count = 0;
            // Repositories run strictly one after another in this declaration order; if one
            // throws, the later ones are skipped and the commands already run are not undone by
            // this method.
            count += await _users.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _roles.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _departments.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _doctors.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _doctorActivities.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _regions.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _regionStaffAssignments.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _leaveTypes.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _leaveBalances.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _leaveApplications.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _leaveApprovals.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _calendarEvents.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _userNotes.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _expenses.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _expenseCategories.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _products.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _accompanyingPersons.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _businessEntries.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _userDocuments.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _userEducation.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _userSalaryDetails.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _payslips.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _dailyWorkEntries.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _dailyExpenses.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _otherExpenses.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _workEntryVisitWiths.ExecutePendingCommandsAsync(conn, _transaction);
            count += await _saleEntries.ExecutePendingCommandsAsync(conn, _transaction);
            // Only the sum is returned, so a caller cannot tell which entity types produced the
            // rows.
            return count;
        }

        /// <summary>
        /// The transaction belongs to the shared connection, so every later flush on this unit of
        /// work runs inside it until commit or rollback.
        /// </summary>
        public async Task BeginTransactionAsync()
        {
            var conn = GetConnection();
            // Assigning replaces whatever _transaction held before this call.
            _transaction = await conn.BeginTransactionAsync();
        }

        public async Task CommitTransactionAsync()
        {
            // Committing requires a prior BeginTransactionAsync; without one there is nothing to
            // commit and the call fails at once.
            if (_transaction == null) throw new InvalidOperationException("No active transaction");
            try
            {
                // Pending commands are flushed inside the transaction first, so they are committed
                // together with it or not at all.
                await SaveChangesAsync();
                await _transaction.CommitAsync();
                await _transaction.DisposeAsync();
                // Clearing the field lets RollbackTransactionAsync become a no-op and allows a new
                // BeginTransactionAsync afterwards.
                _transaction = null!;
            }
            catch
            {
                // Covers a failure in the flush, the commit or the dispose; the original exception
                // is rethrown after the rollback attempt.
                await RollbackTransactionAsync();
                throw;
            }
        }

        public async Task RollbackTransactionAsync()
        {
            // Without an active transaction this does nothing, so it is harmless to call from
            // cleanup paths such as the catch above.
            if (_transaction != null)
            {
                await _transaction.RollbackAsync();
                await _transaction.DisposeAsync();
                _transaction = null!;
            }
        }

        /// <summary>
        /// Disposes the transaction before the connection it belongs to; the repositories
        /// themselves are not disposed here.
        /// </summary>
        public void Dispose()
        {
            _transaction?.Dispose();
            _connection?.Dispose();
        }
    }
}
