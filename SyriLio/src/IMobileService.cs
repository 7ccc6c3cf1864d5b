/*
 * Provides platform hooks to show a PDF from a data URL, maps, and automatic meter reading, plus
 * callbacks for reading results or an aborted reading.
 */
using SyriLio.Pages;
using Xamarin.Forms;

namespace SyriLio
{
    public interface IMobileService
    {
        void ShowPdf(ContentPage presenting, string dataUrl);
        void ShowMaps();
        void ShowAutoMeterReading(ContentPage presenting, MeterDataType meterDataType, string identifier);
        void ReceivedReadingResult(OnReceivedReadingResultArgs args);
        void OnAbortedReadingResults();
    }
}
