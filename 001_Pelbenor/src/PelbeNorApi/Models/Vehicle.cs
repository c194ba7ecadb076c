/*
 * Holds the full record for a vehicle: identity and registration numbers, make, body, fuel and
 * type ids, purchase and pricing amounts, organisational ids, rate ids and values, service and
 * replacement settings, and many lists of related records. The data service holds one as the
 * selected vehicle. GetVehicleFuel, GetTemplatesForVehicle, FindVehicle and AddOrUpdateVehicle
 * take it. GetDriverVehicle, LinkVehicle and AddOrUpdateVehicle return it.
 */
using System;
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models
{
    public class Vehicle
    {
        public int ID { get; set; }
        public Nullable<int> MakeID { get; set; }
        public string Model { get; set; }
        public string MmOrderNumber { get; set; }
        public Nullable<int> DriversID { get; set; }
        public Nullable<int> FuelGroupID { get; set; }
        /// <summary>
        /// Not nullable, so an unset expiry reads as DateTime.MinValue.
        /// </summary>
        public DateTime ExpiryDate { get; set; }
        public string EngineNumber { get; set; }
        public string ChassisNumber { get; set; }
        /// <summary>
        /// Tare, EngineCapacity, NVC and GVM are strings, so any arithmetic on them needs a parse
        /// that can fail on empty or non-numeric text.
        /// </summary>
        public string Tare { get; set; }
        public string VinNumber { get; set; }
        public Nullable<int> BodyTypeID { get; set; }
        public string NatisNo { get; set; }
        public string EngineCapacity { get; set; }
        public string NVC { get; set; }
        public string GVM { get; set; }
        public Nullable<int> GearboxTypeID { get; set; }
        public Nullable<int> FuelTypeID { get; set; }
        public Nullable<int> VehicleTypeID { get; set; }
        /// <summary>
        /// Registration and VehicleRegNumber are separate fields; neither is filled from the other
        /// here.
        /// </summary>
        public string Registration { get; set; }
        public string VehicleRegNumber { get; set; }
        public Nullable<bool> IsNew { get; set; }
        public Nullable<bool> IsComplete { get; set; }
        /// <summary>
        /// Held as text, so sorting or comparing years is done as strings unless parsed.
        /// </summary>
        public string ManufactureYear { get; set; }
        public int CompanyID { get; set; }
        public string Color { get; set; }
        public Nullable<System.DateTime> DatePurchase { get; set; }
        public int SupplierID { get; set; }
        /// <summary>
        /// With PurchaseODO nullable and CurrentODO an int, CurrentODO - PurchaseODO is an int?.
        /// For example, 85000 - 60000 gives 25000, and the result is null when PurchaseODO is null.
        /// </summary>
        public Nullable<int> PurchaseODO { get; set; }
        public int CurrentODO { get; set; }
        public Nullable<System.DateTime> RegistrationDate { get; set; }
        public Nullable<System.DateTime> RoadWorthyTestDate { get; set; }
        /// <summary>
        /// Each price field is stored as given; TotalExcl, VAT and TotalInc are not worked out from
        /// the others in this class.
        /// </summary>
        public Nullable<decimal> RetailPrice { get; set; }
        public Nullable<decimal> Discount { get; set; }
        public Nullable<decimal> AdminFee { get; set; }
        public Nullable<decimal> RegistrationFee { get; set; }
        public Nullable<decimal> TotalExcl { get; set; }
        public Nullable<decimal> VAT { get; set; }
        public Nullable<decimal> TotalInc { get; set; }
        public Nullable<decimal> AccesoriesCost { get; set; }
        public Nullable<int> EntityID { get; set; }
        public Nullable<int> SubsidaryID { get; set; }
        public Nullable<int> RegionID { get; set; }
        public Nullable<int> BranchID { get; set; }
        public Nullable<int> DepartmentID { get; set; }
        public Nullable<int> CostCentreID { get; set; }
        public Nullable<int> WrappingChargeRateID { get; set; }
        public Nullable<int> ServiceChargeRateID { get; set; }
        public Nullable<int> DashCamRateID { get; set; }
        public Nullable<int> CarHireRateID { get; set; }
        public Nullable<decimal> WrappingValue { get; set; }
        public Nullable<decimal> ServiceValue { get; set; }
        public Nullable<decimal> CarHireValue { get; set; }
        public Nullable<decimal> DashCamValue { get; set; }
        /// <summary>
        /// A plain int, so an unset interval reads as 0.
        /// </summary>
        public int ServiceInterval { get; set; }
        public Nullable<int> OldImportedID { get; set; }
        public string FleetNumber { get; set; }
        public Nullable<int> TankCap { get; set; }
        public Nullable<bool> IsHour { get; set; }
        /// <summary>
        /// A string, though the name ends in ID like the int ids around it.
        /// </summary>
        public string TollClassID { get; set; }
        public Nullable<int> VehicleGroupID { get; set; }
        public string Comments { get; set; }
        public string OrderNo { get; set; }
        public Nullable<int> ReplacementKMs { get; set; }
        public Nullable<int> ReplacementMonths { get; set; }
        public Nullable<int> VehicleTaxTypeID { get; set; }
        public Nullable<decimal> LifeCPK { get; set; }
        public Nullable<decimal> MainCPK { get; set; }
        /// <summary>
        /// A double while the money fields are decimal, so mixing them needs an explicit cast, as
        /// in TotalExcl * (decimal)VatPercentage.
        /// </summary>
        public Nullable<double> VatPercentage { get; set; }

        /// <summary>
        /// These lists are not created here and stay null until assigned.
        /// </summary>
        public List<JobCard> JobCards { get; set; }
        public List<Assecory> Assecories { get; set; }
        public List<VehicleTyre> VehicleTyres { get; set; }
        public List<BowserUsageException> BowserUsageExceptions { get; set; }
        public List<CheckList> CheckLists { get; set; }
        public List<FuelLog> FuelLogs { get; set; }
        public List<BowserUsage> BowserUsages { get; set; }
        public List<LinkedTrailer> LinkedTrailers { get; set; }
        public List<AssignedDriver> AssignedDrivers { get; set; }
        public List<VehicleDowntime> VehicleDowntimes { get; set; }
        public List<FuelCard> FuelCards { get; set; }
        public List<VehicleMaintenanceCriterion> VehicleMaintenanceCriteria { get; set; }
        public List<VehicleRiskManagement> VehicleRiskManagements { get; set; }
        public List<AARTO> AARTOs { get; set; }
        public List<RegAlia> RegAlias { get; set; }
        public List<Accident> Accidents { get; set; }
        public List<ManMaintenance> ManMaintenances { get; set; }
        public List<VehicleAttachment> VehicleAttachments { get; set; }
    }
}
