using System;
using Xamarin.Forms;

namespace SyriLio
{
    /// <summary>
    /// App settings, kept in <c>Application.Current.Properties</c> like the values App sets up.
    /// </summary>
    public static class Settings
    {
        public static bool AppTourCompleted
        {
            get
            {
                return Application.Current.Properties.TryGetValue("AppTourCompleted", out object value) && (bool)value;
            }
            set
            {
                Application.Current.Properties["AppTourCompleted"] = value;
                Application.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// The id this installation sends to Parkopedia; made once and kept.
        /// </summary>
        public static string ParkopediaUID
        {
            get
            {
                if (!Application.Current.Properties.TryGetValue("ParkopediaUID", out object value))
                {
                    value = Guid.NewGuid().ToString();
                    Application.Current.Properties["ParkopediaUID"] = value;
                    Application.Current.SavePropertiesAsync();
                }
                return (string)value;
            }
        }
    }
}
