/*
 * Holds a note's text for a user id, with creation and optional update times.
 */
namespace ReportingApp.Domain.Entities;

public class UserNote
{
    public int Id { get; set; }
    public int UserId { get; set; }
    public string NoteContent { get; set; } = string.Empty;
    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
