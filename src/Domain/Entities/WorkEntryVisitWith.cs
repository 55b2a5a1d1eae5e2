/*
 * Links a user id to a work entry id, with a creation time.
 */
namespace ReportingApp.Domain.Entities;

public class WorkEntryVisitWith
{
    public int Id { get; set; }
    public int WorkEntryId { get; set; }
    public int UserId { get; set; }
    public DateTime CreatedAt { get; set; }
}
