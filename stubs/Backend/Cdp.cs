// Stands in for the CDP REST service (stores, resellers, gas stations and hotspots with their last-update
// dates, behind the CDP token) and the e-mobility service's charge point list, read from data.json.
using System.Text.Json.Nodes;

namespace Backend;

static class Cdp
{
    public static void Map(WebApplication app, BackendData data)
    {
        var api = app.MapGroup("/cdp/api/v1").AddEndpointFilter(async (context, next) =>
            context.HttpContext.Request.Headers.Authorization == "Bearer " + (string)data.Json["cdpToken"]
                ? await next(context)
                : Results.Json(new { error = "unauthorized" }, statusCode: 401));

        api.MapGet("stores", () => Results.Json(new JsonObject { ["stores"] = data.Json["stores"].DeepClone() }));
        api.MapGet("reseller", () => Results.Json(new JsonObject { ["stores"] = data.Json["reseller"].DeepClone() }));
        api.MapGet("gasstations", () => Results.Json(new JsonObject { ["gasstations"] = data.Json["gasstations"].DeepClone() }));
        api.MapGet("hotspots", () => Results.Json(data.Json["hotspots"]));
        api.MapGet("{list}/lastupdate", (string list) => data.Json["lastUpdate"][list] is JsonNode date
            ? Results.Json(new JsonObject { ["lastUpdate"] = date.DeepClone() })
            : Results.NotFound());

        app.MapPost("/emobility/api/v1/chargepoints", () => Results.Json(new JsonObject { ["chargePoints"] = data.Json["chargePoints"].DeepClone() }));
    }
}
