/*
 * Holds the state for a four-step tour: a fixed list of page items built from string resources and
 * image names, the index of the shown page, and a command that advances it. Executing
 * NextPageCommand raises ActiveIndex by one. The ActiveIndex setter notifies both itself and
 * ShowNextButton, so bound views update the position and the button visibility together.
 */
using System;
using System.Collections.ObjectModel;
using SyriLio.Resources;
using Xamarin.Forms;

namespace SyriLio.Pages.AppTour
{
    public class AppTourViewModel : BaseViewModel 
	{
		public EventHandler OnSkipped;

        public Command NextPageCommand { get; private set; }
		private int m_ActiveIndex;
		public bool ShowNextButton
        {
            get
            {
				// False only on the last page: with four pages, index 3 hides the button.
				return !(ActiveIndex == Pages.Count - 1);
            }
        }

		public int ActiveIndex
        {
            get
            {
                return m_ActiveIndex;
            }
            set
            {
                // Equal values raise no notifications, and ShowNextButton is derived from the
                // index, so it has to be raised here too.
                if (m_ActiveIndex != value)
                {
                    m_ActiveIndex = value;
                    OnPropertyChanged(nameof(ActiveIndex));
					OnPropertyChanged(nameof(ShowNextButton));
                }
            }
        }
		
		public ObservableCollection<AppTourItemViewModel> Pages { get; set; }
		public AppTourViewModel()
        {
            // The can-execute delegate always returns true, so the command stays enabled.
            NextPageCommand = new Command<EventArgs>(HandleActionNext, obj =>
            {
                return true;
            });

			Pages = new ObservableCollection<AppTourItemViewModel>
            {
				new AppTourItemViewModel {
					Headline = StringResources.AppTourETKHeadline,
					Description = StringResources.AppTourETKDescription,
					ImageSource = "AppTourETK"
				},
				
				new AppTourItemViewModel {
					Headline = StringResources.AppTourZaehlerstaendeHeadline,
					Description = StringResources.AppTourZaehlerstaendeDescription,
					ImageSource = "AppTourZaehlerstaende"
				},

				new AppTourItemViewModel {
					Headline = StringResources.AppTourAbschlagHeadline,
					Description = StringResources.AppTourAbschlagDescription,
					ImageSource = "AppTourAbschlag"
				},

				new AppTourItemViewModel {
					Headline = StringResources.AppTourRechnungHeadline,
					Description = StringResources.AppTourRechnungDescription,
					ImageSource = "AppTourRechnung"
				}
            };
		}

		private void HandleActionNext(EventArgs obj)
        {
            ActiveIndex += 1;
        }
    }
}
