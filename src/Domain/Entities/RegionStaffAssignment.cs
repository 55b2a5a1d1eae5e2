/*
 * Links one user id to one region id with the date of the assignment.
 */
namespace ReportingApp.Domain.Entities;

public class RegionStaffAssignment
{
    public int Id { get; set; }
    public int RegionId { get; set; }
    public int UserId { get; set; }
    public DateTime AssignedDate { get; set; }
}
