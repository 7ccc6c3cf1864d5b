/*
 * Defines what each map category supplies: a title, a search title, an optional extra filter
 * fragment, an analytics screen name and an async marker loader for a map box. Subclasses turn
 * service results into cluster items through GetClusterItem.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using SyriLio.Services.MapsService.Model;
using SyriLio.Services;

namespace SyriLio.Droid
{
    public abstract class BaseMapAdapter
    {
        public abstract string Title { get; }

        public abstract Task<List<MapClusterItem>> GetMapMarkers(LatLngBounds box);

        public abstract string SearchTitle { get; }

        public abstract ExtraSearchFragment ExtraSearchFragment { get; } 

        public abstract ScreenName ScreenName { get; }

        /// <summary>
        /// Pairs the model with a LatLng built from its latitude and longitude so the cluster
        /// manager can place it. The adapters pass it to Select to convert each service result.
        /// </summary>
        protected MapClusterItem GetClusterItem(GeoPointViewModel model)
        {
            return new MapClusterItem(
                new LatLng(
                    model.Latitude,
                    model.Longitude),
                model);
        }
    }
}
