/*
 * Describes a fuel bowser, with its location, fuel type and capacity limits, plus lists of its
 * receipts, usages, variations and usage exceptions.
 */
using System;
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models
{
    public class Bowser
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Location { get; set; }
        public Nullable<int> FuelTypeID { get; set; }
        /// <summary>
        /// Capacity and minimum level are both nullable, so check HasValue before comparing them.
        /// </summary>
        public Nullable<double> FuelCapacity { get; set; }
        public Nullable<double> MinFuelLevel { get; set; }

        public List<BowserReceipt> BowserReceipts { get; set; }
        public List<BowserUsage> BowserUsages { get; set; }
        public List<BowserVariation> BowserVariations { get; set; }
        public List<BowserUsageException> BowserUsageExceptions { get; set; }
    }
}
