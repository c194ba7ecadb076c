/*
 * Holds one accident record as settable properties. The accident type and vehicle IDs are required
 * ints, while supplier, workshop, driver, the money amounts and the ODO reading are nullable and
 * may be absent. Its quotes are carried in the AccidentQuotes list, which is null unless a caller
 * assigns it.
 */
using System;
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models;

public class Accident
{
    public int ID { get; set; }
    public int AccidentTypeID { get; set; }
    public Nullable<int> SupplierID { get; set; }
    public Nullable<int> WorkshopID { get; set; }
    public int VehicleID { get; set; }
    public Nullable<int> DriverID { get; set; }
    public DateTime DateAccident { get; set; }
    public string Location { get; set; }
    public bool Recoveries { get; set; }
    public string Comments { get; set; }
    public string CaseNo { get; set; }
    public string ClaimNo { get; set; }
    public Nullable<decimal> CompanyExcess { get; set; }
    public Nullable<decimal> DriverExcess { get; set; }
    public Nullable<decimal> ClaimSettlement { get; set; }
    public Nullable<int> ODOReading { get; set; }
    public List<AccidentQuote> AccidentQuotes { get; set; }
}
