/*
 * Links a driver to a vehicle over an optional date range. LinkVehicle sends it and gets the
 * vehicle back.
 */
using System;

namespace Pelbenor.PelbeNorApi.Models
{
    public class AssignedDriver
    {
        public int ID { get; set; }
        public int DriversID { get; set; }
        public int VehiclesID { get; set; }
        public Nullable<System.DateTime> FromDate { get; set; }
        public Nullable<System.DateTime> ToDate { get; set; }
        public Nullable<int> CompanyID { get; set; }
        public bool IsAssistant { get; set; }
    }
}
