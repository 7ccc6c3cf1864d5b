/*
 * Saves bytes under a file name asynchronously and returns a string result.
 */
using System.Threading.Tasks;

namespace SyriLio.Services
{
    public interface ISaveFile
    {
        Task<string> SaveFiles(string filename, byte[] bytes);
    }
}
