/*
 * Holds one bowser receipt in which every value except ID is optional: supplier, reference and
 * order numbers, litres, amount, pump readings before and after, and who did it.
 */
using System;

namespace Pelbenor.PelbeNorApi.Models;

public class BowserReceipt
{
    public int ID { get; set; }
    public Nullable<int> BowsersID { get; set; }
    public Nullable<DateTime> dtDateTime { get; set; }
    public Nullable<int> ID_Supplier { get; set; }
    public string RefNo { get; set; }
    public string OrderNo { get; set; }
    public Nullable<decimal> litres { get; set; }
    public Nullable<decimal> amount { get; set; }
    public Nullable<decimal> pumpbefore { get; set; }
    public Nullable<decimal> pumpafter { get; set; }
    public string doneBy { get; set; }
}
