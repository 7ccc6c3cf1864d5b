using System.Collections.Generic;
using SyriLio.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(MapAdapterService))]
namespace SyriLio.Droid
{
    /// <summary>
    /// The map adapters of the bottom bar; one instance for the app, as DependencyService hands it out.
    /// </summary>
    public class MapAdapterService : IMapAdapterService
    {
        private readonly Dictionary<int, BaseMapAdapter> adapters = new Dictionary<int, BaseMapAdapter>();

        public BaseMapAdapter CurrentAdapter => adapters.TryGetValue(CurrentAdapterId, out var adapter) ? adapter : null;

        public int CurrentAdapterId { get; private set; } = -1;

        public void AddMapAdapter(int menuItemId, BaseMapAdapter adapter)
        {
            adapters[menuItemId] = adapter;
        }

        public void SetCurrentAdapter(int menuItemId)
        {
            CurrentAdapterId = menuItemId;
        }
    }
}
