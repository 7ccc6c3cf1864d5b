// Stand-in for Xam.Plugin.Geolocator: the position is the device stand-in's (StandIn.Device.Position);
// without a location permission or a position it fails as the plugin does.
using System;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;
using StandIn;

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        public static IGeolocator Current { get; } = new Geolocator();

        private sealed class Geolocator : IGeolocator
        {
            public double DesiredAccuracy { get; set; } = 100;

            /// <summary>
            /// The timeout, token and includeHeading arguments are ignored here, while the plugin
            /// gives up on timeout or cancellation. The Position here carries only latitude and
            /// longitude.
            /// </summary>
            public async Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false)
            {
                if (Device.CheckPermission(Android.Manifest.Permission.AccessFineLocation) != Android.Content.PM.Permission.Granted
                    && Device.CheckPermission(Android.Manifest.Permission.AccessCoarseLocation) != Android.Content.PM.Permission.Granted)
                {
                    throw new GeolocationException(GeolocationError.Unauthorized);
                }

                await Task.Yield();
                var position = Device.Position ?? throw new GeolocationException(GeolocationError.PositionUnavailable);
                return new Position { Latitude = position.Latitude, Longitude = position.Longitude };
            }
        }
    }
}

namespace Plugin.Geolocator.Abstractions
{
    public interface IGeolocator
    {
        double DesiredAccuracy { get; set; }

        Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false);
    }

    public class Position
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public enum GeolocationError
    {
        PositionUnavailable,
        Unauthorized
    }

    public class GeolocationException : Exception
    {
        public GeolocationException(GeolocationError error) : base("A geolocation error occurred: " + error)
        {
        }
    }
}
