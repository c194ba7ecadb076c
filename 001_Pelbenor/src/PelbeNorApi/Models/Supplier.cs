/*
 * Describes a supplier, with contact and address data, a company id, an import code, a set of
 * per-module flags and an active flag. It also has lists of the records linked to it, such as
 * maintenance, breakdowns, tyres, costs, fuel cards, fuel logs, parts orders and accidents.
 * GetSuppliers returns a list of these.
 */
using System;
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models
{
    public class Supplier
    {
        public int ID { get; set; }
        public Nullable<int> SuppliertypeID { get; set; }
        public string SupplierName { get; set; }
        public string Contact_Person { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string PCode { get; set; }
        public string email { get; set; }
        public string Telephone { get; set; }
        public string Telefax { get; set; }
        public int id_company { get; set; }
        public string SupplierImportCode { get; set; }
        /// <summary>
        /// Each module flag is bool?, so it has three states; for example a null FuelLogModule
        /// passes neither FuelLogModule == true nor FuelLogModule == false.
        /// </summary>
        public Nullable<bool> PurchaseModule { get; set; }
        public Nullable<bool> FinanceModule { get; set; }
        public Nullable<bool> RiskModule { get; set; }
        public Nullable<bool> FuelCardModule { get; set; }
        public Nullable<bool> FuelLogModule { get; set; }
        public Nullable<bool> ManagedMaintModule { get; set; }
        public Nullable<bool> TyresModule { get; set; }
        public Nullable<bool> BreakdownModule { get; set; }
        public Nullable<bool> BowserModule { get; set; }
        public Nullable<bool> VehiclePermits { get; set; }
        public Nullable<bool> VehicleLicense { get; set; }
        public Nullable<bool> stockModule { get; set; }
        public Nullable<bool> IncidentModule { get; set; }
        /// <summary>
        /// Unlike the module flags above, IsActive is never null.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// These lists are not created here and stay null until assigned.
        /// </summary>
        public List<ManMaintenance> ManMaintenances { get; set; }
        public  List<VehicleBreakdown> VehicleBreakdowns { get; set; }
        public List<VehicleTyre> VehicleTyres { get; set; }
        public  List<DriverCost> DriverCosts { get; set; }
        public List<FuelCard> FuelCards { get; set; }
        public List<FuelLog> FuelLogs { get; set; }
        public  List<PartsOrder> PartsOrders { get; set; }
        public List<Accident> Accidents { get; set; }
    }
}
