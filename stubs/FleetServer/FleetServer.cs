// Stand-in for the company's fleet web service: ASP.NET Core on loopback, one seeded Company a company code,
// every action a POST to /{company code}/api/V1/{action} with the model as JSON and a JSON answer.
using System.Text.Json;
using Pelbenor.PelbeNorApi.Models;

namespace FleetServer;

public static class FleetService
{
    public static Dictionary<string, Company> Seed() =>
        JsonSerializer.Deserialize<Dictionary<string, Company>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")));

    public static WebApplication Create(string url)
    {
        var companies = Seed();
        var builder = WebApplication.CreateBuilder();
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.Services.AddSingleton(companies);
        var app = builder.Build();
        app.Urls.Add(url);
        var imagesFolder = Path.Combine(Path.GetTempPath(), "FleetServerImages");
        var api = app.MapGroup("/{company}/api/V1");

        void Post<T>(string action, Func<Company, T, object> handle) =>
            api.MapPost(action, async (string company, HttpRequest request) =>
            {
                if (!companies.TryGetValue(company, out var data))
                    return Results.NotFound();
                var model = await request.ReadFromJsonAsync<T>();
                lock (data)
                    return Results.Json(handle(data, model));
            });

        Post<LoginModel>("Login", (c, m) => c.Login(m));
        Post<Driver>("GetDriverVehicle", (c, m) => c.GetDriverVehicle(m));
        Post<Vehicle>("FindVehicle", (c, m) => c.FindVehicle(m));
        Post<AssignedDriver>("LinkVehicle", (c, m) => c.LinkVehicle(m));
        Post<Vehicle>("GetVehicleFuel", (c, m) => c.GetVehicleFuel(m));
        Post<AddFuelLog>("AddOrUpdateFuelLog", (c, m) => c.AddOrUpdateFuelLog(m));
        Post<object>("GetSuppliers", (c, m) => c.Suppliers);
        Post<object>("GetBowsers", (c, m) => c.Bowsers);
        Post<Vehicle>("GetTemplatesForVehicle", (c, m) => c.GetTemplatesForVehicle(m));
        Post<CheckListTemplate>("GetTemplate", (c, m) => c.GetTemplate(m));
        Post<CheckList>("SaveChecklist", (c, m) => c.SaveChecklist(m));
        Post<ChecklistImage>("UploadImage", (c, m) => c.UploadImage(m, imagesFolder));
        return app;
    }
}
