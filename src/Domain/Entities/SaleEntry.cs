/*
 * Holds a product's figures for one month and year: optional quantity, rate and amount, a free
 * quantity kept as a string, and creator id and time.
 */
namespace ReportingApp.Domain.Entities;

public class SaleEntry
{
    public int Id { get; set; }
    public int ProductId { get; set; }
    public int Month { get; set; }
    public int Year { get; set; }
    public decimal? Quantity { get; set; }
    public string? FreeQuantity { get; set; }
    public decimal? Rate { get; set; }
    public decimal? Amount { get; set; }
    public int? CreatedBy { get; set; }
    public DateTime CreatedAt { get; set; }
}
