// Runs the fleet web service stand-in on its own: dotnet run --project stubs/FleetServer [-- http://127.0.0.1:5080]
FleetServer.FleetService.Create(args.FirstOrDefault() ?? "http://127.0.0.1:5080").Run();
