/*
 * Carries a reading for one meter from the page to whoever created it. The creator builds the page
 * with the meter type and id, subscribes to the two handler fields, and then calls
 * OnReceivedReadingResult or OnClosed to raise them. The result args pair the entered reading with
 * the same meter type and id. When serialized with Newtonsoft.Json they give meterReading, id and
 * type fields and leave out the raw string and the enum.
 */
using Lottie.Forms;
using Newtonsoft.Json;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyriLio.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EnergyCounterPage : ContentPage
    {
        /// <summary>
        /// These are public delegate fields, not events, so assigning with = replaces every earlier
        /// subscriber while += adds one.
        /// </summary>
        public EventHandler<OnReceivedReadingResultArgs> OnReceivedReadingResultEventHandler;
        public EventHandler OnClosedEventHandler;

        public MeterDataType MeterDataType { get; }
        public string Identifier { get; }

        public EnergyCounterPage(MeterDataType meterDataType, string identifier)
        {
            InitializeComponent();

            this.MeterDataType = meterDataType;
            Identifier = identifier;
        }

        public void OnReceivedReadingResult(OnReceivedReadingResultArgs readingResultArgs)
        {
            OnReceivedReadingResultEventHandler?.Invoke(this, readingResultArgs);
        }

        public void OnClosed()
        {
            OnClosedEventHandler?.Invoke(this, new EventArgs());
        }

        private void Send(object sender, EventArgs e)
        {
            OnReceivedReadingResult(new OnReceivedReadingResultArgs(Reading.Text, MeterDataType, Identifier));
        }

        private void Close(object sender, EventArgs e)
        {
            OnClosed();
        }
    }

    public class OnReceivedReadingResultArgs : EventArgs
    {
        [JsonIgnore]
        public string ReadingResult { get; }

        /// <summary>
        /// The reading is parsed again on every read with double.Parse under the current culture,
        /// so the decimal separator follows the device locale. A non-numeric string throws
        /// FormatException, also during serialization.
        /// </summary>
        [JsonProperty(PropertyName = "meterReading")]
        public double MeterReading => double.Parse(ReadingResult);

        [JsonIgnore]
        public MeterDataType MeterDataType { get; }

        [JsonProperty(PropertyName = "id")]
        public string Identifier { get; }

        /// <summary>
        /// This is the enum member's name as text, or its number when the value is not a defined
        /// member.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type => MeterDataType.ToString();

        public OnReceivedReadingResultArgs(string readingResult, MeterDataType meterDataType, string identifier)
        {
            ReadingResult = readingResult;
            MeterDataType = meterDataType;
            Identifier = identifier;
        }
    }
}
