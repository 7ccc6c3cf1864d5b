// Stands in for the servers the app talks to: builds the one web application that serves the sign-in, CDP,
// Parkopedia, place gazetteer and web page stand-ins from the data of data.json.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Backend;

/// <summary>The data file as loaded; tests may change it (e.g. a last-update date) while the server runs.</summary>
public sealed class BackendData
{
    public JsonObject Json { get; }

    public BackendData(JsonObject json)
    {
        Json = json;
        // Every place gets the fields of placeDefaults that it does not set itself.
        foreach (var list in new[] { "stores", "reseller", "gasstations" })
        {
            foreach (var place in json[list].AsArray().Select(p => p.AsObject()))
            {
                foreach (var (key, value) in json["placeDefaults"].AsObject())
                {
                    if (!place.ContainsKey(key))
                    {
                        place[key] = value?.DeepClone();
                    }
                }
            }
        }
    }
}

public static class BackendServer
{
    /// <summary>Starts the server on the given URL (e.g. http://127.0.0.1:5081) and returns it running.</summary>
    public static WebApplication Start(string url)
    {
        var app = Build(new[] { "--urls", url });
        app.StartAsync().GetAwaiter().GetResult();
        return app;
    }

    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json"));
        var data = new BackendData(JsonNode.Parse(text, null, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).AsObject());
        builder.Services.AddSingleton(data);
        var app = builder.Build();
        SignIn.Map(app, data);
        Cdp.Map(app, data);
        Parkopedia.Map(app, data);
        Places.Map(app, data);
        WebPages.Map(app, data);
        return app;
    }
}
