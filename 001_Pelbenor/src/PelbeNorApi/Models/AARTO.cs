/*
 * Holds one AARTO record as plain settable properties with no logic: the infringement number, date
 * and place, the numeric IDs of its code, status, vehicle and driver, and optional payment, action
 * and speed details.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class AARTO
{
    public int ID { get; set; }
    public string Infringement_No { get; set; }
    public DateTime InfringementDate { get; set; }
    public int ProvinceID { get; set; }
    public string City_Town { get; set; }
    public string Gen_Location { get; set; }
    public int AArtoCodesID { get; set; }
    public int AARTOStatusID { get; set; }
    public int VehiclesID { get; set; }
    public int DriversID { get; set; }
    public DateTime DateCollected { get; set; }
    public Nullable<DateTime> DatePaid { get; set; }
    public decimal? Amount { get; set; }
    public Nullable<int> OffenseTypeID { get; set; }
    public Nullable<DateTime> DateActioned { get; set; }
    public string Comments { get; set; }
    /// <summary>
    /// SpeedLimit is a whole number, while ActualSpeed is a double and can carry a fraction.
    /// </summary>
    public Nullable<int> SpeedLimit { get; set; }
    public Nullable<double> ActualSpeed { get; set; }
}
