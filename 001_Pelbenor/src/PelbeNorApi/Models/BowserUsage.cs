/*
 * Holds one bowser usage entry in which every field except ID is nullable: the bowser, vehicle and
 * ODO reading, pump open and closed readings, litres, amount and user.
 */
using System;

namespace Pelbenor.PelbeNorApi.Models;

public class BowserUsage
{
    public int ID { get; set; }
    public Nullable<int> BowsersID { get; set; }
    public Nullable<int> VehiclesID { get; set; }
    public Nullable<int> ODO_Reading { get; set; }
    public Nullable<decimal> PumpOpen { get; set; }
    public Nullable<decimal> PumpClosed { get; set; }
    public Nullable<decimal> Litres { get; set; }
    public Nullable<DateTime> CreateDate { get; set; }
    public Nullable<int> BowserUserID { get; set; }
    public Nullable<decimal> Amount { get; set; }
}
