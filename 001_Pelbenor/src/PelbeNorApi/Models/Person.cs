/*
 * Describes a user account, with names, login fields, contact data, company, role and permission
 * flags, an authorise amount, and lists of parts, parts orders and checklists tied to it.
 * LoggedInSuccessfull sends it, and LoginResult carries it as User.
 */
using System;
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models
{
    public class Person
    {
        public int ID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string KnownAs { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string ShortRef { get; set; }
        public Nullable<long> RsaID { get; set; }
        public string CellNumber { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Enabled always holds true or false. IsActive, ReadOnly and IsFullAdmin may be null, so
        /// read them with a default such as GetValueOrDefault().
        /// </summary>
        public bool Enabled { get; set; }
        public Nullable<int> CompanyID { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> ReadOnly { get; set; }
        public Nullable<bool> IsFullAdmin { get; set; }
        public Nullable<decimal> StockAuthoriseAmount { get; set; }
        public Nullable<long> UserRoleID { get; set; }

        public  List<Part> Parts { get; set; }
        public  List<PartsOrder> PartsOrders { get; set; }
        public List<CheckList> CheckLists { get; set; }
    }
}
