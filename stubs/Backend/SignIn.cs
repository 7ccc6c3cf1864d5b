// Stands in for the sign-in service (OAuth2, Keycloak-like paths) with the realms tk, e and mofu of data.json:
// authorize signs the realm's customer in and redirects with a one-time code; token serves the
// authorization_code and refresh_token grants; logout revokes the Bearer token's session.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.WebUtilities;

namespace Backend;

static class SignIn
{
    sealed record Session(string Realm, string RefreshToken);

    public static void Map(WebApplication app, BackendData data)
    {
        var codes = new ConcurrentDictionary<string, string>();          // one-time code -> realm
        var refreshTokens = new ConcurrentDictionary<string, Session>();
        var accessTokens = new ConcurrentDictionary<string, Session>();
        var key = RandomNumberGenerator.GetBytes(32);
        var realms = app.MapGroup("/auth/realms/{realm}/protocol/openid-connect");

        // Keycloak shows its login page first and checks redirect_uri against the client's
        // registered URIs; this signs in at once and redirects with a code that never expires.
        realms.MapGet("auth", (string realm, HttpRequest request) =>
        {
            var client = data.Json["signIn"]["realms"][realm];
            string redirect = request.Query["redirect_uri"], state = request.Query["state"];
            if (client == null || request.Query["client_id"] != (string)client["clientId"]
                || request.Query["response_type"] != "code" || string.IsNullOrEmpty(redirect))
            {
                return Results.BadRequest(new { error = "invalid_request" });
            }
            var code = NewToken();
            codes[code] = realm;
            var query = new Dictionary<string, string> { ["code"] = code };
            if (state != null)
            {
                query["state"] = state;
            }
            return Results.Redirect(QueryHelpers.AddQueryString(redirect, query));
        });

        realms.MapPost("token", async (string realm, HttpRequest request) =>
        {
            var client = data.Json["signIn"]["realms"][realm];
            var form = request.HasFormContentType ? await request.ReadFormAsync() : FormCollection.Empty;
            // Keycloak needs a confidential client's secret on a refresh as well, but this stub
            // accepts a refresh without one.
            string grant = form["grant_type"], secret = form["client_secret"];
            // The secret may be left out of a refresh, not of a code exchange.
            if (client == null || form["client_id"] != (string)client["clientId"]
                || (secret == null ? grant != "refresh_token" : secret != (string)client["clientSecret"]))
            {
                return Results.Json(new { error = "invalid_client" }, statusCode: 401);
            }
            Session session;
            if (grant == "authorization_code")
            {
                if (!codes.TryRemove(form["code"].ToString(), out var codeRealm) || codeRealm != realm)
                {
                    return Results.Json(new { error = "invalid_grant" }, statusCode: 400);
                }
                session = new Session(realm, NewToken());
                refreshTokens[session.RefreshToken] = session;
            }
            else if (grant == "refresh_token")
            {
                if (!refreshTokens.TryGetValue(form["refresh_token"].ToString(), out session) || session.Realm != realm)
                {
                    return Results.Json(new { error = "invalid_grant" }, statusCode: 400);
                }
            }
            else
            {
                return Results.Json(new { error = "unsupported_grant_type" }, statusCode: 400);
            }
            // Access tokens here are random opaque strings known only to this process, while
            // Keycloak issues signed JWTs.
            var accessToken = NewToken();
            accessTokens[accessToken] = session;
            var answer = new JsonObject
            {
                ["access_token"] = accessToken,
                ["refresh_token"] = session.RefreshToken,
                ["token_type"] = "bearer",
                ["id_token"] = IdToken(key, $"{request.Scheme}://{request.Host}/auth/realms/{realm}", client, (long?)data.Json["signIn"]["expiresIn"] ?? 0),
            };
            // A data file without expiresIn gives an answer without expires_in.
            if (data.Json["signIn"]["expiresIn"] != null)
            {
                answer["expires_in"] = data.Json["signIn"]["expiresIn"].DeepClone();
            }
            return Results.Json(answer);
        });

        realms.MapGet("logout", (string realm, HttpRequest request) =>
        {
            var header = request.Headers.Authorization.ToString();
            if (!header.StartsWith("Bearer ") || !accessTokens.TryGetValue(header.Substring(7), out var session) || session.Realm != realm)
            {
                return Results.Json(new { error = "invalid_token" }, statusCode: 401);
            }
            // Ends the session: its refresh token and every access token issued for it.
            refreshTokens.TryRemove(session.RefreshToken, out _);
            foreach (var token in accessTokens.Where(t => t.Value == session).Select(t => t.Key).ToList())
            {
                accessTokens.TryRemove(token, out _);
            }
            return Results.NoContent();
        });
    }

    static string NewToken()
    {
        return WebEncoders.Base64UrlEncode(RandomNumberGenerator.GetBytes(24));
    }

    /// <summary>A compact JWT (HS256 with the server's key) whose sub is "vendor id/account number".</summary>
    static string IdToken(byte[] key, string issuer, JsonNode client, long expiresIn)
    {
        var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        var payload = new JsonObject
        {
            ["iss"] = issuer,
            ["sub"] = $"{client["vendorId"]}/{client["accountNumber"]}",
            ["aud"] = (string)client["clientId"],
            ["iat"] = now,
            ["exp"] = now + expiresIn,
        };
        // Signed with HS256 and a key made at start, while Keycloak signs its tokens with RS256 by
        // default.
        var signed = Encode("{\"alg\":\"HS256\",\"typ\":\"JWT\"}") + "." + Encode(payload.ToJsonString());
        return signed + "." + WebEncoders.Base64UrlEncode(HMACSHA256.HashData(key, Encoding.UTF8.GetBytes(signed)));
    }

    static string Encode(string text)
    {
        return WebEncoders.Base64UrlEncode(Encoding.UTF8.GetBytes(text));
    }
}
