/*
 * Records an amount and optional quantity for a doctor id and product id in one month and year,
 * with creator and creation time.
 */
namespace ReportingApp.Domain.Entities;

public class BusinessEntry
{
    public int Id { get; set; }
    public int DoctorId { get; set; }
    public int ProductId { get; set; }
    public int EntryMonth { get; set; }
    public int EntryYear { get; set; }
    public decimal? Quantity { get; set; }
    public decimal Amount { get; set; }
    public int? CreatedBy { get; set; }
    public DateTime CreatedAt { get; set; }
}
