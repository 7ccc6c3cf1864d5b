using System;
using System.Collections.Generic;
using SyriLio.Services;
using AuthService = SyriLio.Services.AuthService;
using Xamarin.Forms;

namespace SyriLio.Pages.AppTour
{
    /// <summary>
    ///    LoginWizardPageViewModel is the ViewModel class for the
    ///    LoginWizardPage
    /// </summary>
    public class LoginWizardPageViewModel : BaseViewModel
    {
        /// <summary>
        ///    The on success event.
        /// </summary>
        public EventHandler OnSuccess;

        /// <summary>
        ///    The on skip event.
        /// </summary>
        public EventHandler OnSkip;

        /// <summary>
        ///    Gets or sets the TK command.
        /// </summary>
        /// <value>The TK command.</value>
        public Command TKCommand { get; set; }

        /// <summary>
        ///    Gets or sets the E command.
        /// </summary>
        /// <value>The E command.</value>
        public Command ECommand { get; set; }

        /// <summary>
        ///    Gets or sets the MOFU command.
        /// </summary>
        /// <value>The MOFU command.</value>
        public Command MofuCommand { get; set; }

        /// <summary>
        ///    Gets or sets the next command.
        /// </summary>
        /// <value>The next command.</value>
        public Command NextCommand { get; set; }

        /// <summary>
        ///    Gets or sets the skip command.
        /// </summary>
        /// <value>The skip command.</value>
        public Command SkipCommand { get; set; }

        /// <summary>
        ///    Gets or sets the page.
        /// </summary>
        /// <value>The page.</value>
        public ContentPage Page { get; set; }

        /// <summary>
        ///    The m_ mofu checked.
        /// </summary>
        private bool m_MofuChecked;

        /// <summary>
        ///    The m_ tk checked.
        /// </summary>
        private bool m_TKChecked;

        /// <summary>
        ///    The m_ e checked.
        /// </summary>
        private bool m_EChecked;

        /// <summary>
        ///    Gets or sets a value indicating whether this <see
        ///    cref="T:SyriLio.Pages.AppTour.LoginWizardPageViewModel" />
        ///    mofu checked.
        /// </summary>
        /// <value><c>true</c> if mofu checked; otherwise, <c>false</c>.</value>
        private bool MofuChecked
        {
            get
            {
                return m_MofuChecked;
            }
            set
            {
                m_MofuChecked = value;
                ToggleLoginQueue(AuthService.AuthType.MOFU, value);

                OnPropertyChanged(nameof(MofuButtonImage));
            }
        }

        /// <summary>
        ///    Gets or sets a value indicating whether this <see
        ///    cref="T:SyriLio.Pages.AppTour.LoginWizardPageViewModel" />
        ///    tk checked.
        /// </summary>
        /// <value><c>true</c> if tk checked; otherwise, <c>false</c>.</value>
        private bool TKChecked
        {
            get
            {
                return m_TKChecked;
            }
            set
            {
                m_TKChecked = value;
                ToggleLoginQueue(AuthService.AuthType.TK, value);

                OnPropertyChanged(nameof(TKButtonImage));
            }
        }

        /// <summary>
        ///    Gets or sets a value indicating whether this <see
        ///    cref="T:SyriLio.Pages.AppTour.LoginWizardPageViewModel" />
        ///    echecked.
        /// </summary>
        /// <value><c>true</c> if echecked; otherwise, <c>false</c>.</value>
        private bool EChecked
        {
            get
            {
                return m_EChecked;
            }
            set
            {
                m_EChecked = value;
                ToggleLoginQueue(AuthService.AuthType.E, value);

                OnPropertyChanged(nameof(EButtonImage));
            }
        }

        /// <summary>
        ///    Gets the mofu button image.
        /// </summary>
        /// <value>The mofu button image.</value>
        public string MofuButtonImage
        {
            get
            {
                if (MofuChecked)
                {
                    return "boxOn";
                }

                return "boxOff";
            }
        }

