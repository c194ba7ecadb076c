/*
 * Holds one fuel card for a vehicle from a supplier, with optional start and expiry dates and a
 * renewal flag.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class FuelCard
{
    public int ID { get; set; }
    public int VehicleID { get; set; }
    public int SupplierID { get; set; }
    public string CardNumber { get; set; }
    public Nullable<DateTime> CommenceDate { get; set; }
    public Nullable<DateTime> ExpiryDate { get; set; }
    public Nullable<bool> Renewal { get; set; }
}
