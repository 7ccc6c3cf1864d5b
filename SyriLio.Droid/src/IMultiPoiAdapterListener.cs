using SyriLio.Services.MapsService.Model;

namespace SyriLio.Droid
{
    /// <summary>
    /// Told which place of the list of several places was chosen.
    /// </summary>
    public interface IMultiPoiAdapterListener
    {
        void OnPoiSelected(GeoPointViewModel model);
    }
}
