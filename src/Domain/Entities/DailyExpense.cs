namespace ReportingApp.Domain.Entities;

/// <summary>
/// Holds one user's expense figures for a date: a Km distance, separate amounts, a stored Total, a
/// free-text Status, and an optional approver id and time.
/// </summary>
public class DailyExpense
{
    public int Id { get; set; }
    public int UserId { get; set; }
    public int? WorkEntryId { get; set; }
    public DateTime ExpenseDate { get; set; }
    public string RegionName { get; set; } = string.Empty;
    public decimal Km { get; set; }
    public decimal KmAmount { get; set; }
    public decimal DaAmount { get; set; }
    public decimal TaAmount { get; set; }
    public decimal OtherAmount { get; set; }
    public string OtherDescription { get; set; } = string.Empty;
    /// <summary>
    /// Total is stored as given, and nothing here sums the other amounts into it.
    /// </summary>
    public decimal Total { get; set; }
    public string Status { get; set; } = string.Empty;
    public int? ApprovedBy { get; set; }
    public DateTime? ApprovedAt { get; set; }
    public DateTime CreatedAt { get; set; }
}
