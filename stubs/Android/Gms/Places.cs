// Stand-in for Xamarin.GooglePlayServices.Base/Basement (GoogleApiClient, PendingResult, Statuses) and
// .Places: place predictions and places come from the place gazetteer of stubs/Backend over HTTP,
// GET {SYRILIO_SERVER}/places/autocomplete?input=<text> -> [{"placeId","primaryText","secondaryText"}] and
// GET {SYRILIO_SERVER}/places/{placeId} -> {"placeId","name","viewport":{"swlat","swlng","nelat","nelng"}};
// a failure (no server, HTTP error, not connected) gives a result whose Status is not a success.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Text.Style;
using Java.Util.Concurrent;
using StandIn;

namespace Android.Gms.Common
{
    public class ConnectionResult : Java.Lang.Object
    {
        internal ConnectionResult()
        {
        }
    }
}

namespace Android.Gms.Common.Data
{
    internal static class NamespaceMarker
    {
    }
}

namespace Android.Gms.Common.Apis
{
    public sealed class Api : Java.Lang.Object
    {
        internal Api()
        {
        }
    }

    public class Statuses : Java.Lang.Object
    {
        internal Statuses(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }
    }

    public interface IResultCallback
    {
        void OnResult(Java.Lang.Object result);
    }

    public class PendingResult : Java.Lang.Object
    {
        private readonly Func<Java.Lang.Object> fetch;
        private readonly Func<Java.Lang.Object> failed;

        internal PendingResult(Func<Java.Lang.Object> fetch, Func<Java.Lang.Object> failed)
        {
            this.fetch = fetch;
            this.failed = failed;
        }

        /// <summary>Blocks for the result (a failed one after the time).</summary>
        public Java.Lang.Object Await(long time, TimeUnit unit)
        {
            var task = Task.Run(fetch);
            return task.Wait(unit.Unit * time) ? task.Result : failed();
        }

        /// <summary>Fetches on a worker thread and hands the result to the callback on the main thread.</summary>
        public void SetResultCallback(IResultCallback callback)
        {
            Device.RunInBackground(fetch, callback.OnResult);
        }
    }

    public class GoogleApiClient : Java.Lang.Object
    {
        private IConnectionCallbacks callbacks;

        private GoogleApiClient()
        {
        }

        public bool IsConnected { get; private set; }

        /// <summary>Connects on the main thread, then reports OnConnected.</summary>
        public void Connect()
        {
            Device.Post(() =>
            {
                IsConnected = true;
                callbacks?.OnConnected(null);
            });
        }

        public void Disconnect()
        {
            IsConnected = false;
        }

        public class Builder : Java.Lang.Object
        {
            private readonly GoogleApiClient client = new GoogleApiClient();

            public Builder(Context context)
            {
            }

            public Builder AddApi(Api api)
            {
                return this;
            }

            public Builder AddConnectionCallbacks(IConnectionCallbacks listener)
            {
                client.callbacks = listener;
                return this;
            }

            /// <summary>
            /// The listener is dropped, because connecting never fails here. The library calls it
            /// when the connection cannot be made.
            /// </summary>
            public Builder AddOnConnectionFailedListener(IOnConnectionFailedListener listener)
            {
                return this;
            }

            public GoogleApiClient Build()
            {
                return client;
            }
        }

        public interface IConnectionCallbacks
        {
            void OnConnected(Bundle connectionHint);

            void OnConnectionSuspended(int cause);
        }

        public interface IOnConnectionFailedListener
        {
            void OnConnectionFailed(ConnectionResult result);
        }
    }
}

namespace Android.Gms.Location.Places
{
    public static class PlacesClass
    {
        public static readonly Api GEO_DATA_API = new Api();
        public static readonly Api PLACE_DETECTION_API = new Api();
        public static readonly IGeoDataApi GeoDataApi = new Gazetteer();
    }

    public interface IGeoDataApi
    {
        PendingResult GetPlaceById(GoogleApiClient client, params string[] placeIds);

        PendingResult GetAutocompletePredictions(GoogleApiClient client, string query, LatLngBounds bounds, AutocompleteFilter filter);
    }

    public sealed class AutocompleteFilter : Java.Lang.Object
    {
        private AutocompleteFilter()
        {
        }
    }

    public interface IPlace
    {
        LatLngBounds Viewport { get; }
    }

    public interface IAutocompletePrediction
    {
        string PlaceId { get; }

        string GetPrimaryText(CharacterStyle matchStyle);

        string GetSecondaryText(CharacterStyle matchStyle);
    }

    public sealed class PlaceBuffer : Java.Lang.Object
    {
        private readonly List<Java.Lang.Object> places;

