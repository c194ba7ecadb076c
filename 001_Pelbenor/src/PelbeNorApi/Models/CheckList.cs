/*
 * Holds one checklist filled in for a vehicle: template, driver or user, direction, odometer
 * reading, raw data and answers. SaveChecklist sends it and returns a bool.
 */
using System;
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models
{
    public class CheckList
    {
        public int ID { get; set; }
        public Nullable<int> CheckListTemplateID { get; set; }
        public int VehicleID { get; set; }
        public Nullable<int> DriverID { get; set; }
        public Nullable<int> UserID { get; set; }
        public string Direction { get; set; }
        /// <summary>
        /// A plain int, so an unset reading is 0, not null.
        /// </summary>
        public int Odo { get; set; }
        public string Data { get; set; }
        public DateTime CreateDate { get; set; }
        
        public List<CheckListAnswer> CheckListAnswers { get; set; }
    }
}
