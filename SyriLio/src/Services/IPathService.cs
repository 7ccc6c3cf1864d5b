namespace SyriLio.Services
{
    public interface IPathService
    {
        string DocumentDirectory(string db_name);
        void DisableBackup();
    }
}
