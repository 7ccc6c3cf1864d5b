/*
 * Sends HTTP requests through one shared client and turns each successful JSON body into T with
 * Newtonsoft.Json. Both RequestForPath overloads and RequestListForPath end in SendAsync.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace SyriLio.Services.CDPServices
{
    /// <summary>
    /// JSON over HTTP: a request that does not succeed throws an HttpRequestException.
    /// </summary>
    public class RestService
    {
        /// <summary>
        /// The field is static, so every RestService instance reuses the same HttpClient and its
        /// connections.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Sends url + path with the method; body (when not null) as JSON, token (when given) as Bearer.
        /// </summary>
        public async Task<T> RequestForPath<T>(string url, string path, string method, string body, string token = null)
        {
            // url and path are joined as plain strings, so the caller must supply the slash
            // between them.
            var request = new HttpRequestMessage(new HttpMethod(method), url + path);
            if (body != null)
            {
                request.Content = new StringContent(body, Encoding.UTF8, "application/json");
            }
            if (token != null)
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            return await SendAsync<T>(request);
        }

        public Task<T> RequestForPath<T>(string fullUrl)
        {
            return SendAsync<T>(new HttpRequestMessage(HttpMethod.Get, fullUrl));
        }

        public Task<List<T>> RequestListForPath<T>(string url, string path, string token)
        {
            // A GET with no body; the JSON must be an array for it to deserialize into List<T>.
            return RequestForPath<List<T>>(url, path, "GET", null, token);
        }

        private static async Task<T> SendAsync<T>(HttpRequestMessage request)
        {
            using (HttpResponseMessage response = await client.SendAsync(request))
            {
                // Throws before the body is read when the status is not 2xx; the using block
                // disposes the response either way.
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
