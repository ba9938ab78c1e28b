/*
 * Runs the login screen: on appearing it may load app configuration, fill labels from the text
 * dictionary, and log in automatically when a session was saved. The first time no configuration
 * is loaded, it fetches the configuration, records platform and device details in shared
 * constants, sets the language, and loads configurations, languages and notifications. Login goes
 * through ApiService; the result decides whether credentials are kept and whether the main page is
 * swapped. AppCode.Constants.OPEN_PAGE acts as a shared flag, so only one login attempt runs at a
 * time. Whether Settings.SaveUser and SaveSession are empty decides which controls show.
 */
using Melretix.Models;
using Melretix.Services;
using Plugin.DeviceInfo;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        /// <summary>
        /// All three services are created once in the constructor and shared by every handler on
        /// the page.
        /// </summary>
        ApiService apiService;
        NavigationService navigationService;
        DialogService dialogService;

        public LoginPage()
        {
            InitializeComponent();
            // Bindings in the page's markup resolve against the page's own properties.
            this.BindingContext = this;
            IsBusy = false;
            apiService = new ApiService();
            navigationService = new NavigationService();
            dialogService = new DialogService();
            // Must follow InitializeComponent, because it reads and sets controls built there.
            InitializeControlsSession();            
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Setup runs only while UserConf.Config is null, so later appearances skip it and
                // only refresh the labels and session state.
                if (UserConf.Config == null)
                {
                    var resApi = await apiService.GetConfigurationApp();
                    if (resApi)
                    {
                        
                        // On any other platform, plataform stays empty and SO_VERSION keeps its
                        // previous value.
                        var plataform = string.Empty;
                        if (Device.RuntimePlatform == Device.iOS)
                        {
                            plataform = "iOS";
                            AppCode.Constants.SO_VERSION = "iOS v"+ CrossDeviceInfo.Current.Version;
                        }
                        else if (Device.RuntimePlatform == Device.Android)
                        {
                            plataform = "Droid";
                            AppCode.Constants.SO_VERSION = "Android v" + CrossDeviceInfo.Current.Version;
                        }

                        AppCode.Constants.MAC = CrossDeviceInfo.Current.Model + "/" + CrossDeviceInfo.Current.Id;
                        AppCode.Constants.PLATFORM = plataform;

                        // The language is set before SetConfigurations and GetLanguages, which are
                        // awaited one after another.
                        Utils.Settings.Language = "1";

                        await apiService.SetConfigurations();

                        await apiService.GetLanguages();

                        // A notification failure only shows an alert and does not stop the rest of
                        // OnAppearing.
                        try
                        {
                            await apiService.GetNotifications();
                        }
                        catch (Exception)
                        {
                            await dialogService.ShowAlertPopup(AppCode.Dictionary.LABEL_ERROR_NOTIFICATIONS_VALUE, AppCode.Dictionary.LABEL_ERROR_VALUE, "Error");
                        }
                    }
                    else
                    {
                        // If the user declines to close, execution falls through to the label
                        // setup with whatever dictionary text is available.
                        bool answer = await dialogService.ShowCloseAppPopup();
                        if (answer)
                        {
                            apiService.CloseApp();
                        }
                    }
                }
                
                // Labels are filled after the setup block so they use the text loaded there; the
                // user placeholder is lowercased.
                etyUser.Placeholder = AppCode.Dictionary.LABEL_USER_VALUE.ToLower();
                lblWelcome.Text = AppCode.Dictionary.LABEL_WELCOME_VALUE;
                etyPass.Placeholder = AppCode.Dictionary.LABEL_PASSWORD_VALUE;
                lblRememberSession.Text = AppCode.Dictionary.LABEL_SWITCH_NOT_FORGOT_SESSION_VALUE;
                btnOtherUser.Text = AppCode.Dictionary.LABEL_BUTTON_OTHER_USERNAME_VALUE;
                btnStart.Text = AppCode.Dictionary.LABEL_BUTTON_SINGIN_VALUE;

                // The flag is cleared here so the automatic login below is not blocked by a value
                // left true.
                AppCode.Constants.OPEN_PAGE = false;
                // A non-empty SaveSession means the last successful login had the remember switch
                // on. The stored credentials are filled in and the click handler is called
                // directly, without being awaited.
                if (!string.IsNullOrEmpty(Utils.Settings.SaveSession))
                {
                    IsBusy = true;
                    swRememberSession.IsToggled = true;
                    etyUser.Text = Utils.Settings.LastUsername;
                    etyPass.Text = Utils.Settings.LastPassword;
                    btnStart_Clicked(null, null);                   
                }
            }
            catch (Exception)
            {
                // Any exception in the sequence above lands here and offers to close the app.
                bool answer = await dialogService.ShowCloseAppPopup();
                if (answer)
                {
                    apiService.CloseApp();
                }
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Records this page's name in a shared constant when it leaves the screen.
            AppCode.Constants.ACTUAL_PAGE = "LoginPage";
        }

        #region Metodos

        /// <summary>
        /// With an empty SaveUser, the editable user entry shows. Otherwise the stored username
        /// shows in a label and is also copied into etyUser, so login still reads it while the
        /// entry is hidden.
        /// </summary>
        private void InitializeControls()
        {
            if (string.IsNullOrEmpty(Utils.Settings.SaveUser))
            {
                etyUser.IsVisible = true;
                slUser.IsVisible = false;
                etyUser.Text = string.Empty;
                btnOtherUser.IsVisible = false;
            }
            else
            {
                etyUser.IsVisible = false;
                slUser.IsVisible = true;
                lblReUser.Text = etyUser.Text = Utils.Settings.LastUsername;

                btnOtherUser.IsVisible = true;
            }
        }

        private void InitializeControlsSession()
        {
            // The switch mirrors whether SaveSession is non-empty; the user controls are then set
            // up.
            if (string.IsNullOrEmpty(Utils.Settings.SaveSession))
            {
                swRememberSession.IsToggled = false;
            }
            else
            {
                swRememberSession.IsToggled = true;               
            }

            InitializeControls();
        }

        #endregion

        #region Eventos


        private async void btnStart_Clicked(object sender, EventArgs e)
        {
            // If another attempt holds the flag, this call returns at once. For example, pressing
            // Return and tapping Start together produce only one login. The finally block releases
            // the flag on every path.
            if (!AppCode.Constants.OPEN_PAGE)
            {
                AppCode.Constants.OPEN_PAGE = true;
                try
                {
                    var resApi = string.Empty;

                    // Only a null user is rejected, but the password must be non-empty.
                    if (etyUser.Text == null || string.IsNullOrEmpty(etyPass.Text))
                    {
                        await dialogService.ShowAlertPopup(AppCode.Dictionary.LABEL_LOGIN_ERROR_USERNAME_VALUE, AppCode.Dictionary.LABEL_ERROR_VALUE, "Error");
                    }
                    else
                    {
                        IsBusy = true;
                       // LogIn runs on a worker thread. An empty result means success; any other
                       // string is an error message shown to the user.
                       resApi = await Task.Run(async () =>
                        {
                            return await apiService.LogIn(etyUser.Text, etyPass.Text);
                        });

                        if (string.IsNullOrEmpty(resApi))
                        {
                            // With the switch on, the password is kept and SaveSession is set, so
                            // the next OnAppearing logs in automatically. With it off, both are
                            // cleared.
                            if (swRememberSession.IsToggled)
                            {
                                Utils.Settings.LastPassword = etyPass.Text;
                                Utils.Settings.SaveSession = "true";
                            }
                            else
                            {
                                Utils.Settings.LastPassword = string.Empty;
                                Utils.Settings.SaveSession = string.Empty;
                            }
                            // SaveUser is set after every success, so the next InitializeControls
                            // shows the remembered user.
                            Utils.Settings.SaveUser = "true";
                            Utils.Settings.LastUsername = etyUser.Text;
                            etyPass.Text = null;
                            navigationService.SetMainPage("MasterPage");
                        }
                        else
                        {
                            await dialogService.ShowAlertPopup(resApi, AppCode.Dictionary.LABEL_ERROR_VALUE, "Error");
                            etyPass.Text = null;
                            await apiService.Logout();
                        }
                    }
                    
                }
                catch (Exception)
                {
                    await dialogService.ShowAlertPopup(AppCode.Dictionary.LABEL_LOGIN_ERROR_SINGIN_VALUE, AppCode.Dictionary.LABEL_ERROR_VALUE, "Error");
                    etyPass.Text = null;
                }
                finally
                {
                    IsBusy = false;
                    AppCode.Constants.OPEN_PAGE = false;
                }
            }              
        }
        
        /// <summary>
        /// Clearing SaveUser brings back the empty editable entry; LastUsername itself is kept.
        /// </summary>
        private void btnOtherUser_Clicked(object sender, EventArgs e)
        {
            Utils.Settings.SaveUser = string.Empty;
            InitializeControls();
        }

        private void etyPass_Completed(object sender, EventArgs e)
        {
            // Pressing Return in the password field takes the same login path, under the same
            // flag.
            btnStart_Clicked(sender, e);
        }

        private void ShowPass_Tapped(object sender, EventArgs e)
        {
            // Compares the icon's string form with the hidden-password icon. If they match, it
            // shows the other icon and reveals the text; otherwise it masks the text again.
            if (imgPass.Source.ToString().Equals("File: icono_no_mostrar.png"))
            {
                imgPass.Source = "icono_mostrar.png";
                etyPass.IsPassword = false;
            }
            else
            {
                imgPass.Source = "icono_no_mostrar.png";
                etyPass.IsPassword = true;
            }

        }
        #endregion
    }
}
