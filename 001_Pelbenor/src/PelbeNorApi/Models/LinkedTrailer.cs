/*
 * Holds a link between a trailer and a vehicle, with optional from and to dates and an optional
 * company ID.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class LinkedTrailer
{
    public int ID { get; set; }
    public int TrailerID { get; set; }
    public int VehiclesID { get; set; }
    public Nullable<DateTime> FromDate { get; set; }
    public Nullable<DateTime> ToDate { get; set; }
    public Nullable<int> CompanyID { get; set; }
}
