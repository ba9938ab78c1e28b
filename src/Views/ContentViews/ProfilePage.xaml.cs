/*
 * Shows the signed-in user's profile: when the page appears it fills its titles from Dictionary
 * text and its values from UserInfo, Settings and Constants, then starts fetching the company name
 * without waiting for it. Changing language goes from the tap handler, which opens a list popup
 * and writes the chosen id into etyLanguageID, to btnApply_Clicked, which stores that id in
 * Settings.Language, calls apiService.GetLabels and then SetLabels, and reloads every label.
 * Constants.OPEN_PAGE is shared state: it is set while a popup is open so the language tap and the
 * back button cannot open a second one.
 */
using System.Threading.Tasks;
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Services;
using Melretix.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Melretix.Models.UserConf;

namespace Melretix.Views.ContentViews
{
	// Clase: Página de perfil de usuario
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProfilePage : ContentPage
	{
        //Servicios para realizar consultas
        ApiService apiService;
        DialogService dialogService;
        NavigationService navigationService;

        //INICIO: Constructor
        public ProfilePage()
        {
            InitializeComponent();
            // Binding the page to itself lets XAML bindings such as IsBusy resolve against this
            // page's own properties.
            BindingContext = this;
            // The busy state stays on until OnAppearing has loaded the labels.
            IsBusy = true;
            //Inicializacion de servicios
            apiService = new ApiService();
            dialogService = new DialogService();
            navigationService = new NavigationService();
        }

        //INICIO: appearing
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await InitialiceLabels();
            IsBusy = false;
        }

        //INICIO: Disappearing
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Leaving this page resets Constants.ACTUAL_PAGE to "MainPage".
            Constants.ACTUAL_PAGE = "MainPage";
        }

        //FUNCTION: Obtener datos
        private async void GetData()
        {
            //Recuperar nombre de la empresa
            lblCompany.Text = await apiService.GetCompanyName();
        }

        //FUNCTION: Cargar datos de etiquetas
        private async Task InitialiceLabels()
        {
            lblVersionValue.Text = Constants.LABEL_VERSION;

            //Carga de etiquetas
            lblProfile.Text = Dictionary.LABEL_ACCOUNT_VALUE;
            lblCompanyTitle.Text = Dictionary.LABEL_COMPANY_VALUE + ":";
            lblNameTitle.Text = Dictionary.LABEL_CLIENT_VALUE + ":";
            lblUserTitle.Text = Dictionary.LABEL_USER_VALUE + ":";
            lblEmailTitle.Text = Dictionary.LABEL_EMAIL_VALUE + ":";
            lblLanguageTitle.Text = Dictionary.LABEL_LANGUAGE_VALUE + ":";
            btnApply.Text = Dictionary.LABEL_BUTTON_APPLY_VALUE;

            
            lblVersion.Text = Dictionary.LABEL_DEVICE_VERSION_VALUE + ":";
            btnApply.Text = Dictionary.LABEL_BUTTON_APPLY_CHANGES_VALUE;

            //Carga de datos
            lblName.Text = UserInfo.Client_Alias;
            // The user line puts Login in brackets after the name, giving the form "Name [login]".
            lblUser.Text = UserInfo.User_Name + " [" + Login + "]";

            //Validar no mostrar cadena vacia
            if (!string.IsNullOrEmpty(UserInfo.User_Email))
            {
                lblEmail.Text = UserInfo.User_Email;
            }
            else
            {
                lblEmail.Text = "Correo electrónico no registrado";
            }
            lblPhoneV.Text = Constants.SO_VERSION;
            // The language id is kept as text. The comparison below calls Equals on it, so
            // Settings.Language must not be null here.
            etyLanguageID.Text = Settings.Language;

            //Get data
            GetData();
          
            //Cambiar la etiqueta de idioma
            if (etyLanguageID.Text.Equals("1"))
            {
                // An id of "1" shows the Spanish label.
                etyLanguage.Text = Dictionary.PROFILE_LABEL_SPANISH_VALUE;
            }
            else
            {
                // Any other id, including an unknown one, shows the English label.
                etyLanguage.Text = Dictionary.PROFILE_LABEL_ENGLISH_VALUE;
            }
        }

        //FUNCTION: Abrir la lista de selección de idioma
        private async void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            // Taps are ignored while another popup holds the flag.
            if (!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;
                try
                {
                    // The popup gets the current id. A null result means nothing was chosen, and
                    // the page is left unchanged.
                    var poup = await dialogService.ShowListViewLangPopup(etyLanguageID.Text);
                    if (poup != null)
                    {
                        //Guardar nuevo idioma
                        var resultado = (LanguageValue)poup;

                        //Guardar idioma
                        etyLanguage.Text = resultado.LanguageName;
                        etyLanguageID.Text = resultado.LanguageID.ToString();
                        // The new language is applied at once. The handler ignores its arguments,
                        // so null is passed for both.
                        btnApply_Clicked(null,null);
                    }
                }
                catch (System.Exception)
                {
                    // Any exception from the popup or from applying the language ends up in this
                    // generic error alert.
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_PROFILE_ERROR_LANGUAGE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                }
                finally
                {
                    // The flag is cleared in finally so that a failure does not block later taps.
                    Constants.OPEN_PAGE = false;
                }
            }
        }

        //FUNCTION: Aplicar cambios
        private async void btnApply_Clicked(object sender, System.EventArgs e)
        {
            IsBusy = true;
            //Guardar nuevo idioma
            Settings.Language = etyLanguageID.Text;
            // The labels for the newly stored language are fetched first and then applied, so
            // these two calls must stay in this order.
            await apiService.GetLabels();
            await apiService.SetLabels();
            // Reloading redraws every title in the new language.
            InitialiceLabels();
            IsBusy = false;
        }

        //FUNCTION: Evento para navegar a la pantalla de inicio
        private async void btnInicio_Clicked(object sender, System.EventArgs e)
        {
            await navigationService.Navigate("MainPage", null);
        }

        //FUNCTION: Para cerrar sesión
        private void btnSalir_Clicked(object sender, System.EventArgs e)
        {
            // The exit button reuses the back-button confirmation instead of leaving directly.
            OnBackButtonPressed();
        }

        //INICIO: Sobreescritura del método para habilitar el botón de atrás del dispositivo
        protected override bool OnBackButtonPressed()
        {
            if (!Constants.OPEN_PAGE)
            {
                // The question popup is queued on the main thread, so this method returns before
                // the user answers.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    Constants.OPEN_PAGE = true;
                    var answer = await dialogService.ShowQuestionPopup(Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE,
                                    Dictionary.LABEL_QUESTION_VALUE,
                                    Dictionary.LABEL_BUTTON_YES_VALUE,
                                    Dictionary.LABEL_BUTTON_NO_VALUE);
                    if (answer)
                    {
                        //Navigar
                        await navigationService.Navigate("", null);
                    }
                    // The flag is cleared whether the user answers yes or no.
                    Constants.OPEN_PAGE = false;
                });
            }
            // Returning true always cancels the default back navigation, so the page is left only
            // after the user confirms.
            return true;
        }
    }
}
