using System;
using System.IO;
using System.Net.Http;
using Android.Content;
using SyriLio.Pages;
using SyriLio.Services;
using Xamarin.Forms;

[assembly: Dependency(typeof(SyriLio.Droid.MobileService))]

namespace SyriLio.Droid
{
    /// <summary>
    /// The native screens the shared pages ask for: the map, a PDF viewer and the meter reading.
    /// </summary>
    public class MobileService : IMobileService
    {
        public void ShowMaps()
        {
            Forms.Context.StartActivity(OnTheRoadActivity.NewIntent(Forms.Context, Resource.Id.stores));
        }

        /// <summary>
        /// Downloads the PDF, saves it in the app's files folder and opens it in a PDF viewer.
        /// </summary>
        public async void ShowPdf(ContentPage presenting, string dataUrl)
        {
            byte[] bytes = await new HttpClient().GetByteArrayAsync(dataUrl);
            string path = await DependencyService.Get<ISaveFile>().SaveFiles(Path.GetFileName(new Uri(dataUrl).LocalPath), bytes);

            var intent = new Intent(Intent.ActionView);
            intent.SetDataAndType(Android.Net.Uri.Parse("file://" + path), "application/pdf");
            Forms.Context.StartActivity(intent);
        }

        /// <summary>
        /// Shows EnergyCounterPage modally; its result or its closing dismisses it and goes back to the web
        /// portal through ReceivedReadingResult or OnAbortedReadingResults.
        /// </summary>
        public void ShowAutoMeterReading(ContentPage presenting, MeterDataType meterDataType, string identifier)
        {
            var page = new EnergyCounterPage(meterDataType, identifier);
            page.OnReceivedReadingResultEventHandler += async (sender, args) =>
            {
                await presenting.Navigation.PopModalAsync();
                ReceivedReadingResult(args);
            };
            page.OnClosedEventHandler += async (sender, args) =>
            {
                await presenting.Navigation.PopModalAsync();
                OnAbortedReadingResults();
            };
            presenting.Navigation.PushModalAsync(page);
        }

        public void ReceivedReadingResult(OnReceivedReadingResultArgs args)
        {
            MessagingCenter.Send<IMobileService, OnReceivedReadingResultArgs>(this, "ReceivedReadingResult", args);
        }

        public void OnAbortedReadingResults()
        {
            MessagingCenter.Send<IMobileService, OnReceivedReadingResultArgs>(this, "OnAbortedReadingResult", null);
        }
    }
}
