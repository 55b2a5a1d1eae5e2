/*
 * Holds a user's pay settings as optional amounts, valid from EffectiveFrom to an optional
 * EffectiveTo, with an IsCurrent flag that nothing here keeps in step with those dates.
 */
namespace ReportingApp.Domain.Entities;

public class UserSalaryDetails
{
    public int Id { get; set; }
    public int UserId { get; set; }
    public decimal? PerKmCharges { get; set; }
    public decimal? DA { get; set; }
    public decimal? TA { get; set; }
    public decimal? BasicSalary { get; set; }
    public decimal? HRA { get; set; }
    public decimal? MedicalAllowance { get; set; }
    public decimal? OtherAllowances { get; set; }
    public decimal? PFDeduction { get; set; }
    public decimal? OtherDeductions { get; set; }
    public DateTime EffectiveFrom { get; set; }
    public DateTime? EffectiveTo { get; set; }
    public bool IsCurrent { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
}
