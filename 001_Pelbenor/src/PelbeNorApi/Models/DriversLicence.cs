/*
 * Licence details that UpdateLicence sends; the call returns a Driver.
 */
using System;

namespace Pelbenor.PelbeNorApi.Models
{
    public class DriversLicence
    {
		public Int64 ID { get; set; }
		public String IDNumber { get; set; }
		public String LicenceNo { get; set; }
		public  DateTime ExpireDate { get; set; }
	}
}
