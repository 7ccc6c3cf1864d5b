/*
 * Wraps a web view and tracks its URL, its active and loading-finished state and its owning
 * container page. It raises events when navigation starts, completes or fails. Callers can inject
 * JavaScript, read a local-storage value by key, load with or without forcing a reload, hide, show
 * and go back.
 */
using System;
using System.Threading.Tasks;

namespace SyriLio.Pages.WebViewControl
{
    public delegate void IOnNavigationStartedHandler(object sender, EventArgs e);
    public delegate void IOnNavigationCompletedHandler(object sender,EventArgs e);
    public delegate void IOnNavigationErrorHandler(object sender, EventArgs e);

    public interface IWebViewControl
    {
        bool IsActive { get; set; }
        string Url { get; set; }
        bool LoadingFinished { get; set; }
        IWebContainerPage ParentPage { get; set; }

        event IOnNavigationStartedHandler OnNavigationStartedHandler;
        event IOnNavigationCompletedHandler OnNavigationCompletedHandler;
        event IOnNavigationErrorHandler OnNavigationErrorHandler;

        void InjectJavaScript(string script);
        Task<string> GetLocalStorage(string key);
        void Load(bool forceReload);
        void Hide();
        void Show();
        void PerformBack();
    }


}
