/*
 * Keeps one table-and-column mapping per entity type in a static, in-memory dictionary that lasts
 * for the life of the process. Each private builder method writes one EntityMetadata<T> by hand,
 * with a table name, a primary key column and a ColumnMetadata entry per mapped property, and
 * passes it to Register, which stores it under typeof(T). Initialize runs every builder once and
 * only then sets a flag. Get refuses all lookups until that flag is set, so Initialize must run
 * before the first Get. Both static fields are shared by every caller in the process, and Register
 * stays public, so entries can be added or replaced at any time.
 */
using System.Reflection;
using MySql.Data.MySqlClient;
using ReportingApp.Application.Interfaces;

namespace ReportingApp.Infrastructure.Data;

/// <summary>
/// As a static class it has no instances, and its two fields hold the only state; whatever
/// Initialize or Register writes stays visible to every later Get in the process.
/// </summary>
public static class EntityMetadataRegistry
{
    /// <summary>
    /// The values are typed as object because one dictionary holds metadata for many different
    /// closed generic types. Only Register&lt;T&gt; writes to it, and it always stores an
    /// EntityMetadata&lt;T&gt; under typeof(T). That pairing is the invariant that lets Get cast
    /// the value back without checking.
    /// </summary>
    private static readonly Dictionary<Type, object> _registry = new();
    /// <summary>
    /// Stays false until Initialize has run every builder, and nothing in this class sets it back.
    /// It gates Get only; Register ignores it.
    /// </summary>
    private static bool _initialized = false;

    /// <summary>
    /// Returns the metadata for T after two checks in a fixed order: first whether Initialize has
    /// finished, then whether T has an entry. Each failure throws InvalidOperationException with
    /// its own message, so the message tells which precondition was missed.
    /// </summary>
    public static EntityMetadata<T> Get<T>() where T : class
    {
        // The flag is checked before the dictionary. A type added through Register before
        // Initialize runs still cannot be read until Initialize completes.
        if (!_initialized)
        {
            throw new InvalidOperationException("EntityMetadataRegistry has not been initialized. Call Initialize() first.");
        }

        // The lookup uses the exact runtime type. Metadata stored for a base class does not answer
        // for a derived class, and a derived class does not answer for its base. The message uses
        // typeof(T).Name, the short name without namespace, so two entity classes with the same
        // name in different namespaces give the same text.
        if (!_registry.ContainsKey(typeof(T)))
        {
            throw new InvalidOperationException($"Metadata for {typeof(T).Name} not registered");
        }

        // The cast cannot fail as long as Register<T> is the only writer, because it stores an
        // EntityMetadata<T> under typeof(T). The same object is returned on every call, so changes
        // a caller makes to it are seen by every later caller.
        return (EntityMetadata<T>)_registry[typeof(T)];
    }

    /// <summary>
    /// Binds T from the argument, so calls need no explicit type argument. The class constraint
    /// matches the one on Get, which keeps every stored key a reference type that Get can also be
    /// asked for. Register does not check the flag, so it can run before or after Initialize.
    /// </summary>
    public static void Register<T>(EntityMetadata<T> metadata) where T : class
    {
        // The indexer assignment replaces any existing entry rather than throwing. A second
        // registration for the same type silently wins. Because Initialize runs its builders in
        // order, a type registered here before Initialize is overwritten by the built-in mapping.
        // A type registered after Initialize replaces the built-in one for every later Get.
        _registry[typeof(T)] = metadata;
    }

    /// <summary>
    /// Initialize and register all entity metadata
    /// Call this once at application startup
    /// </summary>
    public static void Initialize()
    {
        // Makes repeated calls harmless: once the flag is set, later calls return at once and
        // rebuild nothing. An entry replaced through Register after the first Initialize therefore
        // stays replaced.
        if (_initialized)
            return;

        // Each builder writes a different key, so their order does not change the result. If a
        // builder throws partway, the flag stays false: the entries written before it remain, and
        // Get keeps refusing every lookup. A later Initialize call then reruns all builders, and
        // the indexer assignment overwrites the partial entries. For example, GetProperty(string)
        // throws AmbiguousMatchException when a type exposes two properties with the same name.
        RegisterUser();
        RegisterRole();
        RegisterDepartment();
        RegisterDoctor();
        RegisterDoctorActivity();
        RegisterRegion();
        RegisterRegionStaffAssignment();
        RegisterLeaveType();
        RegisterLeaveBalance();
        RegisterLeaveApplication();
        RegisterLeaveApproval();
        RegisterCalendarEvent();
        RegisterUserNote();
        RegisterExpense();
        RegisterExpenseCategory();
        RegisterProduct();
        RegisterAccompanyingPerson();
        RegisterBusinessEntry();
        RegisterUserDocument();
        RegisterUserEducation();
        RegisterUserSalaryDetails();
        RegisterPayslip();
        RegisterDailyWorkEntry();
        RegisterDailyExpense();
        RegisterOtherExpense();
        RegisterWorkEntryVisitWith();
        RegisterSaleEntry();

        // The flag is set only after all builders return. A failing builder leaves Get closed
        // instead of serving a half-filled registry.
        _initialized = true;
    }

