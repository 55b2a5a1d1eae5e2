/*
 * Holds one education record for a user: degree and institution, optional specialization, board,
 * tenure, years, grade and certificate image, and non-nullable created and updated times.
 */
namespace ReportingApp.Domain.Entities;

public class UserEducation
{
    public int Id { get; set; }
    public int UserId { get; set; }
    public string Degree { get; set; } = string.Empty;
    public string? Specialization { get; set; }
    public string Institution { get; set; } = string.Empty;
    public string? BoardUniversity { get; set; }
    public string? Tenure { get; set; }
    public int? StartYear { get; set; }
    public int? EndYear { get; set; }
    public string? Grade { get; set; }
    public string? CertificateImage { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
}
