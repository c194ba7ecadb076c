/*
 * Holds one regAlias for a vehicle with an optional date of change.
 */
using System;

namespace Pelbenor.PelbeNorApi.Models;

public class RegAlia
{
    public int ID { get; set; }
    public Nullable<int> VehiclesID { get; set; }
    public string regAlias { get; set; }
    public Nullable<DateTime> dtDateChange { get; set; }
}
