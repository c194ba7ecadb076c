/*
 * Holds one bowser variation entry with all values optional: its type ID, date, a DIP reading,
 * litres moved, pump reading, a description and who did it.
 */
using System;

namespace Pelbenor.PelbeNorApi.Models;

public class BowserVariation
{
    public int ID { get; set; }
    public Nullable<int> BowsersID { get; set; }
    public Nullable<int> BowserVariationTypeID { get; set; }
    public Nullable<DateTime> CreateDate { get; set; }
    public Nullable<decimal> DIPReading { get; set; }
    public Nullable<decimal> LitresMovement { get; set; }
    public Nullable<decimal> PumpReading { get; set; }
    public string Description { get; set; }
    public string DoneBy { get; set; }
}
