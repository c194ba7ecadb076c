/*
 * Holds one driver cost transaction with supplier and cost type IDs, an invoice number and an
 * optional invoice amount.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class DriverCost
{
    public int ID { get; set; }
    public int DriverID { get; set; }
    public int SupplierID { get; set; }
    public int DriverCostTypeID { get; set; }
    public DateTime TransactionDate { get; set; }
    public string InvoiceNo { get; set; }
    public decimal? InvoiceAmount { get; set; }
    public string Description { get; set; }
}