        internal PlaceBuffer(bool isSuccess, List<Java.Lang.Object> places)
        {
            Status = new Statuses(isSuccess);
            this.places = places;
        }

        public Statuses Status { get; }

        /// <summary>
        /// Release has nothing to free here. The library's buffers hold data that must be released
        /// after use.
        /// </summary>
        public void Release()
        {
        }

        public Java.Lang.Object Get(int index)
        {
            return places[index];
        }
    }

    public sealed class AutocompletePredictionBuffer : Java.Lang.Object, IEnumerable<IAutocompletePrediction>
    {
        private readonly List<IAutocompletePrediction> predictions;

        internal AutocompletePredictionBuffer(bool isSuccess, List<IAutocompletePrediction> predictions)
        {
            Status = new Statuses(isSuccess);
            this.predictions = predictions;
        }

        public Statuses Status { get; }

        public void Release()
        {
        }

        public IEnumerator<IAutocompletePrediction> GetEnumerator() => predictions.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The Places API answered by the gazetteer of stubs/Backend.</summary>
    internal sealed class Gazetteer : IGeoDataApi
    {
        private static readonly HttpClient Http = new HttpClient();

        /// <summary>
        /// The bounds and filter are ignored, and the query is sent as it stands. The library uses
        /// the bounds to bias the predictions and the filter to restrict them.
        /// </summary>
        public PendingResult GetAutocompletePredictions(GoogleApiClient client, string query, LatLngBounds bounds, AutocompleteFilter filter)
        {
            Java.Lang.Object Failed() => new AutocompletePredictionBuffer(false, new List<IAutocompletePrediction>());
            return new PendingResult(() => Ask(client, Failed, "/places/autocomplete?input=" + Uri.EscapeDataString(query),
                json => new AutocompletePredictionBuffer(true, json.EnumerateArray().Select(p => (IAutocompletePrediction)new Prediction(
                    p.GetProperty("placeId").GetString(), p.GetProperty("primaryText").GetString(), p.GetProperty("secondaryText").GetString())).ToList())), Failed);
        }

        public PendingResult GetPlaceById(GoogleApiClient client, params string[] placeIds)
        {
            Java.Lang.Object Failed() => new PlaceBuffer(false, new List<Java.Lang.Object>());
            // Only the first id is looked up, so the buffer holds at most one place. The library
            // returns one place for each id given.
            return new PendingResult(() => Ask(client, Failed, "/places/" + Uri.EscapeDataString(placeIds[0]), json =>
            {
                var v = json.GetProperty("viewport");
                return new PlaceBuffer(true, new List<Java.Lang.Object>
                {
                    new Place(new LatLngBounds(new LatLng(v.GetProperty("swlat").GetDouble(), v.GetProperty("swlng").GetDouble()),
                        new LatLng(v.GetProperty("nelat").GetDouble(), v.GetProperty("nelng").GetDouble())))
                });
            }), Failed);
        }

        private static Java.Lang.Object Ask(GoogleApiClient client, Func<Java.Lang.Object> failed, string path, Func<JsonElement, Java.Lang.Object> read)
        {
            var server = Environment.GetEnvironmentVariable("SYRILIO_SERVER");
            if (!client.IsConnected || string.IsNullOrEmpty(server))
            {
                return failed();
            }

            try
            {
                using (var json = JsonDocument.Parse(Http.GetStringAsync(server.TrimEnd('/') + path).GetAwaiter().GetResult()))
                {
                    return read(json.RootElement);
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is JsonException || e is KeyNotFoundException
                || e is InvalidOperationException || e is TaskCanceledException)
            {
                return failed();
            }
        }

        /// <summary>
        /// The place has only a viewport here. The library's IPlace also carries a name, address,
        /// coordinates and other details.
        /// </summary>
        private sealed class Place : Java.Lang.Object, IPlace
        {
            internal Place(LatLngBounds viewport)
            {
                Viewport = viewport;
            }

            public LatLngBounds Viewport { get; }
        }

        private sealed class Prediction : IAutocompletePrediction
        {
            private readonly string primary;
            private readonly string secondary;

            internal Prediction(string placeId, string primary, string secondary)
            {
                PlaceId = placeId;
                this.primary = primary;
                this.secondary = secondary;
            }

            public string PlaceId { get; }

            /// <summary>
            /// The match style is ignored, and the text comes back plain. The library returns text
            /// with that style applied to the parts that match the query.
            /// </summary>
            public string GetPrimaryText(CharacterStyle matchStyle) => primary;

            public string GetSecondaryText(CharacterStyle matchStyle) => secondary;
        }
    }
}
