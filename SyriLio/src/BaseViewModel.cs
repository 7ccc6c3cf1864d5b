using System.ComponentModel;

namespace SyriLio
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for the bound pages.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
