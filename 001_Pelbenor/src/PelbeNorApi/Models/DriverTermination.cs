/*
 * Holds one driver termination with an optional date, reason text and termination type ID.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class DriverTermination
{
    public int ID { get; set; }
    public Nullable<int> DriversID { get; set; }
    public Nullable<DateTime> dtDateTerminated { get; set; }
    public string Reason { get; set; }
    public Nullable<int> ID_Driver_Termination_TypeID { get; set; }
}
