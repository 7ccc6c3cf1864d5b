namespace SyriLio.Droid
{
    /// <summary>
    /// Keeps the map adapters by the id of their bottom bar item, and which one the map shows.
    /// </summary>
    public interface IMapAdapterService
    {
        /// <summary>
        /// The adapter of the selected item; null when none is selected.
        /// </summary>
        BaseMapAdapter CurrentAdapter { get; }

        /// <summary>
        /// The id of the selected item; -1 when none is selected.
        /// </summary>
        int CurrentAdapterId { get; }

        /// <summary>
        /// Adds the adapter for the item; an adapter added again for the same item replaces the first.
        /// </summary>
        void AddMapAdapter(int menuItemId, BaseMapAdapter adapter);

        void SetCurrentAdapter(int menuItemId);
    }
}
