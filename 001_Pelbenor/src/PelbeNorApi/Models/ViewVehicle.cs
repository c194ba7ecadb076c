/*
 * A flattened vehicle view that holds make, model, body type and driver as text next to their ids,
 * plus expiry and odometer readings. GetVehicles returns a list of these and FindVehicle returns
 * one.
 */
using System;

namespace Pelbenor.PelbeNorApi.Models
{
    public class ViewVehicle
    {
        public int ID { get; set; }
        public Nullable<int> VehicleTypeID { get; set; }
        public string Registration { get; set; }
        public string VinNumber { get; set; }
        public Nullable<int> BodyTypeID { get; set; }
        public string BodyType { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public Nullable<int> DriversID { get; set; }
        public string Driver { get; set; }
        public DateTime ExpiryDate { get; set; }
        /// <summary>
        /// PurchaseODO may be null while CurrentODO always holds a number.
        /// </summary>
        public Nullable<int> PurchaseODO { get; set; }
        public int CurrentODO { get; set; }
    }
}
