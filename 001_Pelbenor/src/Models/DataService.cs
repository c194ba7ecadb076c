/*
 * Holds the session shared by the view models: the company code, the logged-in admin or driver,
 * and the selected vehicle. It also passes barcode scans on to whoever subscribed.
 */
using Pelbenor.PelbeNorApi.Models;
using Pelbenor.Utilities;
using Microsoft.Maui.Storage;
using System.Text.Json;

namespace Pelbenor.Models
{
    public class DataService : IDataService
    {
        public event BarcodeScannedEventHandler BarcodeScanned;

        private bool clearDetailPageStack;

        public bool ClearDetailPageStack
        {
            get => clearDetailPageStack;
            set => clearDetailPageStack = value;
        }

        public string CompanyCode { get; set;}
        public Person Admin { get; set; }
        public Driver Driver { get; set; }
        public Vehicle SelectedVehicle { get; set; }


        public DataService()
        {

            this.ClearDetailPageStack = true;
            CompanyCode = Preferences.Get(MobiConstants.COMPANY_CODE, "");
            var userType = Preferences.Get(MobiConstants.USER_TYPE, "");
            if (userType == "DRIVER")
            {
                // USER_TYPE decides whether USER_DATA is read as a Driver or a Person. The default
                // "null" deserializes to null when nothing is stored.
                Driver = JsonSerializer.Deserialize<Driver>(Preferences.Get(MobiConstants.USER_DATA, "null"));
            }
            if (userType == "ADMIN")
            {
                Admin = JsonSerializer.Deserialize<Person>(Preferences.Get(MobiConstants.USER_DATA, "null"));
            }
        }

        /// <summary>
        /// Forgets the user but keeps the stored company code and the selected vehicle.
        /// </summary>
        public void Clear()
        {
            Preferences.Remove(MobiConstants.USER_TYPE);
            Preferences.Remove(MobiConstants.USER_DATA);
            Preferences.Remove(MobiConstants.USER_ID);
            Admin = null;
            Driver = null;
        }

        public void OnBarcodeScanned(string type, byte[] data)
        {
            // Subscribers run on the caller's thread; with no subscribers the scan is dropped.
            BarcodeScanned?.Invoke(type, data);
        }

       
    }
}
