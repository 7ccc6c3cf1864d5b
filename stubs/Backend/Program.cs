// Stands in for the servers the app talks to: `dotnet run --project stubs/Backend --urls http://127.0.0.1:5080`.
Backend.BackendServer.Build(args).Run();
