/*
 * Holds an expense category's id and name, nothing else.
 */
namespace ReportingApp.Domain.Entities;

public class ExpenseCategory
{
    public int Id { get; set; }
    public string CategoryName { get; set; } = string.Empty;
}
