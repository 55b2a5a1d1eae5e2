/*
 * Holds a product's name, an optional code and pack, an active flag, timestamps and a set of
 * optional rate fields; Gst and InputScheme are strings and the rest are nullable decimals.
 */
namespace ReportingApp.Domain.Entities;

public class Product
{
    public int Id { get; set; }
    public string ProductName { get; set; } = string.Empty;
    public string? ProductCode { get; set; }
    public bool IsActive { get; set; }
    public string? Pack { get; set; }
    public decimal? Mrp { get; set; }
    public decimal? Pts { get; set; }
    public decimal? Ptr { get; set; }
    public decimal? InputRate { get; set; }
    public string? Gst { get; set; }
    public string? InputScheme { get; set; }
    public decimal? RateWithoutGst { get; set; }
    public decimal? PlusGst { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
