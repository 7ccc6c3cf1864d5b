/*
 * Backs a menu screen with login state for three services, called Energy, TK and Mofu, plus an
 * overall LoggedIn flag and a fixed list of menu entries. For each service, one flag property's
 * setter drives that service's status image, button colors, text and image, which the view binds
 * to through OnPropertyChanged. The constructor shows every service as logged out and does not
 * query anything. Init must be called afterwards: it asks each authenticator from
 * DependencyService in turn, reads the "TkIsLoggedIn" and "EnergyIsLoggedIn" entries of
 * Application.Current.Properties, and then sets LoggedIn and clears IsLoading.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using SyriLio.Common;
using SyriLio.Services.AuthService;

using Xamarin.Forms;
using Xamarin.Auth;

namespace SyriLio
{
	public class MenuViewModel : BaseViewModel
	{
		/// <summary>
		/// Filled once in the constructor with six entries; the entry of type LOGIN is titled
		/// "Logout".
		/// </summary>
		public ObservableCollection<MenuItem> Items { get; set; }
		private string m_name;
		private bool m_LoggedIn;
		private bool m_isLoading;
		/// <summary>
		/// Each service has the same six backing fields: the flag, status image, button color, text
		/// color, text and image.
		/// </summary>
		private bool m_isLoggedInEnergy;
		private string m_energyLoginStatusImageSource;
		private string m_energyLoginButtonText;
		private Color m_energyLoginButtonColor;
		private Color m_energyLoginButtonTextColor;
		private string m_energyLoginButtonImage;
		private bool m_isLoggedInTK;
		private string m_tkLoginStatusImageSource;
		private Color m_TKLoginButtonColor;
		private Color m_TKLoginButtonTextColor;
		private string m_TKLoginButtonText;
		private string m_tkLoginButtonImage;
		private bool m_isLoggedInMofu;
		private string m_mofuLoginStatusImageSource;
		private Color m_MofuLoginButtonColor;
		private Color m_MofuLoginButtonTextColor;
		private string m_MofuLoginButtonText;
		private string m_mofuLoginButtonImage;

		/// <summary>
		/// Like most setters here, this one raises PropertyChanged only when the value differs, so
		/// assigning the current value triggers no update.
		/// </summary>
		public string Name
		{
			get { return m_name; }
			set
			{
				if (m_name != value)
				{
					m_name = value;
					OnPropertyChanged(nameof(Name));
				}
			}
		}

		/// <summary>
		/// Combined flag: the constructor sets it to false, and RefreshLoginStateAsync sets it to
		/// true when any of the services counts as logged in.
		/// </summary>
		public bool LoggedIn
		{
			get { return m_LoggedIn; }
			set
			{
				if (m_LoggedIn != value)
				{
					m_LoggedIn = value;
					OnPropertyChanged(nameof(LoggedIn));
				}
			}
		}
		public bool IsLoading
		{
			get { return m_isLoading; }
			set
			{
				if (m_isLoading != value)
				{
					m_isLoading = value;
					OnPropertyChanged(nameof(IsLoading));
				}
			}
		}

		// Energy
		public bool IsLoggedInEnergy
		{
			get { return m_isLoggedInEnergy; }
			// The assigned value is ignored. State comes from
			// Application.Current.Properties["EnergyIsLoggedIn"], which must be present and
			// non-null or reading it throws. The match against "True" is case-sensitive, which is
			// the text bool.ToString() gives for true. PropertyChanged is raised on every
			// assignment.
			set
			{
				if (Application.Current.Properties["EnergyIsLoggedIn"].ToString().Equals("True"))
				{
					m_isLoggedInEnergy = true;
				}
				else
				{
					m_isLoggedInEnergy = false;
				}
				// Set before the text and image because the status image setter writes "Logout"
				// into them when it changes. The lines below then decide the final values.
				EnergyLoginStatusImageSource = "menuNotloggedin";
				EnergyLoginButtonColor = m_isLoggedInEnergy ? (Color)Application.Current.Resources["red"] : (Color)Application.Current.Resources["gray"];
				EnergyLoginButtonTextColor = Color.White;
				// For example, if the property is "False", the button becomes gray with "Nicht
				// angemeldet" and an empty image. If it is "True", the button becomes red with
				// "Logout" and menuLogout.png.
				EnergyLoginButtonText = m_isLoggedInEnergy ? "Logout" : "Nicht angemeldet";
				EnergyLoginButtonImage = m_isLoggedInEnergy ? "menuLogout.png" : "";
				OnPropertyChanged(nameof(IsLoggedInEnergy));
			}
		}

		public string EnergyLoginStatusImageSource
		{
			get { return m_energyLoginStatusImageSource; }
			set
			{
				if (m_energyLoginStatusImageSource != value)
				{
					m_energyLoginStatusImageSource = value;
					// Side effect: any change of the status image also sets the button to "Logout"
					// with menuLogout.png.
					EnergyLoginButtonText = "Logout";
					EnergyLoginButtonImage = "menuLogout.png";
					OnPropertyChanged(nameof(EnergyLoginStatusImageSource));
				}
			}
		}

		public string EnergyLoginButtonText
		{
			get { return m_energyLoginButtonText; }
			set
			{
				if (m_energyLoginButtonText != value)
				{
					m_energyLoginButtonText = value;
					OnPropertyChanged(nameof(EnergyLoginButtonText));
				}
			}
		}
		public Color EnergyLoginButtonColor
		{
			get { return m_energyLoginButtonColor; }
			set
			{
				if (m_energyLoginButtonColor != value)
				{
					m_energyLoginButtonColor = value;
					OnPropertyChanged(nameof(EnergyLoginButtonColor));
				}
			}
		}

		public Color EnergyLoginButtonTextColor
		{
			get { return m_energyLoginButtonTextColor; }
			set
			{
				if (m_energyLoginButtonTextColor != value)
				{
					m_energyLoginButtonTextColor = value;
					OnPropertyChanged(nameof(EnergyLoginButtonTextColor));
				}
			}
		}

		public string EnergyLoginButtonImage
		{
			get { return m_energyLoginButtonImage; }
			set
			{
				if (m_energyLoginButtonImage != value)
				{
					m_energyLoginButtonImage = value;
					OnPropertyChanged(nameof(EnergyLoginButtonImage));
				}
			}
		}

		// TK
		public bool IsLoggedInTK
		{
			get { return m_isLoggedInTK; }
			set
			{
				// Same logic as the Energy flag, driven by the "TkIsLoggedIn" entry; the assigned
				// value is ignored.
				if (Application.Current.Properties["TkIsLoggedIn"].ToString().Equals("True"))
				{
					m_isLoggedInTK = true;
				}
				else
				{
					m_isLoggedInTK = false;
				}
				TKLoginStatusImageSource = "menuNotloggedin";
				TKLoginButtonColor = m_isLoggedInTK ? (Color)Application.Current.Resources["red"] : (Color)Application.Current.Resources["gray"];
				TKLoginButtonTextColor = Color.White;
				TKLoginButtonText = m_isLoggedInTK ? "Logout" : "Nicht angemeldet";
				TKLoginButtonImage = m_isLoggedInTK ? "menuLogout.png" : "";
				OnPropertyChanged(nameof(IsLoggedInTK));
			}
		}

		public string TKLoginStatusImageSource
		{
			get { return m_tkLoginStatusImageSource; }
			set
			{
				if (m_tkLoginStatusImageSource != value)
				{
					m_tkLoginStatusImageSource = value;
					// As with Energy, a change of the status image forces the text to "Logout" and
					// the image to menuLogout.png.
					TKLoginButtonText = "Logout";
					TKLoginButtonImage = "menuLogout.png";
					OnPropertyChanged(nameof(TKLoginStatusImageSource));
				}
			}
		}

		public Color TKLoginButtonColor
		{
			get { return m_TKLoginButtonColor; }
			set
			{
				if (m_TKLoginButtonColor != value)
				{
					m_TKLoginButtonColor = value;
					OnPropertyChanged(nameof(TKLoginButtonColor));
				}
			}
		}

		public Color TKLoginButtonTextColor
		{
			get { return m_TKLoginButtonTextColor; }
			set
			{
				if (m_TKLoginButtonTextColor != value)
				{
					m_TKLoginButtonTextColor = value;
					OnPropertyChanged(nameof(TKLoginButtonTextColor));
				}
			}
		}

		public string TKLoginButtonText
		{
			get { return m_TKLoginButtonText; }
			set
			{
				if (m_TKLoginButtonText != value)
				{
					m_TKLoginButtonText = value;
					OnPropertyChanged(nameof(TKLoginButtonText));
				}
			}
		}

		public string TKLoginButtonImage
		{
			get { return m_tkLoginButtonImage; }
			set
			{
				if (m_tkLoginButtonImage != value)
				{
					m_tkLoginButtonImage = value;
					OnPropertyChanged(nameof(TKLoginButtonImage));
				}
			}
		}


		// MOFU
		public bool IsLoggedInMofu
		{
			get { return m_isLoggedInMofu; }
			set
			{
				// Unlike Energy and TK, this setter uses the assigned value and acts only when it
				// changes. Because the field starts as false, a false result leaves the
				// constructor's defaults in place.
				if (m_isLoggedInMofu != value)
				{
					m_isLoggedInMofu = value;
					MofuLoginStatusImageSource = "menuNotloggedin";
					MofuLoginButtonColor = m_isLoggedInMofu ? (Color)Application.Current.Resources["red"] : (Color)Application.Current.Resources["gray"];
					MofuLoginButtonTextColor = Color.White;
					MofuLoginButtonText = m_isLoggedInMofu ? "Logout" : "Nicht angemeldet";
					MofuLoginButtonImage = m_isLoggedInMofu ? "menuLogout.png" : "";
					OnPropertyChanged(nameof(IsLoggedInMofu));
				}
			}
		}

		public string MofuLoginStatusImageSource
		{
			get { return m_mofuLoginStatusImageSource; }
			set
			{
				if (m_mofuLoginStatusImageSource != value)
				{
					// Unlike the other two status image setters, this one does not touch the
					// button text or image.
					m_mofuLoginStatusImageSource = value;
					OnPropertyChanged(nameof(MofuLoginStatusImageSource));
				}
			}
		}

		public Color MofuLoginButtonColor
		{
			get { return m_MofuLoginButtonColor; }
			set
			{
				if (m_MofuLoginButtonColor != value)
				{
					m_MofuLoginButtonColor = value;
					OnPropertyChanged(nameof(MofuLoginButtonColor));
				}
			}
		}

		public Color MofuLoginButtonTextColor
		{
			get { return m_MofuLoginButtonTextColor; }
			set
			{
				if (m_MofuLoginButtonTextColor != value)
				{
					m_MofuLoginButtonTextColor = value;
					OnPropertyChanged(nameof(MofuLoginButtonTextColor));
				}
			}
		}

		public string MofuLoginButtonText
		{
			get { return m_MofuLoginButtonText; }
			set
			{
				if (m_MofuLoginButtonText != value)
				{
					m_MofuLoginButtonText = value;
					OnPropertyChanged(nameof(MofuLoginButtonText));
				}
			}
		}

		public string MofuLoginButtonImage
		{
			get { return m_mofuLoginButtonImage; }
			set
			{
				if (m_mofuLoginButtonImage != value)
				{
					m_mofuLoginButtonImage = value;
					OnPropertyChanged(nameof(MofuLoginButtonImage));
				}
			}
		}

		/// <summary>
		/// The three authenticator calls are awaited one after another, not in parallel. IsLoading
		/// stays true until the main-thread callback at the end runs.
		/// </summary>
		private async Task RefreshLoginStateAsync()
		{
			IsLoading = true;
			EAuthenticatorService authServiceEnergy = DependencyService.Get<EAuthenticatorService>();
			TKAuthenticatorService authServiceTK = DependencyService.Get<TKAuthenticatorService>();
			MofuAuthenticatorService authServiceMofu = DependencyService.Get<MofuAuthenticatorService>();
			// The awaited results for Energy and TK go to setters that ignore them. Those two
			// flags follow the Properties entries instead.
			IsLoggedInEnergy = await authServiceEnergy.IsAuthenticatedAsync();
			IsLoggedInTK = await authServiceTK.IsAuthenticatedAsync();
			IsLoggedInMofu = await authServiceMofu.IsAuthenticatedAsync();

			// Read after all three awaits. A missing or null entry throws here, before LoggedIn is
			// updated.
			string tkIsLoggedIn = Application.Current.Properties["TkIsLoggedIn"].ToString();
			string eIsLoggedIn = Application.Current.Properties["EnergyIsLoggedIn"].ToString();

			ThreadHelper.RunOnMainThread(() =>
			{
				// The check passes if any one condition holds. For example, with both entries
				// "False", a Mofu result of true still sets LoggedIn to true.
				if (eIsLoggedIn == "True" || tkIsLoggedIn == "True" || IsLoggedInTK || IsLoggedInMofu || IsLoggedInEnergy)
				{
					LoggedIn = true;
				}
				else
				{
					LoggedIn = false;
				}
				// If any earlier await throws, this line is never reached, so IsLoading stays true
				// and the exception propagates out of Init.
				IsLoading = false;
			});
		}

		/// <summary>
		/// Requires the "gray" and "white" application resources to exist as Color values, or the
		/// casts throw. The login flags are still false here, so every button starts out gray with
		/// "Nicht angemeldet" and no image.
		/// </summary>
		public MenuViewModel()
		{
			// TK
			TKLoginStatusImageSource = "menuNotloggedin";
			TKLoginButtonColor = (Color)Application.Current.Resources["gray"];
			TKLoginButtonTextColor = (Color)Application.Current.Resources["white"];
			// Assigned after TKLoginStatusImageSource because that setter's first change from null
			// sets the text to "Logout". This line then replaces it; the Energy and Mofu blocks
			// below follow the same order.
			TKLoginButtonText = m_isLoggedInTK ? "Logout" : "Nicht angemeldet";
			TKLoginButtonImage = m_isLoggedInTK ? "menuLogout.png" : "";

			EnergyLoginStatusImageSource = "menuNotloggedin";
			EnergyLoginButtonColor = (Color)Application.Current.Resources["gray"];
			EnergyLoginButtonTextColor = (Color)Application.Current.Resources["white"];
			EnergyLoginButtonText = m_isLoggedInEnergy ? "Logout" : "Nicht angemeldet";
			EnergyLoginButtonImage = m_isLoggedInEnergy ? "menuLogout.png" : "";

			MofuLoginStatusImageSource = "menuNotloggedin";
			MofuLoginButtonColor = (Color)Application.Current.Resources["gray"];
			MofuLoginButtonTextColor = (Color)Application.Current.Resources["white"];
			MofuLoginButtonText = m_isLoggedInMofu ? "Logout" : "Nicht angemeldet";
			MofuLoginButtonImage = m_isLoggedInMofu ? "menuLogout.png" : "";

			LoggedIn = false;
			
			// Built only here; each entry's Type identifies the action behind it.
			Items = new ObservableCollection<MenuItem>
			{
				new MenuItem { Title = "SELLALIX Kontakt", Image ="menuContact.png", Type = MenuItemType.CONTACT},
				new MenuItem { Title = "SELLALIX vor Ort", Image ="menuMaps.png", Type = MenuItemType.MAPS },
				new MenuItem { Title = "SELLALIX Angebote", Image ="menuOffers.png" , Type = MenuItemType.OFFERS},
				new MenuItem { Title = "Datenschutz", Image ="menuDatasecurity.png" , Type = MenuItemType.DATASECURITY},
				new MenuItem { Title = "Impressum", Image ="menuImprint.png" , Type = MenuItemType.IMPRINT},
				new MenuItem { Title = "Logout", Image ="menuLogin.png" , Type = MenuItemType.LOGIN}
			};

		}
		/// <summary>
		/// Public entry point for loading state after construction. It completes when
		/// RefreshLoginStateAsync does, and any exception from the authenticators comes out of it.
		/// </summary>
		public async Task Init()
		{
			await RefreshLoginStateAsync();
		}
	}
}
