/*
 * Holds one permit for a driver: its type, number, expiry date, optional cost, an active flag and
 * comments.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class DriverPermit
{
    public int ID { get; set; }
    public int DriverPermitTypesID { get; set; }
    public int DriverID { get; set; }
    public string PermitNo { get; set; }
    public DateTime ExpiryDate { get; set; }
    public decimal? CostIncl { get; set; }
    public bool Active { get; set; }
    public string Comments { get; set; }
}
