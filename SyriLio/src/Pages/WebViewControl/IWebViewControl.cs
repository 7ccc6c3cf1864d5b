using System;
using System.Threading.Tasks;

namespace SyriLio.Pages.WebViewControl
{
    public delegate void IOnNavgigationStartedHandler(object sender, EventArgs e);
    public delegate void IOnNavgigationCompletedHandler(object sender,EventArgs e);
    public delegate void IOnNavgigationErrorHandler(object sender, EventArgs e);

    public interface IWebViewControl
    {
        bool IsActive { get; set; }
        string Url { get; set; }
        bool LoadingFinished { get; set; }
        IWebContainerPage ParentPage { get; set; }

        event IOnNavgigationStartedHandler OnNavigationStartedHandler;
        event IOnNavgigationCompletedHandler OnNavigationCompletedHandler;
        event IOnNavgigationErrorHandler OnNavigationErrorHandler;

        void InjectJavaScript(string script);
        Task<string> GetLocalStorage(string key);
        void Load(bool forceReload);
        void Hide();
        void Show();
        void PerformBack();
    }


}
