namespace Pelbenor.PelbeNorApi.V1Api;

/// <summary>
/// Client contract for the fleet web service. Every member is asynchronous, so callers await each
/// request; network and server failures surface through the returned task rather than through these
/// signatures.
/// </summary>
public interface IV1ApiClient
{
  
    /// <summary>
    /// IsLoggedInSuccesfull
    /// </summary>
    System.Threading.Tasks.Task<bool> LoggedInSuccessfull(Pelbenor.PelbeNorApi.Models.Person model);
    /// <summary>
    /// Login with username and password
    /// </summary>
    System.Threading.Tasks.Task<Pelbenor.PelbeNorApi.Models.LoginResult> Login(Pelbenor.PelbeNorApi.Models.LoginModel model);
    /// <summary>
    /// GetVehicles returns a list containing all vehicles
    /// </summary>
    System.Threading.Tasks.Task<System.Collections.Generic.List<Pelbenor.PelbeNorApi.Models.ViewVehicle>> GetVehicles();
    /// <summary>
    /// GetSuppliers returns a list containing all suppliers
    /// </summary>
    System.Threading.Tasks.Task<System.Collections.Generic.List<Pelbenor.PelbeNorApi.Models.Supplier>> GetSuppliers();
    /// <summary>
    /// UpdateLicence for driver
    /// </summary>
    System.Threading.Tasks.Task<Pelbenor.PelbeNorApi.Models.Driver> UpdateLicence(Pelbenor.PelbeNorApi.Models.DriversLicence model);
    /// <summary>
    /// GetBowsers returns a list containing all fuel bowsers
    /// </summary>
    System.Threading.Tasks.Task<System.Collections.Generic.List<Pelbenor.PelbeNorApi.Models.Bowser>> GetBowsers();
    /// <summary>
    /// GetDrivers returns a list containing all drivers
    /// </summary>
    System.Threading.Tasks.Task<System.Collections.Generic.List<Pelbenor.PelbeNorApi.Models.Driver>> GetDrivers();
    /// <summary>
    /// GetDriverVehicle returns a vehicle view model, loads vehicle for driver.
    /// </summary>
    System.Threading.Tasks.Task<Pelbenor.PelbeNorApi.Models.Vehicle> GetDriverVehicle(Pelbenor.PelbeNorApi.Models.Driver model);
    /// <summary>
    /// LinkVehicle links a driver to a vehicle, returns the vehicle if it is successful.
    /// </summary>
    System.Threading.Tasks.Task<Pelbenor.PelbeNorApi.Models.Vehicle> LinkVehicle(Pelbenor.PelbeNorApi.Models.AssignedDriver model);
    /// <summary>
    /// AddOrUpdateDriver adds a driver if it does not already exist, updates driver if driver already exists.
    /// </summary>
    System.Threading.Tasks.Task<Pelbenor.PelbeNorApi.Models.Driver> AddOrUpdateDriver(Pelbenor.PelbeNorApi.Models.Driver model);
    /// <summary>
    /// UpdateVehicleDriver updates the vehicle driver relation.
    /// </summary>
    System.Threading.Tasks.Task<bool> UpdateVehicleDriver(Pelbenor.PelbeNorApi.Models.VehicleDriver model);
    /// <summary>
    /// GetEntities returns a list containing all sub entities (sub departments or sub companies).
    /// </summary>
    System.Threading.Tasks.Task<System.Collections.Generic.List<Pelbenor.PelbeNorApi.Models.SubCompany>> GetEntities();
    /// <summary>
    /// AddOrUpdateVehicle adds a vehicle if it does not already exist, updates vehicle if vehicle already exists.
    /// </summary>
    System.Threading.Tasks.Task<Pelbenor.PelbeNorApi.Models.Vehicle> AddOrUpdateVehicle(Pelbenor.PelbeNorApi.Models.Vehicle model);
    /// <summary>
    /// GetVehicleFuel returns a list of all fuel logfor vehicle
    /// </summary>
    System.Threading.Tasks.Task<System.Collections.Generic.List<Pelbenor.PelbeNorApi.Models.FuelLog>> GetVehicleFuel(Pelbenor.PelbeNorApi.Models.Vehicle model);
    /// <summary>
    /// SaveChecklist saves checklist added
    /// </summary>
    System.Threading.Tasks.Task<bool> SaveChecklist(Pelbenor.PelbeNorApi.Models.CheckList model);
    /// <summary>
    /// UploadImage image upload option 1 -> don't add file name, webservice gives file name
    /// </summary>
    System.Threading.Tasks.Task<Pelbenor.PelbeNorApi.Models.ChecklistImage> UploadImage(Pelbenor.PelbeNorApi.Models.ChecklistImage model);
    /// <summary>
    /// UploadChecklistImage image upload option 2 -> file name is already set
    /// </summary>
    System.Threading.Tasks.Task<bool> UploadChecklistImage(Pelbenor.PelbeNorApi.Models.ChecklistImage model);
    /// <summary>
    /// AddOrUpdateFuelLog adds or updates fuel log, if fuel log id = 0 it will add a new one.
    /// </summary>
    System.Threading.Tasks.Task<Pelbenor.PelbeNorApi.Models.AddFuelLog> AddOrUpdateFuelLog(Pelbenor.PelbeNorApi.Models.AddFuelLog model);
    /// <summary>
    /// GetTemplatesForVehicle returns the checklist templates for the given vehicle. Pair with
    /// GetTemplate to load one template, then send the completed result through SaveChecklist.
    /// </summary>
    System.Threading.Tasks.Task<System.Collections.Generic.List<Pelbenor.PelbeNorApi.Models.CheckListTemplate>> GetTemplatesForVehicle(Pelbenor.PelbeNorApi.Models.Vehicle model);
    /// <summary>
    /// FindVehicle finds a vehicle method searching using fleetnumber.
    /// </summary>
    System.Threading.Tasks.Task<Pelbenor.PelbeNorApi.Models.ViewVehicle> FindVehicle(Pelbenor.PelbeNorApi.Models.Vehicle model);
    /// <summary>
    /// GetTemplate GetTemplate
    /// </summary>
    System.Threading.Tasks.Task<Pelbenor.PelbeNorApi.Models.CheckListTemplate> GetTemplate(Pelbenor.PelbeNorApi.Models.CheckListTemplate model);
}
