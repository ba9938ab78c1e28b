/*
 * Builds the side menu: a fixed list of options, plus a print-settings entry when the user's print
 * option value is "1", shown sorted by Id, and a logout button. Tapping an option navigates to its
 * Url through NavigationService. Logout asks a yes/no question and, on yes, navigates with an
 * empty page name. Both handlers share the static Constants.OPEN_PAGE flag, which blocks further
 * taps until the awaited navigation or dialog finishes.
 */
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Services;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPage
    {        
        private NavigationService navigationService;
        private DialogService dialogService;
        /// <summary>
        /// Ids skip 8 and 9, and Id 9 is filled conditionally in the constructor. Several entries
        /// reuse the same icon, so only Id and Url tell them apart.
        /// </summary>
        List<ListMenuOptions> opciones = new List<ListMenuOptions>
            () { //Lista de las opciones del menu
                new ListMenuOptions { Id = 1, Image = "ic_home.png", Etiqueta = Dictionary.LABEL_HOME_VALUE, Url = "MainPage"},
                new ListMenuOptions { Id = 2, Image = "ic_tae.png", Etiqueta = Dictionary.LABEL_TAE_VALUE, Url = "TAEPage" },
                new ListMenuOptions { Id = 3, Image = "ic_report.png", Etiqueta = Dictionary.LABEL_REGISTER_VALUE, Url = "RegisterDeposit" },
                new ListMenuOptions { Id = 4, Image = "ic_services.png", Etiqueta = Dictionary.LABEL_SERVICES_VALUE, Url = "ServicesPage" },
                new ListMenuOptions { Id = 5, Image = "ic_other_services.png", Etiqueta = Dictionary.LABEL_OTHER_SERVICES_VALUE, Url = "OtherServicesPage" },
                new ListMenuOptions { Id = 6, Image = "ic_report.png", Etiqueta = Dictionary.LABEL_TRANSFER_VALUE, Url = "AddTransfersPage" },
                new ListMenuOptions { Id = 7, Image = "ic_report.png", Etiqueta = Dictionary.LABEL_REPORTS_VALUE, Url = "ReportsPage" },
                new ListMenuOptions { Id = 10, Image = "ic_report.png", Etiqueta = Dictionary.LABEL_GET_TICKET_TILTE_VALUE, Url = "GetTicketPage" },
                new ListMenuOptions { Id = 11, Image = "ic_settings.png", Etiqueta = Dictionary.LABEL_ACCOUNT_VALUE, Url = "ProfilePage" },
            };

        public MenuPage()
        {
            InitializeComponent();

            navigationService = new NavigationService();
            dialogService = new DialogService();
            
            btnLogout.Text = Dictionary.LABEL_LOGOUT_VALUE;

            // When print is enabled, the sorted menu reads 1–7, 9, 10, 11. Otherwise it reads 1–7,
            // 10, 11.
            if (UserConf.EnabledPrintOption.Applicative_Value == "1")
            {
                opciones.Add(new ListMenuOptions { Id = 9, Image = "ic_report.png", Etiqueta = Dictionary.LABEL_PRINT_SETTINGS_TITLE_VALUE, Url = "PrintSettingsPage" });
            }

            // Add appends to the end of the list, so without this sort the print-settings entry
            // would appear after the account option.
            listView.ItemsSource = opciones.OrderBy(ob => ob.Id);
        }
        async void listView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The flag is cleared only after Navigate completes, so rapid double taps open a
            // single page.
            if (!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;
                ListMenuOptions option = e.Item as ListMenuOptions;
                await navigationService.Navigate(option.Url, null);
                Constants.OPEN_PAGE = false;
            }
        }

        //Ocultar Menu
        void Ocultar_Menu(System.Object sender, System.EventArgs e)
        {
            // Setting IsPresented to false hides the menu panel without navigating anywhere.
            App.Master.IsPresented = false;
        }
        //Cerrar la sesión de un usuario.
        void Cerrar_Sesion(System.Object sender, System.EventArgs e)
        {
            if (!Constants.OPEN_PAGE)
            {
                // The flag is set before the action is posted, so a second click is ignored.
                Constants.OPEN_PAGE = true;
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var answer = await dialogService.ShowQuestionPopup(Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE, Dictionary.LABEL_QUESTION_VALUE, Dictionary.LABEL_BUTTON_YES_VALUE, Dictionary.LABEL_BUTTON_NO_VALUE);
                    if (answer)
                    {
                        await navigationService.Navigate("", null);
                    }
                    // The flag is reset whatever the answer, so choosing No makes the menu usable
                    // again.
                    Constants.OPEN_PAGE = false;

                });
            }
        }
    }
}
