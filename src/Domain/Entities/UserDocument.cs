/*
 * Holds a document for a user: type and number, optional front and back image strings, a verified
 * flag with optional verifier and date, and optional expiry and notes.
 */
namespace ReportingApp.Domain.Entities;

public class UserDocument
{
    public int Id { get; set; }
    public int UserId { get; set; }
    public string DocumentType { get; set; } = string.Empty;
    public string DocumentNumber { get; set; } = string.Empty;
    public string? DocumentImageFront { get; set; }
    public string? DocumentImageBack { get; set; }
    public bool Verified { get; set; }
    public int? VerifiedBy { get; set; }
    public DateTime? VerifiedDate { get; set; }
    public DateTime? ExpiryDate { get; set; }
    public string? Notes { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
}
