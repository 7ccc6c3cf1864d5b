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
        public async Task<ChargePointsResponse> GetChargePointsAsync()
        {
            var response = await RequestForPath<ChargePointsResponse>(Constants.ChargePoints_URL, string.Empty, "POST", "{}");
            return response;
        }

        public async Task<HotspotResponse> GetHotspotsAsync()
        {
            List<Hotspot> hotspots = await RequestListForPath<Hotspot>(Constants.CDPService_URL, Constants.CDPService_Hotspots, Constants.CDPService_TOKEN);
            var response = new HotspotResponse { hotspots = hotspots };
            return response;
        }

        public async Task<ParkingSpaceResponse> GetParkingSpacesAsync(double swlat, double swlng, double nelat, double nelng)
        {

            Dictionary<string, string> queryParams = new Dictionary<string, string>();
            queryParams["cid"] = Constants.Parkingspaces_CID;
            queryParams["apiver"] = Constants.Parkingspaces_ApiVer;
            queryParams["swlat"] = System.Convert.ToString(swlat).Replace(",", ".");
            queryParams["swlng"] = System.Convert.ToString(swlng).Replace(",", ".");
            queryParams["nelat"] = System.Convert.ToString(nelat).Replace(",", ".");
            queryParams["nelng"] = System.Convert.ToString(nelng).Replace(",", ".");
            queryParams["typeids"] = "4";
            queryParams["keys_include"] = "id,lat,lng,title,company,street,city,postcode,dgroups,dial,features,rt";
            queryParams["uid"] = Settings.ParkopediaUID;
            string path = GetParkopediaUrl("PARKOPEDIA_SECRET_PLACEHOLDER", queryParams);
            return await RequestForPath<ParkingSpaceResponse>(path);
        }

        string GetParkopediaUrl(string secret, Dictionary<string, string> parameters)
        {
            Dictionary<string, string> tmpParams = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> param in parameters)
            {
                string encoded = WebUtility.UrlEncode(param.Value);
                if (encoded.Length > 32)
                {
                    tmpParams[param.Key] = JeffWilcox.Utilities.Silverlight.MD5.GetMd5String(encoded);
                }
                else
                {
                    tmpParams[param.Key] = encoded;
                }
            }

            tmpParams.Remove("sig");
            tmpParams["_path"] = Constants.Parkingspaces_Path;

            var item = tmpParams.OrderBy(p => p.Key);

            string sigtmp = secret;

            foreach (var par in item)
            {
                sigtmp += par.Key;
                sigtmp += par.Value;
            }

            sigtmp = JeffWilcox.Utilities.Silverlight.MD5.GetMd5String(sigtmp);

            string url = Constants.Parkingspaces_BaseURL;
            url += Constants.Parkingspaces_Path;
            var p1 = "";

            foreach (KeyValuePair<string, string> param in parameters)
            {
                if (p1.Length == 0)
                {
                    p1 += "?";
                }
                else
                {

                    p1 += "&";
                }

                p1 += WebUtility.UrlEncode(param.Key);
                p1 += "=";
                p1 += WebUtility.UrlEncode(param.Value);

            }

            url += p1;
            url += "&sig=";
            url += sigtmp;

            return url;
        }


        public async Task<StoreResponse> GetStoresAsync()
        {
            StoreResponse response = await RequestForPath<StoreResponse>(Constants.CDPService_URL, Constants.CDPService_Stores, "GET", null, Constants.CDPService_TOKEN);
            response.stores = response.stores.FindAll(store => store.deleted == false).ToList();
            return response;
        }

        public async Task<LastUpdateResponse> GetLastUpdateDateStoresAsync()
        {
            LastUpdateResponse response = await RequestForPath<LastUpdateResponse>(Constants.CDPService_URL, Constants.CDPService_Stores_LastUpdate, "GET", null, Constants.CDPService_TOKEN);
            return response;
        }

        public async Task<GasstationResponse> GetGasstationsAsync()
        {
            GasstationResponse response = await RequestForPath<GasstationResponse>(Constants.CDPService_URL, Constants.CDPService_Gasstations, "GET", null, Constants.CDPService_TOKEN);
            response.gasstations = response.gasstations.FindAll(station => station.tags.Any(tag => tag.id == 7) && station.deleted == false).ToList();
            return response;
        }

        public async Task<LastUpdateResponse> GetLastUpdateDateGasstationsAsync()
        {
            LastUpdateResponse response = await RequestForPath<LastUpdateResponse>(Constants.CDPService_URL, Constants.CDPService_Gasstations_LastUpdate, "GET", null, Constants.CDPService_TOKEN);
            return response;
        }

        public async Task<LastUpdateResponse> GetLastUpdateDateResellerAsync()
        {
            LastUpdateResponse response = await RequestForPath<LastUpdateResponse>(Constants.CDPService_URL, Constants.CDPService_Reseller_LastUpdate, "GET", null, Constants.CDPService_TOKEN);
            return response;
        }

        public async Task<StoreResponse> GetResellerAsync()
        {
            StoreResponse response = await RequestForPath<StoreResponse>(Constants.CDPService_URL, Constants.CDPService_Reseller, "GET", null, Constants.CDPService_TOKEN);
            response.stores = response.stores.FindAll(store => store.deleted == false).ToList();
            return response;
        }
    }
}
