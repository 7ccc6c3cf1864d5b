/*
 * Defines a page hosting web content that can load, force a reload, disable its web view or act on
 * a URL.
 */
using System.Resources;
using System.Threading.Tasks;

namespace SyriLio.Pages
{
    public interface IWebContainerPage
    {
        Task PerformActionByUrlAsync(string url);
        void DisableWebView();
        void Load();
        void ForceReload();
    }
}
