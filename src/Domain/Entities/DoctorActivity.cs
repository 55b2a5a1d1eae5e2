/*
 * Records one visit by a user to a doctor on a date, with an optional type, notes, amount,
 * CrmPercentage and Scheme, and up to two accompanying person ids.
 */
namespace ReportingApp.Domain.Entities;

public class DoctorActivity
{
    public int Id { get; set; }
    public int DoctorId { get; set; }
    public int UserId { get; set; }
    public DateTime VisitDate { get; set; }
    public string? ActivityType { get; set; }
    public string? Notes { get; set; }
    public decimal? Amount { get; set; }
    public int? CrmPercentage { get; set; }
    public int? Scheme { get; set; }
    public int? AccompanyingPersonId { get; set; }
    public int? AccompanyingPersonId2 { get; set; }
    public DateTime CreatedAt { get; set; }
}
