/*
 * Holds one insurance record for a vehicle: a type ID, a start date and optional expiry date, a
 * policy number, optional excess and premium, and three free-text conditions.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class VehicleRiskManagement
{
    public long ID { get; set; }
    public int VehicleID { get; set; }
    public int InsuranceTypeID { get; set; }
    public DateTime StartingDate { get; set; }
    public Nullable<DateTime> ExpiryDate { get; set; }
    public string PolicyNumber { get; set; }
    public Nullable<decimal> Excess { get; set; }
    public Nullable<decimal> Premium { get; set; }
    public string ConditionOne { get; set; }
    public string ConditionTwo { get; set; }
    public string ConditionThree { get; set; }
}
