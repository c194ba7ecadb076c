using Pelbenor.PelbeNorApi.Models;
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


        /// <summary>
        /// Restores the session from Preferences; an unknown or empty UserType leaves both Driver
        /// and Admin null, which means not logged in.
        /// </summary>
        public DataService()
        {

            this.ClearDetailPageStack = true;
            CompanyCode = Preferences.Get("CompanyCode", "");
            var userType = Preferences.Get("UserType", "");
            if (userType == "DRIVER")
            {
                // The "null" fallback makes a missing UserData deserialize to null instead of
                // failing on an empty string.
                Driver = JsonSerializer.Deserialize<Driver>(Preferences.Get("UserData", "null"));
            }
            if (userType == "ADMIN")
            {
                Admin = JsonSerializer.Deserialize<Person>(Preferences.Get("UserData", "null"));
            }
        }

        public void Clear()
        {
            // CompanyCode is kept so the next login form is prefilled.
            Preferences.Remove("UserType");
            Preferences.Remove("UserData");
            Preferences.Remove("UserId");
            Admin = null;
            Driver = null;
        }

        public void OnBarcodeScanned(string type, byte[] data)
        {
            BarcodeScanned?.Invoke(type, data);
        }

       
    }
}
