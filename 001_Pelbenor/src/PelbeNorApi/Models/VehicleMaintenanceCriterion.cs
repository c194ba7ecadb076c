/*
 * Holds the maintenance terms for a vehicle: type and optional service interval IDs, commencement
 * and expiry dates, warranty, renewal and monthly payment flags, and an optional plan amount. The
 * kilometre values, the plan period and ServiceIntervals are strings, so nothing here checks them
 * as numbers.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class VehicleMaintenanceCriterion
{
    public long ID { get; set; }
    public int VehicleID { get; set; }
    public int MaintenanceTypeID { get; set; }
    public Nullable<int> ServiceIntervalID { get; set; }
    public DateTime CommencementDate { get; set; }
    public bool ExtendedWarranty { get; set; }
    public string ExtendedWarrantyKM { get; set; }
    public string PlanKM { get; set; }
    public bool Renewable { get; set; }
    public string ServiceIntervals { get; set; }
    public DateTime ExpiryDate { get; set; }
    public bool MonthlyPayment { get; set; }
    public Nullable<decimal> PlanAmountExcl { get; set; }
    public string PlanPeriod { get; set; }
    public bool IsWarranty { get; set; }
    public string WarrantyKM { get; set; }
}
