/*
 * Describes a stock part, with codes, name, unit, stock and minimum levels, cost and sale prices,
 * active and service flags, who created and last changed it, and the job card lines that use it.
 */
using System;
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models
{
    public class Part
    {
        public int ID { get; set; }
        public Nullable<int> PartTypesID { get; set; }
        public string PartCode { get; set; }
        public string partNo { get; set; }
        public string partName { get; set; }
        public string partUnit { get; set; }
        /// <summary>
        /// Both levels are nullable; with either null, a lifted comparison such as stockLevel &lt;
        /// minStockLevel is false, so a missing level never reads as low stock.
        /// </summary>
        public Nullable<int> stockLevel { get; set; }
        public Nullable<int> minStockLevel { get; set; }
        public Nullable<decimal> costPrice { get; set; }
        public Nullable<decimal> salePrice { get; set; }
        public string location { get; set; }
        public string partNotes { get; set; }
        public Nullable<bool> isActive { get; set; }
        public Nullable<bool> isServiceItem { get; set; }
        public Nullable<int> UserID { get; set; }
        public Nullable<DateTime> dtDateCreated { get; set; }
        public Nullable<int> ModifyUserId { get; set; }
        public Nullable<DateTime> dtDateLastModified { get; set; }

        public List<JobCardDetail> JobCardDetails { get; set; }
    }
}
