/*
 * Holds one parts order in which every field except ID is optional: status, workshop, supplier and
 * person IDs, our and their order numbers, order, due and modified dates, and an amount. Its lines
 * are held in PartsOrderDetails, which stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models
{
    public class PartsOrder
    {
        public int ID { get; set; }
        public Nullable<int> PartsOrderStatusID { get; set; }
        public Nullable<int> workshopID { get; set; }
        public Nullable<int> SuppliersID { get; set; }
        public Nullable<int> PeopleID { get; set; }
        public string ourOrderNo { get; set; }
        public string theirOrderNo { get; set; }
        public Nullable<DateTime> orderDate { get; set; }
        public Nullable<DateTime> dueDate { get; set; }
        public Nullable<DateTime> dtDateModified { get; set; }
        public Nullable<decimal> amount { get; set; }
        public List<PartsOrderDetail> PartsOrderDetails { get; set; }
    }
}
