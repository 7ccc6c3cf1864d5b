// Stand-in for Xamarin.Auth's OAuth2Request and Response: an HTTP request authorized with the
// account's access token as a Bearer header.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Xamarin.Auth
{
    public class OAuth2Request
    {
        private readonly string method;
        private readonly Uri url;
        private readonly IDictionary<string, string> parameters;
        private readonly Account account;

        public OAuth2Request(string method, Uri url, IDictionary<string, string> parameters, Account account)
        {
            this.method = method;
            this.url = url;
            this.parameters = parameters;
            this.account = account;
        }

        /// <summary>GET sends the parameters in the query, other methods as a form.</summary>
        public async Task<Response> GetResponseAsync()
        {
            var isGet = method == "GET";
            var target = url;
            if (isGet && parameters != null && parameters.Count > 0)
            {
                target = new Uri(url.AbsoluteUri + (url.Query.Length > 0 ? "&" : "?")
                    + string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value))));
            }
            var request = new HttpRequestMessage(new HttpMethod(method), target);
            if (!isGet && parameters != null)
            {
                request.Content = new FormUrlEncodedContent(parameters);
            }
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", account.Properties["access_token"]);
            return new Response(await OAuth2Authenticator.Http.SendAsync(request));
        }
    }

    /// <summary>
    /// Only StatusCode is exposed here, unlike Xamarin.Auth's Response, which also gives the body
    /// text and headers.
    /// </summary>
    public class Response
    {
        private readonly HttpResponseMessage message;

        public Response(HttpResponseMessage message)
        {
            this.message = message;
        }

        public HttpStatusCode StatusCode => message.StatusCode;
    }
}
