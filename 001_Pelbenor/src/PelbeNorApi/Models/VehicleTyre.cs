/*
 * Holds one tyre operation on a vehicle: the operation ID, an optional date, supplier, workshop
 * and ODO reading, the tyre's code, brand, size and location, its price and quantity, invoice and
 * PO numbers, and downtime in days and hours.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class VehicleTyre
{
    public int ID { get; set; }
    public int VehicleID { get; set; }
    public Nullable<int> SupplierID { get; set; }
    public Nullable<int> WorkshopID { get; set; }
    public int TyreOperationID { get; set; }
    public Nullable<DateTime> TransactionDate { get; set; }
    public Nullable<int> ODOReading { get; set; }
    /// <summary>
    /// TyreCodeID is a string, unlike the other ID fields.
    /// </summary>
    public string TyreCodeID { get; set; }
    public string TyreBrand { get; set; }
    public string TyreSize { get; set; }
    public string TyreLocation { get; set; }
    public Nullable<decimal> TyrePrice { get; set; }
    public Nullable<int> Quantity { get; set; }
    public string Description { get; set; }
    public string InvoiceNo { get; set; }
    public string PONumber { get; set; }
    public Nullable<int> DowntimeDays { get; set; }
    public Nullable<int> DowntimeHours { get; set; }
}
