using System.IO;
using System.Threading.Tasks;
using SyriLio.Services;
using DependencyService = Xamarin.Forms.DependencyService;

[assembly: Xamarin.Forms.Dependency(typeof(SyriLio.Droid.SaveFile))]

namespace SyriLio.Droid
{
    public class SaveFile : ISaveFile
    {
        /// <summary>
        /// Writes the file into the app's files folder and returns its path.
        /// </summary>
        public async Task<string> SaveFiles(string filename, byte[] bytes)
        {
            var path = DependencyService.Get<IPathService>().DocumentDirectory(filename);
            await File.WriteAllBytesAsync(path, bytes);
            return path;
        }
    }
}