        /// <summary>
        ///    Gets the TK button image.
        /// </summary>
        /// <value>The TK button image.</value>
        public string TKButtonImage
        {
            get
            {
                if (TKChecked)
                {
                    return "boxOn";
                }

                return "boxOff";
            }
        }

        /// <summary>
        ///    Gets the E button image.
        /// </summary>
        /// <value>The E button image.</value>
        public string EButtonImage
        {
            get
            {
                if (EChecked)
                {
                    return "boxOn";
                }

                return "boxOff";
            }
        }

        /// <summary>
        ///    The m_ next enabled.
        /// </summary>
        private bool m_NextEnabled;

        /// <summary>
        ///    Gets a value indicating whether this <see
        ///    cref="T:SyriLio.Pages.AppTour.LoginWizardPageViewModel" />
        ///    next enabled.
        /// </summary>
        /// <value><c>true</c> if next enabled; otherwise, <c>false</c>.</value>
        public bool NextEnabled
        {
            get
            {
                return m_NextEnabled;
            }
            set
            {
                if (value != m_NextEnabled)
                {
                    m_NextEnabled = value;
                    OnPropertyChanged(nameof(NextEnabled));
                    NextCommand.ChangeCanExecute();
                }
            }
        }

        /// <summary>
        ///    The login queue.
        /// </summary>
        private List<AuthService.AuthType> loginQueue = new List<AuthService.AuthType>();

        /// <summary>
        ///    Initializes a new instance of the <see
        ///    cref="T:SyriLio.Pages.AppTour.LoginWizardPageViewModel" />
        ///    class.
        /// </summary>
        /// <param name="page">Page.</param>
        public LoginWizardPageViewModel(ContentPage page)
        {
            TKCommand = new Command(TKClicked);
            ECommand = new Command(EClicked);
            MofuCommand = new Command(MofuClicked);
            NextCommand = new Command(NextClicked, () =>
            {
                return NextEnabled;
            });
            SkipCommand = new Command(SkipClicked);

            Page = page;
        }

        /// <summary>
        ///    TKs the clicked.
        /// </summary>
        private void TKClicked()
        {
            TKChecked = !TKChecked;
        }

        /// <summary>
        ///    Es the clicked.
        /// </summary>
        private void EClicked()
        {
            EChecked = !EChecked;
        }

        /// <summary>
        ///    Mofus the clicked.
        /// </summary>
        private void MofuClicked()
        {
            MofuChecked = !MofuChecked;
        }

        /// <summary>
        ///    Toggles the login queue.
        /// </summary>
        /// <param name="type">Type.</param>
        /// <param name="isChecked">Whether the type's box is checked now.</param>
        private void ToggleLoginQueue(AuthService.AuthType type, bool isChecked)
        {
            if (!isChecked)
            {
                loginQueue.Remove(type);
            }
            else
            {
                loginQueue.Add(type);
            }

            NextEnabled = loginQueue.Count > 0;
            OnPropertyChanged(nameof(NextEnabled));
        }

        /// <summary>
        ///    Nexts the clicked.
        /// </summary>
        private void NextClicked()
        {
            if (loginQueue.Count == 0)
            {
                return;
            }

            ShowLogin();
        }

        /// <summary>
        ///    Shows the login.
        /// </summary>
        private async void ShowLogin()
        {
            AuthService.AuthType type = loginQueue[0];

            await DependencyService.Get<IAuthenticationUIService>().PresentAuthenticationUIAsync(type, Page, async (sender, e) =>
            {
                loginQueue.Remove(type);
                NextEnabled = loginQueue.Count > 0;

                if (loginQueue.Count > 0)
                {
                    ShowLogin();
                }
                else
                {
                    OnSuccess?.Invoke(this, new EventArgs());
                }
            });
        }

        /// <summary>
        ///    Skips the clicked.
        /// </summary>
        private void SkipClicked()
        {
            OnSkip?.Invoke(this, new EventArgs());
        }
    }
}
