/*
 * Holds the image, headline and description of one app tour slide for binding. Each setter raises
 * a change notification through OnPropertyChanged only when the new value differs, so bound slides
 * refresh exactly when their content changes.
 */

namespace SyriLio.Pages.AppTour
{
    public class AppTourItemViewModel : BaseViewModel
    {
        private string m_ImageSource;
        private string m_Headline;
        private string m_Description;

        public string ImageSource
        {
            get => m_ImageSource;
            set
            {
                // Strings are compared by value, so assigning equal text raises no notification.
                if (m_ImageSource != value)
                {
                    m_ImageSource = value;
                    OnPropertyChanged(nameof(ImageSource));
                }
            }
        }

        public string Headline
        {
            get => m_Headline;
            set
            {
                if (m_Headline != value)
                {
                    m_Headline = value;
                    OnPropertyChanged(nameof(Headline));
                }
            }
        }

        public string Description
        {
            get => m_Description;
            set
            {
                if (m_Description != value)
                {
                    m_Description = value;
                    OnPropertyChanged(nameof(Description));
                }
            }
        }
    }
}
