/*
 * Repeats the fields of BowserUsage without inheriting from it, and adds the bowser name, vehicle
 * registration and a Comment. A field added to one class is not picked up by the other.
 */
using System;

namespace Pelbenor.PelbeNorApi.Models;

public class BowserUsageException
{
    public int ID { get; set; }
    public Nullable<int> BowsersID { get; set; }
    public string BowserName { get; set; }
    public Nullable<int> VehiclesID { get; set; }
    public string VehicleRegistration { get; set; }
    public Nullable<int> ODO_Reading { get; set; }
    public Nullable<decimal> PumpOpen { get; set; }
    public Nullable<decimal> PumpClosed { get; set; }
    public Nullable<decimal> Litres { get; set; }
    public Nullable<DateTime> CreateDate { get; set; }
    public Nullable<int> BowserUserID { get; set; }
    public Nullable<decimal> Amount { get; set; }
    public string Comment { get; set; }
}
