/*
 * Fetches map data from remote endpoints through the inherited request helpers and filters some of
 * it before returning. Charge points come from a POST with an empty JSON body, and hotspots come
 * as a list that is wrapped in a response object. Stores, resellers and gas stations have their
 * deleted entries dropped, and the last-update stamps for those three datasets are returned as
 * they arrive. Parking spaces use a separate signed URL: GetParkingSpacesAsync builds bounding-box
 * query parameters, and GetParkopediaUrl signs them with MD5 before the request goes out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using SyriLio.Services.CDPServices.RestModel;
using Newtonsoft.Json;

namespace SyriLio.Services.CDPServices
{
    public class CDPService : RestService, ICDPService
    {
        /// <summary>
        /// Posts an empty JSON object to the charge-point URL with an empty path and returns the
        /// response as is, without filtering.
        /// </summary>
        public async Task<ChargePointsResponse> GetChargePointsAsync()
        {
            return await RequestForPath<ChargePointsResponse>(Constants.ChargePoints_URL, string.Empty, "POST", "{}");
        }

        public async Task<HotspotResponse> GetHotspotsAsync()
        {
            // The hotspot endpoint yields a bare list, so it is wrapped in a HotspotResponse to
            // match the shape the other getters return.
            List<Hotspot> hotspots = await RequestListForPath<Hotspot>(Constants.CDPService_URL, Constants.CDPService_Hotspots, Constants.CDPService_TOKEN);
            return new HotspotResponse { hotspots = hotspots };
        }

        /// <summary>
        /// The four arguments are the south-west and north-east corners of the visible area; they
        /// go into the query with only their number formatting changed.
        /// </summary>
        public async Task<ParkingSpaceResponse> GetParkingSpacesAsync(double swlat, double swlng, double nelat, double nelng)
        {

            Dictionary<string, string> queryParams = new Dictionary<string, string>();
            queryParams["cid"] = Constants.Parkingspaces_CID;
            queryParams["apiver"] = Constants.Parkingspaces_ApiVer;
            // Convert.ToString follows the current culture, so a device that uses a comma decimal
            // separator would produce "52,5"; replacing the comma sends "52.5" instead.
            queryParams["swlat"] = System.Convert.ToString(swlat).Replace(",", ".");
            queryParams["swlng"] = System.Convert.ToString(swlng).Replace(",", ".");
            queryParams["nelat"] = System.Convert.ToString(nelat).Replace(",", ".");
            queryParams["nelng"] = System.Convert.ToString(nelng).Replace(",", ".");
            queryParams["typeids"] = "4";
            queryParams["keys_include"] = "id,lat,lng,title,company,street,city,postcode,dgroups,dial,features,rt";
            queryParams["uid"] = Settings.ParkopediaUID;
            // The signed URL is complete, so it is requested as one string rather than as a base
            // URL plus a path.
            string url = GetParkopediaUrl("PARKOPEDIA_SECRET_PLACEHOLDER", queryParams);
            return await RequestForPath<ParkingSpaceResponse>(url);
        }

        /// <summary>
        /// Builds the request URL and its signature. The signature input is the secret, followed by
        /// each key and its value in key order, including an extra _path entry. Each value is
        /// URL-encoded, and any value longer than 32 characters after encoding is replaced by its
        /// MD5 string. That whole string is then MD5-hashed. The query string itself carries the
        /// unhashed values, each encoded once, in the dictionary's enumeration order, with sig
        /// appended last.
        /// </summary>
        string GetParkopediaUrl(string secret, Dictionary<string, string> parameters)
        {
            Dictionary<string, string> encodedParams = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> param in parameters)
            {
                string encoded = WebUtility.UrlEncode(param.Value);
                // For example, the keys_include value turns each comma into %2C and ends up well
                // past 32 characters, so only its MD5 string enters the signature. A coordinate
                // such as 52.5 enters the signature unchanged.
                if (encoded.Length > 32)
                {
                    encodedParams[param.Key] = JeffWilcox.Utilities.Silverlight.MD5.GetMd5String(encoded);
                }
                else
                {
                    encodedParams[param.Key] = encoded;
                }
            }

            // Dropping any sig entry keeps a signature already present in the parameters out of
            // the new one.
            encodedParams.Remove("sig");
            // _path takes part in the signature only; the path itself goes into the URL below
            // rather than into the query.
            encodedParams["_path"] = Constants.Parkingspaces_Path;

            // Sorting by key makes the signature independent of the order in which the caller
            // inserted the parameters.
            var sortedParams = encodedParams.OrderBy(p => p.Key);

            string signature = secret;

            foreach (var pair in sortedParams)
            {
                signature += pair.Key;
                signature += pair.Value;
            }

            signature = JeffWilcox.Utilities.Silverlight.MD5.GetMd5String(signature);

            string url = Constants.Parkingspaces_BaseURL;
            url += Constants.Parkingspaces_Path;
            var query = "";

            // Iterates the original parameters, not encodedParams, so the query holds full values
            // instead of hashes and leaves out _path.
            foreach (KeyValuePair<string, string> param in parameters)
            {
                if (query.Length == 0)
                {
                    query += "?";
                }
                else
                {

                    query += "&";
                }

                query += WebUtility.UrlEncode(param.Key);
                query += "=";
                query += WebUtility.UrlEncode(param.Value);

            }

            url += query;
            // Callers must pass at least one parameter, because sig is appended with & and relies
            // on the ? added in the loop above.
            url += "&sig=";
            url += signature;

            return url;
        }


        public async Task<StoreResponse> GetStoresAsync()
        {
            StoreResponse response = await RequestForPath<StoreResponse>(Constants.CDPService_URL, Constants.CDPService_Stores, "GET", null, Constants.CDPService_TOKEN);
            // Soft-deleted stores are removed and the same response object is returned. This
            // expects both the response and its stores list to be non-null.
            response.stores = response.stores.FindAll(store => store.deleted == false).ToList();
            return response;
        }

        public async Task<LastUpdateResponse> GetLastUpdateDateStoresAsync()
        {
            return await RequestForPath<LastUpdateResponse>(Constants.CDPService_URL, Constants.CDPService_Stores_LastUpdate, "GET", null, Constants.CDPService_TOKEN);
        }

        public async Task<GasstationResponse> GetGasstationsAsync()
        {
            GasstationResponse response = await RequestForPath<GasstationResponse>(Constants.CDPService_URL, Constants.CDPService_Gasstations, "GET", null, Constants.CDPService_TOKEN);
            // Keeps only stations that carry a tag with id 7 and are not deleted; a station with
            // an empty tag list is dropped.
            response.gasstations = response.gasstations.FindAll(station => station.tags.Any(tag => tag.id == 7) && station.deleted == false).ToList();
            return response;
        }

        public async Task<LastUpdateResponse> GetLastUpdateDateGasstationsAsync()
        {
            return await RequestForPath<LastUpdateResponse>(Constants.CDPService_URL, Constants.CDPService_Gasstations_LastUpdate, "GET", null, Constants.CDPService_TOKEN);
        }

        public async Task<LastUpdateResponse> GetLastUpdateDateResellerAsync()
        {
            return await RequestForPath<LastUpdateResponse>(Constants.CDPService_URL, Constants.CDPService_Reseller_LastUpdate, "GET", null, Constants.CDPService_TOKEN);
        }

        public async Task<StoreResponse> GetResellerAsync()
        {
            StoreResponse response = await RequestForPath<StoreResponse>(Constants.CDPService_URL, Constants.CDPService_Reseller, "GET", null, Constants.CDPService_TOKEN);
            // Resellers share the StoreResponse shape and the same deleted filter as
            // GetStoresAsync.
            response.stores = response.stores.FindAll(store => store.deleted == false).ToList();
            return response;
        }
    }
}