    /// <summary>
    /// Establishes the pattern every builder below follows. Each Columns key is the C# property
    /// name, and ColumnName is the database column name. PropertyType is written out by hand and is
    /// not read from PropertyInfo, so changing an entity property's type means editing both places.
    /// GetProperty with one name argument matches public properties case-sensitively and returns
    /// null when none matches. The trailing ! only silences the compiler warning, so a renamed
    /// property leaves PropertyInfo null here instead of failing.
    /// </summary>
    private static void RegisterUser()
    {
        // Maps User to "users". Id is the only column flagged IsPrimaryKey, which agrees with
        // PrimaryKeyColumn "id", and every builder in this class keeps that same pairing. Every
        // nullable value type here (DepartmentId, ManagerId, Salary, HireDate, DateOfBirth and the
        // audit columns) carries IsNullable = true. Among the strings, only PhoneNumber has the
        // flag; Username, PasswordHash, Email and the name columns have none.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.User>
        {
            TableName = "users",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("Id")!, IsPrimaryKey = true },
                ["Username"] = new ColumnMetadata { ColumnName = "username", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("Username")! },
                ["PasswordHash"] = new ColumnMetadata { ColumnName = "password_hash", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("PasswordHash")! },
                ["Email"] = new ColumnMetadata { ColumnName = "email", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("Email")! },
                ["FirstName"] = new ColumnMetadata { ColumnName = "first_name", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("FirstName")! },
                ["LastName"] = new ColumnMetadata { ColumnName = "last_name", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("LastName")! },
                ["PhoneNumber"] = new ColumnMetadata { ColumnName = "phone_number", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("PhoneNumber")! , IsNullable = true},
                ["RoleId"] = new ColumnMetadata { ColumnName = "role_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("RoleId")! },
                ["DepartmentId"] = new ColumnMetadata { ColumnName = "department_id", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("DepartmentId")! , IsNullable = true},
                ["ManagerId"] = new ColumnMetadata { ColumnName = "manager_id", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("ManagerId")! , IsNullable = true},
                ["Salary"] = new ColumnMetadata { ColumnName = "salary", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("Salary")! , IsNullable = true},
                ["HireDate"] = new ColumnMetadata { ColumnName = "hire_date", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("HireDate")! , IsNullable = true},
                ["DateOfBirth"] = new ColumnMetadata { ColumnName = "date_of_birth", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("DateOfBirth")! , IsNullable = true},
                ["IsActive"] = new ColumnMetadata { ColumnName = "is_active", PropertyType = typeof(bool), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("IsActive")! },
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("CreatedAt")! },
                ["CreatedBy"] = new ColumnMetadata { ColumnName = "created_by", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("CreatedBy")! , IsNullable = true},
                ["UpdatedAt"] = new ColumnMetadata { ColumnName = "updated_at", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("UpdatedAt")! , IsNullable = true},
                ["UpdatedBy"] = new ColumnMetadata { ColumnName = "updated_by", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.User).GetProperty("UpdatedBy")! , IsNullable = true},
            }
        });
    }

    /// <summary>
    /// Maps Role to "roles" with two entries, the key and RoleName stored as role_name. A property
    /// of Role not listed here has no column entry in this metadata.
    /// </summary>
    private static void RegisterRole()
    {
        // The Columns dictionary uses index initializers (["Key"] = value), which go through the
        // indexer setter. A repeated key therefore overwrites the earlier entry instead of
        // throwing at startup, so duplicate keys in any builder go unnoticed.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.Role>
        {
            TableName = "roles",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.Role).GetProperty("Id")!, IsPrimaryKey = true },
                ["RoleName"] = new ColumnMetadata { ColumnName = "role_name", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Role).GetProperty("RoleName")! },
            }
        });
    }

    /// <summary>
    /// Maps Department to "departments" with only the key and DepartmentName (department_name). It
    /// has the same two-column shape as Role.
    /// </summary>
    private static void RegisterDepartment()
    {
        // Only the key column carries IsPrimaryKey. The name column sets neither IsPrimaryKey nor
        // IsNullable.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.Department>
        {
            TableName = "departments",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.Department).GetProperty("Id")!, IsPrimaryKey = true },
                ["DepartmentName"] = new ColumnMetadata { ColumnName = "department_name", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Department).GetProperty("DepartmentName")! },
            }
        });
    }

    /// <summary>
    /// Maps Doctor to "doctors". Several entries have a column name that differs from the
    /// snake_case form of the property name, and this builder holds the first of them: DoctorName
    /// is stored in the column "name", so searching the schema for doctor_name finds nothing.
    /// </summary>
    private static void RegisterDoctor()
    {
        // DateOfBirth and DateOfAnniversary are declared as DateOnly?, while the date columns in
        // the other builders use DateTime or DateTime?. Every contact and address string is
        // flagged IsNullable, while DoctorName is not. Entries are keyed by property name, so code
        // that looks up "DoctorName" gets ColumnName "name".
        Register(new EntityMetadata<ReportingApp.Domain.Entities.Doctor>
        {
            TableName = "doctors",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("Id")!, IsPrimaryKey = true },
                ["DoctorName"] = new ColumnMetadata { ColumnName = "name", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("DoctorName")! },
                ["Specialization"] = new ColumnMetadata { ColumnName = "specialization", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("Specialization")! , IsNullable = true},
                ["ContactNumber"] = new ColumnMetadata { ColumnName = "contact_number", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("ContactNumber")! , IsNullable = true},
                ["Email"] = new ColumnMetadata { ColumnName = "email", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("Email")! , IsNullable = true},
                ["Address"] = new ColumnMetadata { ColumnName = "address", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("Address")! , IsNullable = true},
                ["City"] = new ColumnMetadata { ColumnName = "city", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("City")! , IsNullable = true},
                ["State"] = new ColumnMetadata { ColumnName = "state", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("State")! , IsNullable = true},
                ["Pincode"] = new ColumnMetadata { ColumnName = "pincode", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("Pincode")! , IsNullable = true},
                ["RegionId"] = new ColumnMetadata { ColumnName = "region_id", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("RegionId")! , IsNullable = true},
                ["IsActive"] = new ColumnMetadata { ColumnName = "is_active", PropertyType = typeof(bool), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("IsActive")! },
                ["DateOfBirth"] = new ColumnMetadata { ColumnName = "date_of_birth", PropertyType = typeof(DateOnly?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("DateOfBirth")! , IsNullable = true},
                ["DateOfAnniversary"] = new ColumnMetadata { ColumnName = "date_of_anniversary", PropertyType = typeof(DateOnly?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("DateOfAnniversary")! , IsNullable = true},
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("CreatedAt")! },
                ["CreatedBy"] = new ColumnMetadata { ColumnName = "created_by", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("CreatedBy")! , IsNullable = true},
                ["UpdatedAt"] = new ColumnMetadata { ColumnName = "updated_at", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("UpdatedAt")! , IsNullable = true},
                ["UpdatedBy"] = new ColumnMetadata { ColumnName = "updated_by", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Doctor).GetProperty("UpdatedBy")! , IsNullable = true},
            }
        });
    }

    /// <summary>
    /// Maps DoctorActivity to "doctor_activities". Two properties map to columns with unrelated
    /// names: UserId is stored in created_by, and VisitDate in activity_date. Anyone writing raw
    /// SQL against this table must use the column names, not the property names.
    /// </summary>
    private static void RegisterDoctorActivity()
    {
        // Holds two separate accompanying-person slots, AccompanyingPersonId and
        // AccompanyingPersonId2, stored as accompanying_person_id and accompanying_person_id_2,
        // and both are nullable. CrmPercentage and Scheme are nullable ints. Unlike Doctor, this
        // builder lists CreatedAt but has no UpdatedAt, CreatedBy or UpdatedBy entry.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.DoctorActivity>
        {
            TableName = "doctor_activities",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.DoctorActivity).GetProperty("Id")!, IsPrimaryKey = true },
                ["DoctorId"] = new ColumnMetadata { ColumnName = "doctor_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.DoctorActivity).GetProperty("DoctorId")! },
                ["UserId"] = new ColumnMetadata { ColumnName = "created_by", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.DoctorActivity).GetProperty("UserId")! },
                ["VisitDate"] = new ColumnMetadata { ColumnName = "activity_date", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.DoctorActivity).GetProperty("VisitDate")! },
                ["ActivityType"] = new ColumnMetadata { ColumnName = "activity_type", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.DoctorActivity).GetProperty("ActivityType")! , IsNullable = true},
                ["Notes"] = new ColumnMetadata { ColumnName = "notes", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.DoctorActivity).GetProperty("Notes")! , IsNullable = true},
                ["Amount"] = new ColumnMetadata { ColumnName = "amount", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.DoctorActivity).GetProperty("Amount")! , IsNullable = true},
                ["CrmPercentage"] = new ColumnMetadata { ColumnName = "crm_percentage", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.DoctorActivity).GetProperty("CrmPercentage")! , IsNullable = true},
                ["Scheme"] = new ColumnMetadata { ColumnName = "scheme", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.DoctorActivity).GetProperty("Scheme")! , IsNullable = true},
                ["AccompanyingPersonId"] = new ColumnMetadata { ColumnName = "accompanying_person_id", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.DoctorActivity).GetProperty("AccompanyingPersonId")! , IsNullable = true},
                ["AccompanyingPersonId2"] = new ColumnMetadata { ColumnName = "accompanying_person_id_2", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.DoctorActivity).GetProperty("AccompanyingPersonId2")! , IsNullable = true},
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.DoctorActivity).GetProperty("CreatedAt")! },
            }
        });
    }

    /// <summary>
    /// Maps Region to "regions". KmDistance is declared as a non-nullable decimal, so it sets no
    /// IsNullable flag, while State and Description are nullable strings.
    /// </summary>
    private static void RegisterRegion()
    {
        // AssignedStaffId is a nullable int. Region also carries the same four audit entries
        // (CreatedAt, CreatedBy, UpdatedAt, UpdatedBy) as User, Doctor and CalendarEvent, with the
        // same nullability.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.Region>
        {
            TableName = "regions",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.Region).GetProperty("Id")!, IsPrimaryKey = true },
                ["RegionName"] = new ColumnMetadata { ColumnName = "region_name", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Region).GetProperty("RegionName")! },
                ["State"] = new ColumnMetadata { ColumnName = "state", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Region).GetProperty("State")! , IsNullable = true},
                ["Description"] = new ColumnMetadata { ColumnName = "description", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Region).GetProperty("Description")! , IsNullable = true},
                ["KmDistance"] = new ColumnMetadata { ColumnName = "km_distance", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.Region).GetProperty("KmDistance")! },
                ["AssignedStaffId"] = new ColumnMetadata { ColumnName = "assigned_staff_id", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Region).GetProperty("AssignedStaffId")! , IsNullable = true},
                ["IsActive"] = new ColumnMetadata { ColumnName = "is_active", PropertyType = typeof(bool), PropertyInfo = typeof(ReportingApp.Domain.Entities.Region).GetProperty("IsActive")! },
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.Region).GetProperty("CreatedAt")! },
                ["CreatedBy"] = new ColumnMetadata { ColumnName = "created_by", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Region).GetProperty("CreatedBy")! , IsNullable = true},
                ["UpdatedAt"] = new ColumnMetadata { ColumnName = "updated_at", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Region).GetProperty("UpdatedAt")! , IsNullable = true},
                ["UpdatedBy"] = new ColumnMetadata { ColumnName = "updated_by", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Region).GetProperty("UpdatedBy")! , IsNullable = true},
            }
        });
    }

    /// <summary>
    /// Maps RegionStaffAssignment to "region_staff_assignments". Every column is required here:
    /// RegionId and UserId are plain ints, and AssignedDate is a plain DateTime.
    /// </summary>
    private static void RegisterRegionStaffAssignment()
    {
        // Has no CreatedAt entry; AssignedDate is the only timestamp. No entry sets IsNullable.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.RegionStaffAssignment>
        {
            TableName = "region_staff_assignments",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.RegionStaffAssignment).GetProperty("Id")!, IsPrimaryKey = true },
                ["RegionId"] = new ColumnMetadata { ColumnName = "region_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.RegionStaffAssignment).GetProperty("RegionId")! },
                ["UserId"] = new ColumnMetadata { ColumnName = "user_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.RegionStaffAssignment).GetProperty("UserId")! },
                ["AssignedDate"] = new ColumnMetadata { ColumnName = "assigned_date", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.RegionStaffAssignment).GetProperty("AssignedDate")! },
            }
        });
    }

    /// <summary>
    /// Maps LeaveType to "leave_types". Both renamed entries differ from their property names:
    /// TypeName is stored in leave_type_name, and DefaultDays in max_days_per_year.
    /// </summary>
    private static void RegisterLeaveType()
    {
        // DefaultDays is an int, while LeaveBalance and LeaveApplication count days as decimal.
        // Description is the only nullable column, and IsActive is a required bool.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.LeaveType>
        {
            TableName = "leave_types",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveType).GetProperty("Id")!, IsPrimaryKey = true },
                ["TypeName"] = new ColumnMetadata { ColumnName = "leave_type_name", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveType).GetProperty("TypeName")! },
                ["DefaultDays"] = new ColumnMetadata { ColumnName = "max_days_per_year", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveType).GetProperty("DefaultDays")! },
                ["Description"] = new ColumnMetadata { ColumnName = "description", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveType).GetProperty("Description")! , IsNullable = true},
                ["IsActive"] = new ColumnMetadata { ColumnName = "is_active", PropertyType = typeof(bool), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveType).GetProperty("IsActive")! },
            }
        });
    }

    /// <summary>
    /// Maps LeaveBalance to "leave_balances". TotalDays and UsedDays are stored in total_leaves and
    /// used_leaves, so the property and column names differ in both words. Both are decimal, which
    /// allows fractional values such as 1.5.
    /// </summary>
    private static void RegisterLeaveBalance()
    {
        // UserId, LeaveTypeId and Year are all required ints. Nothing in this metadata ties a
        // balance row to a unique user, type and year combination; it only lists the columns.
        // UpdatedAt is nullable, CreatedAt is not.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.LeaveBalance>
        {
            TableName = "leave_balances",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveBalance).GetProperty("Id")!, IsPrimaryKey = true },
                ["UserId"] = new ColumnMetadata { ColumnName = "user_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveBalance).GetProperty("UserId")! },
                ["LeaveTypeId"] = new ColumnMetadata { ColumnName = "leave_type_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveBalance).GetProperty("LeaveTypeId")! },
                ["Year"] = new ColumnMetadata { ColumnName = "year", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveBalance).GetProperty("Year")! },
                ["TotalDays"] = new ColumnMetadata { ColumnName = "total_leaves", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveBalance).GetProperty("TotalDays")! },
                ["UsedDays"] = new ColumnMetadata { ColumnName = "used_leaves", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveBalance).GetProperty("UsedDays")! },
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveBalance).GetProperty("CreatedAt")! },
                ["UpdatedAt"] = new ColumnMetadata { ColumnName = "updated_at", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveBalance).GetProperty("UpdatedAt")! , IsNullable = true},
            }
        });
    }

    /// <summary>
    /// Maps LeaveApplication to "leave_applications". StartDate and EndDate are stored in from_date
    /// and to_date, and NumberOfDays is a decimal column kept separately. Nothing here derives it
    /// from the two dates.
    /// </summary>
    private static void RegisterLeaveApplication()
    {
        // Status is declared with the LeaveStatus enum type rather than string, unlike the string
        // Status columns of Expense, DailyWorkEntry, DailyExpense and OtherExpense. Code that
        // converts values using PropertyType therefore sees an enum for this column. Reason is the
        // only nullable string.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.LeaveApplication>
        {
            TableName = "leave_applications",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApplication).GetProperty("Id")!, IsPrimaryKey = true },
                ["UserId"] = new ColumnMetadata { ColumnName = "user_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApplication).GetProperty("UserId")! },
                ["LeaveTypeId"] = new ColumnMetadata { ColumnName = "leave_type_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApplication).GetProperty("LeaveTypeId")! },
                ["StartDate"] = new ColumnMetadata { ColumnName = "from_date", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApplication).GetProperty("StartDate")! },
                ["EndDate"] = new ColumnMetadata { ColumnName = "to_date", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApplication).GetProperty("EndDate")! },
                ["NumberOfDays"] = new ColumnMetadata { ColumnName = "number_of_days", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApplication).GetProperty("NumberOfDays")! },
                ["Reason"] = new ColumnMetadata { ColumnName = "reason", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApplication).GetProperty("Reason")! , IsNullable = true},
                ["Status"] = new ColumnMetadata { ColumnName = "status", PropertyType = typeof(ReportingApp.Domain.Enums.LeaveStatus), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApplication).GetProperty("Status")! },
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApplication).GetProperty("CreatedAt")! },
                ["UpdatedAt"] = new ColumnMetadata { ColumnName = "updated_at", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApplication).GetProperty("UpdatedAt")! , IsNullable = true},
            }
        });
    }

    /// <summary>
    /// Maps LeaveApproval to "leave_approvals". Its Status property is stored in approval_status,
    /// not in a column named status. It uses the same LeaveStatus enum as LeaveApplication.
    /// </summary>
    private static void RegisterLeaveApproval()
    {
        // ApprovedAt is stored in approved_date and is nullable. LeaveApplicationId and ApproverId
        // are required ints, and Comments is an optional string.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.LeaveApproval>
        {
            TableName = "leave_approvals",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApproval).GetProperty("Id")!, IsPrimaryKey = true },
                ["LeaveApplicationId"] = new ColumnMetadata { ColumnName = "leave_application_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApproval).GetProperty("LeaveApplicationId")! },
                ["ApproverId"] = new ColumnMetadata { ColumnName = "approver_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApproval).GetProperty("ApproverId")! },
                ["Status"] = new ColumnMetadata { ColumnName = "approval_status", PropertyType = typeof(ReportingApp.Domain.Enums.LeaveStatus), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApproval).GetProperty("Status")! },
                ["Comments"] = new ColumnMetadata { ColumnName = "comments", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApproval).GetProperty("Comments")! , IsNullable = true},
                ["ApprovedAt"] = new ColumnMetadata { ColumnName = "approved_date", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApproval).GetProperty("ApprovedAt")! , IsNullable = true},
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.LeaveApproval).GetProperty("CreatedAt")! },
            }
        });
    }

    /// <summary>
    /// Maps CalendarEvent to "calendar_events". StartDate and EndDate are required DateTime
    /// columns, and IsAllDay is a required bool kept next to them. This metadata holds no rule
    /// relating the three.
    /// </summary>
    private static void RegisterCalendarEvent()
    {
        // Location, Description and EventType are nullable strings, while Title is not flagged.
        // The audit entries match those of User and Region.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.CalendarEvent>
        {
            TableName = "calendar_events",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.CalendarEvent).GetProperty("Id")!, IsPrimaryKey = true },
                ["Title"] = new ColumnMetadata { ColumnName = "title", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.CalendarEvent).GetProperty("Title")! },
                ["Description"] = new ColumnMetadata { ColumnName = "description", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.CalendarEvent).GetProperty("Description")! , IsNullable = true},
                ["StartDate"] = new ColumnMetadata { ColumnName = "start_date", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.CalendarEvent).GetProperty("StartDate")! },
                ["EndDate"] = new ColumnMetadata { ColumnName = "end_date", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.CalendarEvent).GetProperty("EndDate")! },
                ["Location"] = new ColumnMetadata { ColumnName = "location", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.CalendarEvent).GetProperty("Location")! , IsNullable = true},
                ["IsAllDay"] = new ColumnMetadata { ColumnName = "is_all_day", PropertyType = typeof(bool), PropertyInfo = typeof(ReportingApp.Domain.Entities.CalendarEvent).GetProperty("IsAllDay")! },
                ["EventType"] = new ColumnMetadata { ColumnName = "event_type", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.CalendarEvent).GetProperty("EventType")! , IsNullable = true},
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.CalendarEvent).GetProperty("CreatedAt")! },
                ["CreatedBy"] = new ColumnMetadata { ColumnName = "created_by", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.CalendarEvent).GetProperty("CreatedBy")! , IsNullable = true},
                ["UpdatedAt"] = new ColumnMetadata { ColumnName = "updated_at", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.CalendarEvent).GetProperty("UpdatedAt")! , IsNullable = true},
                ["UpdatedBy"] = new ColumnMetadata { ColumnName = "updated_by", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.CalendarEvent).GetProperty("UpdatedBy")! , IsNullable = true},
            }
        });
    }

    /// <summary>
    /// Maps UserNote to "user_notes" with a required UserId and NoteContent. UpdatedAt is nullable
    /// and CreatedAt is not.
    /// </summary>
    private static void RegisterUserNote()
    {
        // There is no CreatedBy entry, and the author is represented only through UserId.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.UserNote>
        {
            TableName = "user_notes",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserNote).GetProperty("Id")!, IsPrimaryKey = true },
                ["UserId"] = new ColumnMetadata { ColumnName = "user_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserNote).GetProperty("UserId")! },
                ["NoteContent"] = new ColumnMetadata { ColumnName = "note_content", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserNote).GetProperty("NoteContent")! },
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserNote).GetProperty("CreatedAt")! },
                ["UpdatedAt"] = new ColumnMetadata { ColumnName = "updated_at", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserNote).GetProperty("UpdatedAt")! , IsNullable = true},
            }
        });
    }

    /// <summary>
    /// Maps Expense to "expenses". Status is a plain string here, so the set of allowed values is
    /// not fixed by this metadata, unlike the enum-typed status of the leave tables.
    /// </summary>
    private static void RegisterExpense()
    {
        // Amount is a required decimal and CategoryId a required int. Description is the only
        // entry flagged IsNullable. No UpdatedAt entry exists for this table.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.Expense>
        {
            TableName = "expenses",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.Expense).GetProperty("Id")!, IsPrimaryKey = true },
                ["UserId"] = new ColumnMetadata { ColumnName = "user_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.Expense).GetProperty("UserId")! },
                ["CategoryId"] = new ColumnMetadata { ColumnName = "category_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.Expense).GetProperty("CategoryId")! },
                ["Amount"] = new ColumnMetadata { ColumnName = "amount", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.Expense).GetProperty("Amount")! },
                ["ExpenseDate"] = new ColumnMetadata { ColumnName = "expense_date", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.Expense).GetProperty("ExpenseDate")! },
                ["Description"] = new ColumnMetadata { ColumnName = "description", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Expense).GetProperty("Description")! , IsNullable = true},
                ["Status"] = new ColumnMetadata { ColumnName = "status", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Expense).GetProperty("Status")! },
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.Expense).GetProperty("CreatedAt")! },
            }
        });
    }

    /// <summary>
    /// Maps ExpenseCategory to "expense_categories" with the key and CategoryName. It has the same
    /// two-column shape as Role and Department.
    /// </summary>
    private static void RegisterExpenseCategory()
    {
        // CategoryName sets no IsNullable flag.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.ExpenseCategory>
        {
            TableName = "expense_categories",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.ExpenseCategory).GetProperty("Id")!, IsPrimaryKey = true },
                ["CategoryName"] = new ColumnMetadata { ColumnName = "category_name", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.ExpenseCategory).GetProperty("CategoryName")! },
            }
        });
    }

    /// <summary>
    /// Maps Product to "products". Most of the price columns (Mrp, Pts, Ptr, InputRate,
    /// RateWithoutGst, PlusGst) are nullable decimals. Gst and InputScheme are nullable strings, so
    /// they hold text and not numbers.
    /// </summary>
    private static void RegisterProduct()
    {
        // ProductName is the only required string. ProductCode and Pack are optional. Each
        // property maps to the snake_case form of its name, so no column here is renamed the way
        // Doctor's or the leave tables' columns are.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.Product>
        {
            TableName = "products",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.Product).GetProperty("Id")!, IsPrimaryKey = true },
                ["ProductName"] = new ColumnMetadata { ColumnName = "product_name", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Product).GetProperty("ProductName")! },
                ["ProductCode"] = new ColumnMetadata { ColumnName = "product_code", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Product).GetProperty("ProductCode")! , IsNullable = true},
                ["IsActive"] = new ColumnMetadata { ColumnName = "is_active", PropertyType = typeof(bool), PropertyInfo = typeof(ReportingApp.Domain.Entities.Product).GetProperty("IsActive")! },
                ["Pack"] = new ColumnMetadata { ColumnName = "pack", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Product).GetProperty("Pack")! , IsNullable = true},
                ["Mrp"] = new ColumnMetadata { ColumnName = "mrp", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Product).GetProperty("Mrp")! , IsNullable = true},
                ["Pts"] = new ColumnMetadata { ColumnName = "pts", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Product).GetProperty("Pts")! , IsNullable = true},
                ["Ptr"] = new ColumnMetadata { ColumnName = "ptr", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Product).GetProperty("Ptr")! , IsNullable = true},
                ["InputRate"] = new ColumnMetadata { ColumnName = "input_rate", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Product).GetProperty("InputRate")! , IsNullable = true},
                ["Gst"] = new ColumnMetadata { ColumnName = "gst", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Product).GetProperty("Gst")! , IsNullable = true},
                ["InputScheme"] = new ColumnMetadata { ColumnName = "input_scheme", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Product).GetProperty("InputScheme")! , IsNullable = true},
                ["RateWithoutGst"] = new ColumnMetadata { ColumnName = "rate_without_gst", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Product).GetProperty("RateWithoutGst")! , IsNullable = true},
                ["PlusGst"] = new ColumnMetadata { ColumnName = "plus_gst", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Product).GetProperty("PlusGst")! , IsNullable = true},
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.Product).GetProperty("CreatedAt")! },
                ["UpdatedAt"] = new ColumnMetadata { ColumnName = "updated_at", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.Product).GetProperty("UpdatedAt")! , IsNullable = true},
            }
        });
    }

    /// <summary>
    /// Maps AccompanyingPerson to "accompanying_persons". Name is required, while Designation and
    /// ContactNumber are nullable strings.
    /// </summary>
    private static void RegisterAccompanyingPerson()
    {
        // IsActive is a required bool. CreatedAt and a nullable UpdatedAt are present, but no
        // CreatedBy or UpdatedBy.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.AccompanyingPerson>
        {
            TableName = "accompanying_persons",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.AccompanyingPerson).GetProperty("Id")!, IsPrimaryKey = true },
                ["Name"] = new ColumnMetadata { ColumnName = "name", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.AccompanyingPerson).GetProperty("Name")! },
                ["Designation"] = new ColumnMetadata { ColumnName = "designation", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.AccompanyingPerson).GetProperty("Designation")! , IsNullable = true},
                ["ContactNumber"] = new ColumnMetadata { ColumnName = "contact_number", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.AccompanyingPerson).GetProperty("ContactNumber")! , IsNullable = true},
                ["IsActive"] = new ColumnMetadata { ColumnName = "is_active", PropertyType = typeof(bool), PropertyInfo = typeof(ReportingApp.Domain.Entities.AccompanyingPerson).GetProperty("IsActive")! },
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.AccompanyingPerson).GetProperty("CreatedAt")! },
                ["UpdatedAt"] = new ColumnMetadata { ColumnName = "updated_at", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.AccompanyingPerson).GetProperty("UpdatedAt")! , IsNullable = true},
            }
        });
    }

    /// <summary>
    /// Maps BusinessEntry to "business_entries". The period is stored as two ints, EntryMonth and
    /// EntryYear, not as a date column. For example, March 2024 would be stored as entry_month 3
    /// and entry_year 2024.
    /// </summary>
    private static void RegisterBusinessEntry()
    {
        // Quantity is an optional decimal, while Amount is a required decimal. CreatedBy is
        // nullable and has no UpdatedAt or UpdatedBy counterpart. DoctorId and ProductId are both
        // required ints.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.BusinessEntry>
        {
            TableName = "business_entries",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.BusinessEntry).GetProperty("Id")!, IsPrimaryKey = true },
                ["DoctorId"] = new ColumnMetadata { ColumnName = "doctor_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.BusinessEntry).GetProperty("DoctorId")! },
                ["ProductId"] = new ColumnMetadata { ColumnName = "product_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.BusinessEntry).GetProperty("ProductId")! },
                ["EntryMonth"] = new ColumnMetadata { ColumnName = "entry_month", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.BusinessEntry).GetProperty("EntryMonth")! },
                ["EntryYear"] = new ColumnMetadata { ColumnName = "entry_year", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.BusinessEntry).GetProperty("EntryYear")! },
                ["Quantity"] = new ColumnMetadata { ColumnName = "quantity", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.BusinessEntry).GetProperty("Quantity")! , IsNullable = true},
                ["Amount"] = new ColumnMetadata { ColumnName = "amount", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.BusinessEntry).GetProperty("Amount")! },
                ["CreatedBy"] = new ColumnMetadata { ColumnName = "created_by", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.BusinessEntry).GetProperty("CreatedBy")! , IsNullable = true},
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.BusinessEntry).GetProperty("CreatedAt")! },
            }
        });
    }

    /// <summary>
    /// Maps UserDocument to "user_documents". DocumentType and DocumentNumber are required strings.
    /// The front and back image columns are nullable strings, so this metadata stores text such as
    /// a path or name, not binary data.
    /// </summary>
    private static void RegisterUserDocument()
    {
        // Verified is a required bool, while VerifiedBy and VerifiedDate are both nullable.
        // UpdatedAt is declared as non-nullable DateTime with no IsNullable flag, whereas most
        // other builders give UpdatedAt as DateTime?.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.UserDocument>
        {
            TableName = "user_documents",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserDocument).GetProperty("Id")!, IsPrimaryKey = true },
                ["UserId"] = new ColumnMetadata { ColumnName = "user_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserDocument).GetProperty("UserId")! },
                ["DocumentType"] = new ColumnMetadata { ColumnName = "document_type", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserDocument).GetProperty("DocumentType")! },
                ["DocumentNumber"] = new ColumnMetadata { ColumnName = "document_number", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserDocument).GetProperty("DocumentNumber")! },
                ["DocumentImageFront"] = new ColumnMetadata { ColumnName = "document_image_front", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserDocument).GetProperty("DocumentImageFront")! , IsNullable = true},
                ["DocumentImageBack"] = new ColumnMetadata { ColumnName = "document_image_back", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserDocument).GetProperty("DocumentImageBack")! , IsNullable = true},
                ["Verified"] = new ColumnMetadata { ColumnName = "verified", PropertyType = typeof(bool), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserDocument).GetProperty("Verified")! },
                ["VerifiedBy"] = new ColumnMetadata { ColumnName = "verified_by", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserDocument).GetProperty("VerifiedBy")! , IsNullable = true},
                ["VerifiedDate"] = new ColumnMetadata { ColumnName = "verified_date", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserDocument).GetProperty("VerifiedDate")! , IsNullable = true},
                ["ExpiryDate"] = new ColumnMetadata { ColumnName = "expiry_date", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserDocument).GetProperty("ExpiryDate")! , IsNullable = true},
                ["Notes"] = new ColumnMetadata { ColumnName = "notes", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserDocument).GetProperty("Notes")! , IsNullable = true},
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserDocument).GetProperty("CreatedAt")! },
                ["UpdatedAt"] = new ColumnMetadata { ColumnName = "updated_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserDocument).GetProperty("UpdatedAt")! },
            }
        });
    }

    /// <summary>
    /// Maps UserEducation to "user_education", a singular table name unlike the plural names of
    /// most other tables. Degree and Institution are required, and the other descriptive strings
    /// are nullable.
    /// </summary>
    private static void RegisterUserEducation()
    {
        // StartYear and EndYear are nullable ints, not dates, and Tenure is a separate nullable
        // string. UpdatedAt is non-nullable DateTime here, as in UserDocument.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.UserEducation>
        {
            TableName = "user_education",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserEducation).GetProperty("Id")!, IsPrimaryKey = true },
                ["UserId"] = new ColumnMetadata { ColumnName = "user_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserEducation).GetProperty("UserId")! },
                ["Degree"] = new ColumnMetadata { ColumnName = "degree", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserEducation).GetProperty("Degree")! },
                ["Specialization"] = new ColumnMetadata { ColumnName = "specialization", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserEducation).GetProperty("Specialization")! , IsNullable = true},
                ["Institution"] = new ColumnMetadata { ColumnName = "institution", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserEducation).GetProperty("Institution")! },
                ["BoardUniversity"] = new ColumnMetadata { ColumnName = "board_university", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserEducation).GetProperty("BoardUniversity")! , IsNullable = true},
                ["Tenure"] = new ColumnMetadata { ColumnName = "tenure", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserEducation).GetProperty("Tenure")! , IsNullable = true},
                ["StartYear"] = new ColumnMetadata { ColumnName = "start_year", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserEducation).GetProperty("StartYear")! , IsNullable = true},
                ["EndYear"] = new ColumnMetadata { ColumnName = "end_year", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserEducation).GetProperty("EndYear")! , IsNullable = true},
                ["Grade"] = new ColumnMetadata { ColumnName = "grade", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserEducation).GetProperty("Grade")! , IsNullable = true},
                ["CertificateImage"] = new ColumnMetadata { ColumnName = "certificate_image", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserEducation).GetProperty("CertificateImage")! , IsNullable = true},
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserEducation).GetProperty("CreatedAt")! },
                ["UpdatedAt"] = new ColumnMetadata { ColumnName = "updated_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserEducation).GetProperty("UpdatedAt")! },
            }
        });
    }

    /// <summary>
    /// Maps UserSalaryDetails to "user_salary_details". Every money entry (PerKmCharges, DA, TA,
    /// BasicSalary, HRA, MedicalAllowance, OtherAllowances, PFDeduction, OtherDeductions) is a
    /// nullable decimal, so a missing amount is null rather than zero.
    /// </summary>
    private static void RegisterUserSalaryDetails()
    {
        // EffectiveFrom is required, EffectiveTo is nullable, and IsCurrent is a separate required
        // bool. This metadata enforces no link between IsCurrent and the date range. UpdatedAt is
        // non-nullable DateTime.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.UserSalaryDetails>
        {
            TableName = "user_salary_details",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserSalaryDetails).GetProperty("Id")!, IsPrimaryKey = true },
                ["UserId"] = new ColumnMetadata { ColumnName = "user_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserSalaryDetails).GetProperty("UserId")! },
                ["PerKmCharges"] = new ColumnMetadata { ColumnName = "per_km_charges", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserSalaryDetails).GetProperty("PerKmCharges")! , IsNullable = true},
                ["DA"] = new ColumnMetadata { ColumnName = "da", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserSalaryDetails).GetProperty("DA")! , IsNullable = true},
                ["TA"] = new ColumnMetadata { ColumnName = "ta", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserSalaryDetails).GetProperty("TA")! , IsNullable = true},
                ["BasicSalary"] = new ColumnMetadata { ColumnName = "basic_salary", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserSalaryDetails).GetProperty("BasicSalary")! , IsNullable = true},
                ["HRA"] = new ColumnMetadata { ColumnName = "hra", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserSalaryDetails).GetProperty("HRA")! , IsNullable = true},
                ["MedicalAllowance"] = new ColumnMetadata { ColumnName = "medical_allowance", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserSalaryDetails).GetProperty("MedicalAllowance")! , IsNullable = true},
                ["OtherAllowances"] = new ColumnMetadata { ColumnName = "other_allowances", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserSalaryDetails).GetProperty("OtherAllowances")! , IsNullable = true},
                ["PFDeduction"] = new ColumnMetadata { ColumnName = "pf_deduction", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserSalaryDetails).GetProperty("PFDeduction")! , IsNullable = true},
                ["OtherDeductions"] = new ColumnMetadata { ColumnName = "other_deductions", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserSalaryDetails).GetProperty("OtherDeductions")! , IsNullable = true},
                ["EffectiveFrom"] = new ColumnMetadata { ColumnName = "effective_from", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserSalaryDetails).GetProperty("EffectiveFrom")! },
                ["EffectiveTo"] = new ColumnMetadata { ColumnName = "effective_to", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserSalaryDetails).GetProperty("EffectiveTo")! , IsNullable = true},
                ["IsCurrent"] = new ColumnMetadata { ColumnName = "is_current", PropertyType = typeof(bool), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserSalaryDetails).GetProperty("IsCurrent")! },
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserSalaryDetails).GetProperty("CreatedAt")! },
                ["UpdatedAt"] = new ColumnMetadata { ColumnName = "updated_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.UserSalaryDetails).GetProperty("UpdatedAt")! },
            }
        });
    }

    /// <summary>
    /// Maps Payslip to "payslips". Unlike UserSalaryDetails, every money entry here is a
    /// non-nullable decimal, so a payslip row carries a value for each component. Month and Year
    /// are ints.
    /// </summary>
    private static void RegisterPayslip()
    {
        // GrossSalary and NetSalary are stored as their own columns next to the components.
        // Nothing in this mapping computes them. FilePath is a required string, and GeneratedBy is
        // a required int. No entry sets IsNullable.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.Payslip>
        {
            TableName = "payslips",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("Id")!, IsPrimaryKey = true },
                ["UserId"] = new ColumnMetadata { ColumnName = "user_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("UserId")! },
                ["Month"] = new ColumnMetadata { ColumnName = "month", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("Month")! },
                ["Year"] = new ColumnMetadata { ColumnName = "year", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("Year")! },
                ["BasicSalary"] = new ColumnMetadata { ColumnName = "basic_salary", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("BasicSalary")! },
                ["HRA"] = new ColumnMetadata { ColumnName = "hra", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("HRA")! },
                ["DA"] = new ColumnMetadata { ColumnName = "da", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("DA")! },
                ["TA"] = new ColumnMetadata { ColumnName = "ta", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("TA")! },
                ["OtherAllowances"] = new ColumnMetadata { ColumnName = "other_allowances", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("OtherAllowances")! },
                ["GrossSalary"] = new ColumnMetadata { ColumnName = "gross_salary", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("GrossSalary")! },
                ["TaxDeduction"] = new ColumnMetadata { ColumnName = "tax_deduction", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("TaxDeduction")! },
                ["PFDeduction"] = new ColumnMetadata { ColumnName = "pf_deduction", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("PFDeduction")! },
                ["OtherDeductions"] = new ColumnMetadata { ColumnName = "other_deductions", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("OtherDeductions")! },
                ["NetSalary"] = new ColumnMetadata { ColumnName = "net_salary", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("NetSalary")! },
                ["FilePath"] = new ColumnMetadata { ColumnName = "file_path", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("FilePath")! },
                ["GeneratedBy"] = new ColumnMetadata { ColumnName = "generated_by", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("GeneratedBy")! },
                ["GeneratedAt"] = new ColumnMetadata { ColumnName = "generated_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("GeneratedAt")! },
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.Payslip).GetProperty("CreatedAt")! },
            }
        });
    }

    /// <summary>
    /// Maps DailyWorkEntry to "daily_work_entries". RegionId (a nullable int) and RegionName (a
    /// string) are both stored, so the region name is kept on the row itself as well as the id.
    /// </summary>
    private static void RegisterDailyWorkEntry()
    {
        // DoctorNames is a single string column and not a link to Doctor rows. KmDistance is a
        // required decimal, and IsLeave is a required bool. TaskType, Remarks and Status are
        // strings, and no entry in this builder sets IsNullable.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.DailyWorkEntry>
        {
            TableName = "daily_work_entries",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyWorkEntry).GetProperty("Id")!, IsPrimaryKey = true },
                ["UserId"] = new ColumnMetadata { ColumnName = "user_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyWorkEntry).GetProperty("UserId")! },
                ["EntryDate"] = new ColumnMetadata { ColumnName = "entry_date", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyWorkEntry).GetProperty("EntryDate")! },
                ["RegionId"] = new ColumnMetadata { ColumnName = "region_id", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyWorkEntry).GetProperty("RegionId")! },
                ["RegionName"] = new ColumnMetadata { ColumnName = "region_name", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyWorkEntry).GetProperty("RegionName")! },
                ["DoctorNames"] = new ColumnMetadata { ColumnName = "doctor_names", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyWorkEntry).GetProperty("DoctorNames")! },
                ["KmDistance"] = new ColumnMetadata { ColumnName = "km_distance", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyWorkEntry).GetProperty("KmDistance")! },
                ["TaskType"] = new ColumnMetadata { ColumnName = "task_type", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyWorkEntry).GetProperty("TaskType")! },
                ["IsLeave"] = new ColumnMetadata { ColumnName = "is_leave", PropertyType = typeof(bool), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyWorkEntry).GetProperty("IsLeave")! },
                ["Remarks"] = new ColumnMetadata { ColumnName = "remarks", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyWorkEntry).GetProperty("Remarks")! },
                ["Status"] = new ColumnMetadata { ColumnName = "status", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyWorkEntry).GetProperty("Status")! },
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyWorkEntry).GetProperty("CreatedAt")! },
            }
        });
    }

    /// <summary>
    /// Maps DailyExpense to "daily_expenses". Km, KmAmount, DaAmount, TaAmount, OtherAmount and
    /// Total are each stored as a required decimal column. Total is kept as data and is not
    /// recomputed by anything here.
    /// </summary>
    private static void RegisterDailyExpense()
    {
        // WorkEntryId, ApprovedBy and ApprovedAt use nullable CLR types. RegionName is copied onto
        // the row as a string, as in DailyWorkEntry. Status is a string, and no entry in this
        // builder sets IsNullable.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.DailyExpense>
        {
            TableName = "daily_expenses",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyExpense).GetProperty("Id")!, IsPrimaryKey = true },
                ["UserId"] = new ColumnMetadata { ColumnName = "user_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyExpense).GetProperty("UserId")! },
                ["WorkEntryId"] = new ColumnMetadata { ColumnName = "work_entry_id", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyExpense).GetProperty("WorkEntryId")! },
                ["ExpenseDate"] = new ColumnMetadata { ColumnName = "expense_date", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyExpense).GetProperty("ExpenseDate")! },
                ["RegionName"] = new ColumnMetadata { ColumnName = "region_name", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyExpense).GetProperty("RegionName")! },
                ["Km"] = new ColumnMetadata { ColumnName = "km", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyExpense).GetProperty("Km")! },
                ["KmAmount"] = new ColumnMetadata { ColumnName = "km_amount", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyExpense).GetProperty("KmAmount")! },
                ["DaAmount"] = new ColumnMetadata { ColumnName = "da_amount", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyExpense).GetProperty("DaAmount")! },
                ["TaAmount"] = new ColumnMetadata { ColumnName = "ta_amount", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyExpense).GetProperty("TaAmount")! },
                ["OtherAmount"] = new ColumnMetadata { ColumnName = "other_amount", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyExpense).GetProperty("OtherAmount")! },
                ["OtherDescription"] = new ColumnMetadata { ColumnName = "other_description", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyExpense).GetProperty("OtherDescription")! },
                ["Total"] = new ColumnMetadata { ColumnName = "total", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyExpense).GetProperty("Total")! },
                ["Status"] = new ColumnMetadata { ColumnName = "status", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyExpense).GetProperty("Status")! },
                ["ApprovedBy"] = new ColumnMetadata { ColumnName = "approved_by", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyExpense).GetProperty("ApprovedBy")! },
                ["ApprovedAt"] = new ColumnMetadata { ColumnName = "approved_at", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyExpense).GetProperty("ApprovedAt")! },
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.DailyExpense).GetProperty("CreatedAt")! },
            }
        });
    }

    /// <summary>
    /// Maps OtherExpense to "other_expenses". Description and Amount are required. Status is a
    /// string, and ApprovedBy and ApprovedAt use nullable CLR types, as in DailyExpense.
    /// </summary>
    private static void RegisterOtherExpense()
    {
        // No entry in this builder sets IsNullable. CreatedAt is the only audit column listed.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.OtherExpense>
        {
            TableName = "other_expenses",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.OtherExpense).GetProperty("Id")!, IsPrimaryKey = true },
                ["UserId"] = new ColumnMetadata { ColumnName = "user_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.OtherExpense).GetProperty("UserId")! },
                ["ExpenseDate"] = new ColumnMetadata { ColumnName = "expense_date", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.OtherExpense).GetProperty("ExpenseDate")! },
                ["Description"] = new ColumnMetadata { ColumnName = "description", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.OtherExpense).GetProperty("Description")! },
                ["Amount"] = new ColumnMetadata { ColumnName = "amount", PropertyType = typeof(decimal), PropertyInfo = typeof(ReportingApp.Domain.Entities.OtherExpense).GetProperty("Amount")! },
                ["Status"] = new ColumnMetadata { ColumnName = "status", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.OtherExpense).GetProperty("Status")! },
                ["ApprovedBy"] = new ColumnMetadata { ColumnName = "approved_by", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.OtherExpense).GetProperty("ApprovedBy")! },
                ["ApprovedAt"] = new ColumnMetadata { ColumnName = "approved_at", PropertyType = typeof(DateTime?), PropertyInfo = typeof(ReportingApp.Domain.Entities.OtherExpense).GetProperty("ApprovedAt")! },
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.OtherExpense).GetProperty("CreatedAt")! },
            }
        });
    }

    /// <summary>
    /// Maps WorkEntryVisitWith to "work_entry_visit_with", a row pairing a WorkEntryId with a
    /// UserId. Both are required ints.
    /// </summary>
    private static void RegisterWorkEntryVisitWith()
    {
        // The table keeps its own Id primary key instead of a composite key over WorkEntryId and
        // UserId. The metadata does not prevent the same pair from being stored twice.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.WorkEntryVisitWith>
        {
            TableName = "work_entry_visit_with",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.WorkEntryVisitWith).GetProperty("Id")!, IsPrimaryKey = true },
                ["WorkEntryId"] = new ColumnMetadata { ColumnName = "work_entry_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.WorkEntryVisitWith).GetProperty("WorkEntryId")! },
                ["UserId"] = new ColumnMetadata { ColumnName = "user_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.WorkEntryVisitWith).GetProperty("UserId")! },
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.WorkEntryVisitWith).GetProperty("CreatedAt")! },
            }
        });
    }

    /// <summary>
    /// Maps SaleEntry to "sale_entries". Month and Year are ints, as in Payslip. There is no
    /// DoctorId, unlike BusinessEntry.
    /// </summary>
    private static void RegisterSaleEntry()
    {
        // FreeQuantity is a nullable string, while Quantity, Rate and Amount are nullable
        // decimals. Free quantities therefore are not numeric in this mapping. CreatedBy is
        // nullable and there is no UpdatedAt entry.
        Register(new EntityMetadata<ReportingApp.Domain.Entities.SaleEntry>
        {
            TableName = "sale_entries",
            PrimaryKeyColumn = "id",
            Columns = new Dictionary<string, ColumnMetadata>
            {
                ["Id"] = new ColumnMetadata { ColumnName = "id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.SaleEntry).GetProperty("Id")!, IsPrimaryKey = true },
                ["ProductId"] = new ColumnMetadata { ColumnName = "product_id", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.SaleEntry).GetProperty("ProductId")! },
                ["Month"] = new ColumnMetadata { ColumnName = "month", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.SaleEntry).GetProperty("Month")! },
                ["Year"] = new ColumnMetadata { ColumnName = "year", PropertyType = typeof(int), PropertyInfo = typeof(ReportingApp.Domain.Entities.SaleEntry).GetProperty("Year")! },
                ["Quantity"] = new ColumnMetadata { ColumnName = "quantity", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.SaleEntry).GetProperty("Quantity")! , IsNullable = true},
                ["FreeQuantity"] = new ColumnMetadata { ColumnName = "free_quantity", PropertyType = typeof(string), PropertyInfo = typeof(ReportingApp.Domain.Entities.SaleEntry).GetProperty("FreeQuantity")! , IsNullable = true},
                ["Rate"] = new ColumnMetadata { ColumnName = "rate", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.SaleEntry).GetProperty("Rate")! , IsNullable = true},
                ["Amount"] = new ColumnMetadata { ColumnName = "amount", PropertyType = typeof(decimal?), PropertyInfo = typeof(ReportingApp.Domain.Entities.SaleEntry).GetProperty("Amount")! , IsNullable = true},
                ["CreatedBy"] = new ColumnMetadata { ColumnName = "created_by", PropertyType = typeof(int?), PropertyInfo = typeof(ReportingApp.Domain.Entities.SaleEntry).GetProperty("CreatedBy")! , IsNullable = true},
                ["CreatedAt"] = new ColumnMetadata { ColumnName = "created_at", PropertyType = typeof(DateTime), PropertyInfo = typeof(ReportingApp.Domain.Entities.SaleEntry).GetProperty("CreatedAt")! },
            }
        });
    }
}
