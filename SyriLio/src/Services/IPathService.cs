/*
 * Resolves a file name within the documents directory and can disable backup.
 */
namespace SyriLio.Services
{
    public interface IPathService
    {
        string DocumentDirectory(string fileName);
        void DisableBackup();
    }
}
