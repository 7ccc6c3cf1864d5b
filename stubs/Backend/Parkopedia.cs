// Stands in for the Parkopedia API: the parking spaces of data.json that lie inside the requested box, each
// with the fields that keys_include names.
using System.Globalization;
using System.Text.Json.Nodes;

namespace Backend;

static class Parkopedia
{
    public static void Map(WebApplication app, BackendData data)
    {
        app.MapGet("/api/", (HttpRequest request) =>
        {
            if (!Number(request, "swlat", out var swlat) || !Number(request, "swlng", out var swlng)
                || !Number(request, "nelat", out var nelat) || !Number(request, "nelng", out var nelng))
            {
                return Results.BadRequest(new { error = "swlat, swlng, nelat and nelng are required" });
            }
            var keys = request.Query["keys_include"].ToString().Split(',', StringSplitOptions.RemoveEmptyEntries);
            var spaces = new JsonArray();
            foreach (var space in data.Json["parkingSpaces"].AsArray())
            {
                var lat = double.Parse((string)space["lat"], CultureInfo.InvariantCulture);
                var lng = double.Parse((string)space["lng"], CultureInfo.InvariantCulture);
                if (lat < swlat || lat > nelat || lng < swlng || lng > nelng)
                {
                    continue;
                }
                var copy = space.DeepClone().AsObject();
                foreach (var name in copy.Select(field => field.Key).Where(name => keys.Length > 0 && !keys.Contains(name)).ToList())
                {
                    copy.Remove(name);
                }
                spaces.Add(copy);
            }
            return Results.Json(new JsonObject { ["spaces"] = spaces });
        });
    }

    static bool Number(HttpRequest request, string name, out double value)
    {
        return double.TryParse(request.Query[name], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }
}
