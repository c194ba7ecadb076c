/*
 * Records one fuel transaction for a vehicle: driver, supplier, optional bowser usage, date and
 * time, odometer readings, litres, amounts and a comment.
 */
using System;

namespace Pelbenor.PelbeNorApi.Models
{
    public class FuelLog
    {
        public int ID { get; set; }
        public int VehicleID { get; set; }
        public int DriverID { get; set; }
        public int SupplierID { get; set; }
        public Nullable<int> BowserUsageID { get; set; }
        /// <summary>
        /// Always has a value, while TransactionTime below may be null.
        /// </summary>
        public System.DateTime TransactionDate { get; set; }
        public string RefNo { get; set; }
        public int OpeningKM { get; set; }
        public int ClosingKM { get; set; }
        /// <summary>
        /// Litres reads 0 when unset. Amount and OilAmount may be null, so sums over them need a
        /// default for null.
        /// </summary>
        public decimal Litres { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public Nullable<decimal> OilAmount { get; set; }
        public string PrimaryKey { get; set; }
        public Nullable<int> IsFirst { get; set; }
        public string StringData { get; set; }
        public Nullable<System.DateTime> TransactionTime { get; set; }
        public string Comment { get; set; }
    }
}
