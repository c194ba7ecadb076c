/*
 * Holds one line of a job card, naming a part, workshop category and mechanic, with quantity,
 * amount and total, each nullable.
 */
using System;

namespace Pelbenor.PelbeNorApi.Models
{
    public class JobCardDetail
    {
        public int ID { get; set; }
        public Nullable<int> JobCardsID { get; set; }
        public Nullable<int> PartsID { get; set; }
        public Nullable<int> WorkShopCategoryID { get; set; }
        public Nullable<int> MechanicsID { get; set; }
        public string module { get; set; }
        public Nullable<decimal> Quantity { get; set; }
        public Nullable<decimal> Amount { get; set; }
        /// <summary>
        /// Total is stored as given and is not worked out from Quantity and Amount here.
        /// </summary>
        public Nullable<decimal> Total { get; set; }
    }
}
