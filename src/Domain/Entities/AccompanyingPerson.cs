/*
 * Holds a named person with optional designation and contact number, an active flag, and creation
 * and optional update times.
 */
namespace ReportingApp.Domain.Entities;

public class AccompanyingPerson
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Designation { get; set; }
    public string? ContactNumber { get; set; }
    public bool IsActive { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
