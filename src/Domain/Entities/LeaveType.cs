/*
 * Holds a named leave type with a default day count, an optional description and an active flag.
 */
namespace ReportingApp.Domain.Entities;

public class LeaveType
{
    public int Id { get; set; }
    public string TypeName { get; set; } = string.Empty;
    public int DefaultDays { get; set; }
    public string? Description { get; set; }
    public bool IsActive { get; set; }
}
