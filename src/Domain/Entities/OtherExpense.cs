/*
 * Holds one user's described expense amount for a date, with a free-text Status and an optional
 * approver id and approval time.
 */
namespace ReportingApp.Domain.Entities;

public class OtherExpense
{
    public int Id { get; set; }
    public int UserId { get; set; }
    public DateTime ExpenseDate { get; set; }
    public string Description { get; set; } = string.Empty;
    public decimal Amount { get; set; }
    public string Status { get; set; } = string.Empty;
    public int? ApprovedBy { get; set; }
    public DateTime? ApprovedAt { get; set; }
    public DateTime CreatedAt { get; set; }
}
