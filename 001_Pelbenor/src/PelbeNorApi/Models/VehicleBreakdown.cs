/*
 * Holds one breakdown of a vehicle with its date, an optional supplier, workshop, amount and ODO
 * reading, a description and an invoice number.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class VehicleBreakdown
{
    public int ID { get; set; }
    public int VehicleID { get; set; }
    public Nullable<int> SupplierID { get; set; }
    public Nullable<int> WorkshopID { get; set; }
    public DateTime BreakdownDate { get; set; }
    public Nullable<decimal> Amount { get; set; }
    public Nullable<int> ODOReading { get; set; }
    public string Description { get; set; }
    public string InvoiceNo { get; set; }
}
