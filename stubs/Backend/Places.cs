// Stands in for the place search of Google Places that the map's search uses: a small gazetteer of towns
// (data.json "places"), looked up by name for predictions and by id for a place's viewport.
using System.Text.Json.Nodes;

namespace Backend;

static class Places
{
    public static void Map(WebApplication app, BackendData data)
    {
        app.MapGet("/places/autocomplete", (string input) =>
        {
            var text = (input ?? "").Trim();
            var found = data.Json["places"].AsArray()
                .Where(place => text.Length > 0 && Name(place).Contains(text, StringComparison.OrdinalIgnoreCase))
                .OrderBy(place => Name(place).StartsWith(text, StringComparison.OrdinalIgnoreCase) ? 0 : 1)
                .ThenBy(Name)
                .Select(place => (JsonNode)new JsonObject
                {
                    ["placeId"] = place["placeId"].DeepClone(),
                    ["primaryText"] = Name(place),
                    ["secondaryText"] = place["region"].DeepClone(),
                });
            return Results.Json(new JsonArray(found.ToArray()));
        });

        app.MapGet("/places/{placeId}", (string placeId) =>
        {
            var place = data.Json["places"].AsArray().FirstOrDefault(p => (string)p["placeId"] == placeId);
            return place == null
                ? Results.NotFound()
                : Results.Json(new JsonObject
                {
                    ["placeId"] = placeId,
                    ["name"] = Name(place),
                    ["viewport"] = place["viewport"].DeepClone(),
                });
        });
    }

    static string Name(JsonNode place)
    {
        return (string)place["name"];
    }
}
