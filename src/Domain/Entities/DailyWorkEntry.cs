/*
 * Holds one user's work record for a date: an optional region id, a separate region name, doctor
 * names in one string, distance, task type, leave flag, remarks and a free-text status.
 */
namespace ReportingApp.Domain.Entities;

public class DailyWorkEntry
{
    public int Id { get; set; }
    public int UserId { get; set; }
    public DateTime EntryDate { get; set; }
    public int? RegionId { get; set; }
    public string RegionName { get; set; } = string.Empty;
    public string DoctorNames { get; set; } = string.Empty;
    public decimal KmDistance { get; set; }
    public string TaskType { get; set; } = string.Empty;
    public bool IsLeave { get; set; }
    public string Remarks { get; set; } = string.Empty;
    public string Status { get; set; } = string.Empty;
    public DateTime CreatedAt { get; set; }
}
