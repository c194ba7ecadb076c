/*
 * Holds one ManMaintenance record for a vehicle together with the warranty items that belong to
 * it. Each ManMaintenanceWarrantyItem points back to its parent by ManMaintenanceID, while the
 * parent carries its items in ManMaintenanceWarrantyItems, a list that stays null until assigned.
 * Keeping the ID and the list in step is left to whoever fills them, since neither class does it.
 */
using System;
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models;

public class ManMaintenanceWarrantyItem
{
    public int ID { get; set; }
    public int ManMaintenanceID { get; set; }
    public string WarrantyComponent { get; set; }
    public decimal? AmountExcl { get; set; }
    /// <summary>
    /// Kilometres, quantity, period and hours are strings, so nothing here checks them as numbers.
    /// </summary>
    public string WarrantyKilometers { get; set; }
    public string Qty { get; set; }
    public string Period { get; set; }
    public string WarrantyHours { get; set; }
}

public class ManMaintenance
{
    public int ID { get; set; }
    public int VehicleID { get; set; }
    public Nullable<int> SupplierID { get; set; }
    public Nullable<int> WorkshopID { get; set; }
    public Nullable<int> WorkshopCategoryID { get; set; }
    public Nullable<int> ManMaintenanceTypesID { get; set; }
    public Nullable<int> ManMaintenanceDepartmentID { get; set; }
    public Nullable<int> FileImportDetailID { get; set; }
    public DateTime TransactionDate { get; set; }
    public int ODOReading { get; set; }
    public string Description { get; set; }
    public Nullable<decimal> Amount { get; set; }
    public Nullable<decimal> QuoteAmount { get; set; }
    public string InvoiceNo { get; set; }
    public string PrimaryKey { get; set; }
    public Nullable<bool> IsService { get; set; }
    public string Comments { get; set; }
    public List<ManMaintenanceWarrantyItem> ManMaintenanceWarrantyItems { get; set; }
}
