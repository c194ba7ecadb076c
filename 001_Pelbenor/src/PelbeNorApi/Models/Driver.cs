/*
 * Holds a driver's identity, contact and address data, company and organisational ids, an active
 * flag and lists of related records such as terminations, permits, vehicles, checklists, fuel logs
 * and assignments. The API returns it from GetDrivers, UpdateLicence and AddOrUpdateDriver. It is
 * sent to GetDriverVehicle and AddOrUpdateDriver, and LoginResult carries it.
 */
using System;
using System.Collections.Generic;


namespace Pelbenor.PelbeNorApi.Models
{
    public class Driver
    {
        public int ID { get; set; }
        public string FirstName { get; set; }
        public int CompanyID { get; set; }
        public string LastName { get; set; }
        public string EmployeeNumber { get; set; }
        public string IDNumber { get; set; }
        public string CellNumber { get; set; }
        public bool IsActive { get; set; }
        public int StaffGradeID { get; set; }
        public string CardID { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string PostCode { get; set; }
        /// <summary>
        /// int? is the same type as the Nullable&lt;int&gt; used for the other ids here.
        /// </summary>
        public int? OldImportedID { get; set; }
        public string Comments { get; set; }
        public Nullable<int> EntityID { get; set; }
        public Nullable<int> SubsidaryID { get; set; }
        public Nullable<int> RegionID { get; set; }
        public Nullable<int> BranchID { get; set; }
        public Nullable<int> DepartmentID { get; set; }
        /// <summary>
        /// Not nullable, so an unset expiry reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime ExpiryDate { get; set; }
        public Nullable<int> CostCentreID { get; set; }

        /// <summary>
        /// None of these lists is created here, so each is null until it is assigned or filled in
        /// when the object is read.
        /// </summary>
        public List<DriverTermination> DriverTerminations { get; set; }
        public List<DriverAttachment> DriverAttachments { get; set; }
        public List<DriverPermit> DriverPermits { get; set; }
        public List<Vehicle> Vehicles { get; set; }
        public List<CheckList> CheckLists { get; set; }
        public List<Accident> Accidents { get; set; }
        public List<DriverCost> DriverCosts { get; set; }
        public List<FuelLog> FuelLogs { get; set; }
        public List<AssignedDriver> AssignedDrivers { get; set; }
        public List<AARTO> AARTOs { get; set; }
    }
}
