/*
 * Holds total and used days for one user, leave type and year; nothing here stores or computes
 * what remains.
 */
namespace ReportingApp.Domain.Entities;

public class LeaveBalance
{
    public int Id { get; set; }
    public int UserId { get; set; }
    public int LeaveTypeId { get; set; }
    public int Year { get; set; }
    public decimal TotalDays { get; set; }
    public decimal UsedDays { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
