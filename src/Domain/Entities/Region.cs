/*
 * Holds a named region with optional state and description, a distance, an optional assigned staff
 * id, an active flag, and creator and updater ids and times.
 */
namespace ReportingApp.Domain.Entities;

public class Region
{
    public int Id { get; set; }
    public string RegionName { get; set; } = string.Empty;
    public string? State { get; set; }
    public string? Description { get; set; }
    public decimal KmDistance { get; set; }
    public int? AssignedStaffId { get; set; }
    public bool IsActive { get; set; }
    public DateTime CreatedAt { get; set; }
    public int? CreatedBy { get; set; }
    public DateTime? UpdatedAt { get; set; }
    public int? UpdatedBy { get; set; }
}
