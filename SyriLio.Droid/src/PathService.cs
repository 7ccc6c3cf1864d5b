using System;
using System.IO;
using SyriLio.Services;

[assembly: Xamarin.Forms.Dependency(typeof(SyriLio.Droid.PathService))]

namespace SyriLio.Droid
{
    public class PathService : IPathService
    {
        /// <summary>
        /// The file inside the app's files folder.
        /// </summary>
        public string DocumentDirectory(string fileName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create), fileName);
        }

        /// <summary>
        /// Android decides about backups per app (manifest), not per file.
        /// </summary>
        public void DisableBackup()
        {
        }
    }
}
