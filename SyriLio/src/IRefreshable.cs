namespace SyriLio
{
    /// <summary>
    /// A tab that MainTabbedPage reloads when it is shown while a reload is due.
    /// </summary>
    public interface IRefreshable
    {
        void Refresh();
    }
}
