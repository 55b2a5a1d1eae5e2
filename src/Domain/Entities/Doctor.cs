/*
 * Holds a doctor's contact and address details, an optional region id, an active flag, optional
 * DateOnly birth and anniversary dates, and creator and updater ids and times.
 */
namespace ReportingApp.Domain.Entities;

public class Doctor
{
    public int Id { get; set; }
    /// <summary>
    /// This is stored in a column called name, not one named after the property, as the converter
    /// tests check.
    /// </summary>
    public string DoctorName { get; set; } = string.Empty;
    public string? Specialization { get; set; }
    public string? ContactNumber { get; set; }
    public string? Email { get; set; }
    public string? Address { get; set; }
    public string? City { get; set; }
    public string? State { get; set; }
    public string? Pincode { get; set; }
    public int? RegionId { get; set; }
    public bool IsActive { get; set; }
    public DateOnly? DateOfBirth { get; set; }
    public DateOnly? DateOfAnniversary { get; set; }
    public DateTime CreatedAt { get; set; }
    public int? CreatedBy { get; set; }
    public DateTime? UpdatedAt { get; set; }
    public int? UpdatedBy { get; set; }
}
