/*
 * Holds a department's id and name, nothing else.
 */
namespace ReportingApp.Domain.Entities;

public class Department
{
    public int Id { get; set; }
    public string DepartmentName { get; set; } = string.Empty;
}
