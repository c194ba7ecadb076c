/*
 * Wraps the server's V1 actions as typed async methods. Each method passes its model, or null when
 * it takes none, to ExecuteMethod with an action name equal to its own name. It then awaits a
 * reply of the declared type. No method adds checks, retries or changes to the data, so errors
 * from ExecuteMethod reach the caller, as in VehicleFuelViewModel, which shows them in an alert.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Threading.Tasks;
using Peach.Core.ApiGenerator.Client;
using Pelbenor.PelbeNorApi.Models;

namespace Pelbenor.PelbeNorApi.V1Api
{
    public class V1ApiClient : WebApiClient, IV1ApiClient
    {
        /// <summary>
        /// The route is joined to url with no separator, so url must end with "/". A base ending in
        /// "/" gives ".../api/V1/{action}"; without the slash, the last segment runs into "api".
        /// </summary>
        public V1ApiClient(string url) : base(url + "api/V1/{action}")
        { }
        /// <summary>
        /// Sends the whole Person and returns only the server's bool.
        /// </summary>
        public async Task<bool> LoggedInSuccessfull(Person model)
        {
            return await ExecuteMethod<bool>(model, "LoggedInSuccessfull");
        }

        /// <summary>
        /// Sends the credentials model and returns a LoginResult holding a Person and a Driver.
        /// </summary>
        public async Task<Pelbenor.PelbeNorApi.Models.LoginResult> Login(Pelbenor.PelbeNorApi.Models.LoginModel model)
        {
            return await ExecuteMethod<Pelbenor.PelbeNorApi.Models.LoginResult>(model, "Login");
        }

        public async Task<List<ViewVehicle>> GetVehicles()
        {
            // Passes null as the model; GetSuppliers, GetBowsers, GetDrivers and GetEntities do
            // the same.
            return await ExecuteMethod<List<ViewVehicle>>(null, "GetVehicles");
        }

        public async Task<List<Supplier>> GetSuppliers()
        {
            return await ExecuteMethod<List<Supplier>>(null, "GetSuppliers");
        }

        /// <summary>
        /// Sends licence details but returns a Driver, not a licence.
        /// </summary>
        public async Task<Pelbenor.PelbeNorApi.Models.Driver> UpdateLicence(Pelbenor.PelbeNorApi.Models.DriversLicence model)
        {
            return await ExecuteMethod<Pelbenor.PelbeNorApi.Models.Driver>(model, "UpdateLicence");
        }

        public async Task<List<Bowser>> GetBowsers()
        {
            return await ExecuteMethod<List<Bowser>>(null, "GetBowsers");
        }

        public async Task<List<Driver>> GetDrivers()
        {
            return await ExecuteMethod<List<Driver>>(null, "GetDrivers");
        }
        /// <summary>
        /// Sends the whole Driver record to get that driver's vehicle.
        /// </summary>
        public async Task<Vehicle> GetDriverVehicle(Driver model)
        {
            return await ExecuteMethod<Vehicle>(model, "GetDriverVehicle");
        }

        /// <summary>
        /// Sends a driver-to-vehicle link and returns a Vehicle.
        /// </summary>
        public async Task<Vehicle> LinkVehicle(AssignedDriver model)
        {
            return await ExecuteMethod<Vehicle>(model, "LinkVehicle");
        }

        public async Task<Driver> AddOrUpdateDriver(Driver model)
        {
            return await ExecuteMethod<Driver>(model, "AddOrUpdateDriver");
        }

        /// <summary>
        /// Returns only a bool, not the updated records.
        /// </summary>
        public async Task<bool> UpdateVehicleDriver(Pelbenor.PelbeNorApi.Models.VehicleDriver model)
        {
            return await ExecuteMethod<bool>(model, "UpdateVehicleDriver");
        }

        public async Task<List<SubCompany>> GetEntities()
        {
            return await ExecuteMethod<List<SubCompany>>(null, "GetEntities");
        }

        public async Task<Vehicle> AddOrUpdateVehicle(Vehicle model)
        {
            return await ExecuteMethod<Vehicle>(model, "AddOrUpdateVehicle");
        }

        /// <summary>
        /// VehicleFuelViewModel reverses the returned list in place before showing it.
        /// </summary>
        public async Task<List<FuelLog>> GetVehicleFuel(Vehicle model)
        {
            return await ExecuteMethod<List<FuelLog>>(model, "GetVehicleFuel");
        }

        public async Task<bool> SaveChecklist(CheckList model)
        {
            return await ExecuteMethod<bool>(model, "SaveChecklist");
        }

        /// <summary>
        /// Returns a ChecklistImage, while UploadChecklistImage below returns only a bool.
        /// </summary>
        public async Task<ChecklistImage> UploadImage(ChecklistImage model)
        {
            return await ExecuteMethod<ChecklistImage>(model, "UploadImage");
        }
        public async Task<bool> UploadChecklistImage(ChecklistImage model)
        {
            return await ExecuteMethod<bool>(model, "UploadChecklistImage");
        }

        /// <summary>
        /// The request and the reply are both AddFuelLog, each pairing a fuel log with a bowser
        /// usage.
        /// </summary>
        public async Task<AddFuelLog> AddOrUpdateFuelLog(Pelbenor.PelbeNorApi.Models.AddFuelLog model)
        {
            return await ExecuteMethod<Pelbenor.PelbeNorApi.Models.AddFuelLog>(model, "AddOrUpdateFuelLog");
        }

        public async Task<List<CheckListTemplate>> GetTemplatesForVehicle(Vehicle model)
        {
            return await ExecuteMethod<List<CheckListTemplate>>(model, "GetTemplatesForVehicle");
        }

        /// <summary>
        /// Takes a full Vehicle but returns the flattened ViewVehicle.
        /// </summary>
        public async Task<ViewVehicle> FindVehicle(Vehicle model)
        {
            return await ExecuteMethod<ViewVehicle>(model, "FindVehicle");
        }

        /// <summary>
        /// Sends a template and returns a template.
        /// </summary>
        public async Task<CheckListTemplate> GetTemplate(CheckListTemplate model)
        {
            return await ExecuteMethod<CheckListTemplate>(model, "GetTemplate");
        }
    }
}
