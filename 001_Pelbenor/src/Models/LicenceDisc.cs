/*
 * Parses the '%'-separated text of a scanned vehicle licence disc into named fields. The second
 * field picks the layout: text starting with RC goes to InitRC, and anything else goes to InitMVL.
 * The two read the fields from different positions.
 */
using System;
using System.Linq;

namespace Pelbenor.Models
{
    public class LicenceDisc
    {

        public string VinNumber { get; set; }
        public string Make { get; set; }
        public string Registration { get; set; }
        public string Model { get; set; }
        public string EngineNo { get; set; }
        public string LicenceNo { get; set; }
        public string Color { get; set; }
        public string BodyType { get; set; }
        public DateTime ExpiryDate { get; set; }
        public LicenceDisc()
        {

        }

        public LicenceDisc(string full):this(full.Split('%'))
        {

        }

        public LicenceDisc(string[] data)
        {
            // Fields are trimmed first. InitMVL needs at least 15 entries and InitRC at least 14,
            // or indexing throws.
            data = data.Select(x => x.Trim()).ToArray();
            if (data[1].StartsWith("MVL"))
            {
                InitMVL(data);
            }
            else if (data[1].StartsWith("RC"))
            {
                InitRC(data);
            }
            else
            {
                InitMVL(data);
            }
        }

        private void InitRC(string[] data)
        {
            this.Registration = data[6];
            this.Model = data[9];
            this.Make = data[8];
            this.VinNumber = data[10];
            this.Color = "";
            this.BodyType = data[7];
            // The date read is moved on by one year to give the expiry. This layout reads no
            // engine or licence number and leaves Color empty.
            this.ExpiryDate = DateTime.ParseExact(data[13], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture).AddYears(1);
            // An expiry date equal to today already counts as Expired.
            if (DateTime.Now.Date >= this.ExpiryDate.Date)
            {
                this.ExpiredText = "Expired";
            }
            else
            {
                this.ExpiredText = "Valid";
            }
        }

        private void InitMVL(string[] data)
        {
            this.Registration = data[6];
            this.Model = data[10];
            this.EngineNo = data[13];
            this.LicenceNo = data[5];
            this.Make = data[9];
            
            this.VinNumber = data[12];
            this.Color = data[11];
            this.BodyType = data[8];
            this.ExpiryDate = DateTime.ParseExact(data[14], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
            if (DateTime.Now.Date >= this.ExpiryDate.Date)
            {
                this.ExpiredText = "Expired";
            }
            else
            {
                this.ExpiredText = "Valid";
            }
        }

        public string ExpiredText { get;set;}

        public string Description
        {
            // An empty Color produces "()", which is removed. For example, Make A, Model B and an
            // empty Color give "A B", while Color Red gives "A B(Red)".
            get { return this.Make + " " + this.Model + ("(" + this.Color + ")").Replace("()",""); }
        }
        public string MakeModel {
            get { return this.Make + " " + this.Model; }
        }
    }
}
