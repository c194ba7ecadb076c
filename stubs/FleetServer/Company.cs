// Stand-in for the fleet web service's data: one company's records, seeded from seed.json and kept in memory,
// with the work of each action that the app calls.
using Pelbenor.PelbeNorApi.Models;

namespace FleetServer;

public class Company
{
    public List<Driver> Drivers { get; set; } = [];
    public List<Person> Users { get; set; } = [];
    public List<Vehicle> Vehicles { get; set; } = [];
    public List<Supplier> Suppliers { get; set; } = [];
    public List<Bowser> Bowsers { get; set; } = [];
    public List<CheckListTemplate> Templates { get; set; } = [];
    public List<FuelLog> FuelLogs { get; set; } = [];
    public List<BowserUsage> BowserUsages { get; set; } = [];
    public List<AssignedDriver> AssignedDrivers { get; set; } = [];
    public List<CheckList> CheckLists { get; set; } = [];

    /// <summary>
    /// A driver signs in with their email, a user with their username.
    /// </summary>
    public LoginResult Login(LoginModel model) => new()
    {
        Driver = Drivers.FirstOrDefault(d => d.IsActive && d.Email == model.Username && d.Password == model.Password),
        User = Users.FirstOrDefault(u => u.Enabled && u.Username == model.Username && u.Password == model.Password)
    };

    public Vehicle GetDriverVehicle(Driver model) => Vehicles.FirstOrDefault(v => v.DriversID == model.ID);

    public ViewVehicle FindVehicle(Vehicle model)
    {
        var vehicle = Vehicles.FirstOrDefault(v => string.Equals(v.Registration, model.Registration, StringComparison.OrdinalIgnoreCase));
        return vehicle == null ? null : new ViewVehicle
        {
            ID = vehicle.ID,
            Registration = vehicle.Registration,
            VinNumber = vehicle.VinNumber,
            BodyTypeID = vehicle.BodyTypeID,
            Model = vehicle.Model,
            DriversID = vehicle.DriversID,
            ExpiryDate = vehicle.ExpiryDate,
            PurchaseODO = vehicle.PurchaseODO,
            CurrentODO = vehicle.CurrentODO
        };
    }

    /// <summary>
    /// The driver's earlier link is closed and the vehicle becomes theirs.
    /// </summary>
    public Vehicle LinkVehicle(AssignedDriver model)
    {
        foreach (var link in AssignedDrivers.Where(a => a.DriversID == model.DriversID && a.ToDate == null))
            link.ToDate = model.FromDate;
        foreach (var driven in Vehicles.Where(v => v.DriversID == model.DriversID))
            driven.DriversID = null;
        model.ID = AssignedDrivers.Count + 1;
        AssignedDrivers.Add(model);
        var vehicle = Vehicles.First(v => v.ID == model.VehiclesID);
        vehicle.DriversID = model.DriversID;
        return vehicle;
    }

    /// <summary>
    /// Oldest first.
    /// </summary>
    public List<FuelLog> GetVehicleFuel(Vehicle model) =>
        FuelLogs.Where(f => f.VehicleID == model.ID).OrderBy(f => f.TransactionDate).ToList();

    /// <summary>
    /// A FuelLog with ID 0 is added, else it replaces the stored one; a bowser usage is stored with it.
    /// </summary>
    public AddFuelLog AddOrUpdateFuelLog(AddFuelLog model)
    {
        if (model.BowserUsage != null)
        {
            model.BowserUsage.ID = BowserUsages.Count + 1;
            model.BowserUsage.CreateDate = model.FuelLog.TransactionDate;
            BowserUsages.Add(model.BowserUsage);
            model.FuelLog.BowserUsageID = model.BowserUsage.ID;
        }
        if (model.FuelLog.ID == 0)
        {
            model.FuelLog.ID = FuelLogs.Max(f => f.ID) + 1;
            FuelLogs.Add(model.FuelLog);
        }
        else
        {
            FuelLogs[FuelLogs.FindIndex(f => f.ID == model.FuelLog.ID)] = model.FuelLog;
        }
        return model;
    }

    /// <summary>
    /// The active templates of the vehicle's body type, without their groups.
    /// </summary>
    public List<CheckListTemplate> GetTemplatesForVehicle(Vehicle model)
    {
        var bodyType = Vehicles.First(v => v.ID == model.ID).BodyTypeID;
        return Templates.Where(t => t.IsActive && t.BodyTypeID == bodyType)
            .Select(t => new CheckListTemplate { ID = t.ID, Name = t.Name, BodyTypeID = t.BodyTypeID, CreateDate = t.CreateDate, IsActive = t.IsActive })
            .ToList();
    }

    public CheckListTemplate GetTemplate(CheckListTemplate model) => Templates.First(t => t.ID == model.ID);

    public bool SaveChecklist(CheckList model)
    {
        model.ID = CheckLists.Count + 1;
        foreach (var answer in model.CheckListAnswers)
            answer.CheklistID = model.ID;
        CheckLists.Add(model);
        return true;
    }

    /// <summary>
    /// Writes the decoded Body under the images folder, in the checklist's folder, and answers its path.
    /// </summary>
    public ChecklistImage UploadImage(ChecklistImage model, string imagesFolder)
    {
        var folder = Directory.CreateDirectory(Path.Combine(imagesFolder, model.FolderID.ToString()));
        var path = Path.Combine(folder.FullName, Path.GetFileName(model.FileName));
        File.WriteAllBytes(path, Convert.FromBase64String(model.Body));
        return new ChecklistImage { FolderID = model.FolderID, Side = model.Side, FileName = model.FileName, FilePath = path };
    }
}
