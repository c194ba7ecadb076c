/*
 * Holds one vehicle downtime span: optional from and to dates and a reason.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class VehicleDowntime
{
    public long ID { get; set; }
    public Nullable<DateTime> DateFrom { get; set; }
    public Nullable<DateTime> DateTo { get; set; }
    public string Reason { get; set; }
    public int VehicleID { get; set; }
}
