/*
 * An entity under a company, with its subsidiaries; GetEntities returns a list of these.
 */
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models
{
    public class SubCompany
    {
        public int ID { get; set; }
        public string Entity { get; set; }
        public int ID_Company { get; set; }

        public List<Subsidary> Subsidaries { get; set; }
    }
}
