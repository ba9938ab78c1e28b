/*
 * Moves the app between screens and tracks the current one in the static Constants.ACTUAL_PAGE.
 * Navigate does nothing when the target equals ACTUAL_PAGE; otherwise it may pop the current page,
 * then pushes, pops to root or replaces the root according to the name, and records the new name.
 * An empty name logs out through ApiService and shows the login screen. SetMainPage swaps in the
 * master page and seeds ACTUAL_PAGE as "MainPage".
 */
using System;
using System.Threading.Tasks;
using Melretix.AppCode;
using Melretix.Views;
using Melretix.Views.ContentViews;
using Melretix.Views.ContentViews.OtherServices;
using Melretix.Views.ContentViews.Reports;
using Xamarin.Forms;

namespace Melretix.Services
{
    public class NavigationService
    {

        /// <summary>
        /// One ApiService per navigator, used only by the logout case.
        /// </summary>
        private ApiService apiService = new ApiService();


        /// <summary>
        /// pageName must not be null, since Equals is called on it directly; strSource only reaches
        /// the report result, Toka, pines and Redes Peaje pages.
        /// </summary>
        public async Task Navigate(string pageName, string strSource = null)
        {
         
            bool swChangePage = false;

            if (!pageName.Equals(Constants.ACTUAL_PAGE))
            {
                swChangePage = true;
            }

            if (swChangePage)
            {

                // Listed targets are pushed on top of the current page, so going back returns to
                // it; any other target first pops the current page so it is replaced. Example: on
                // TAEPage, Navigate("ServicesPage") pops TAEPage and pushes ServicesPage, while
                // Navigate("BalancePage") from ReportsPage keeps ReportsPage beneath. No pop
                // happens while ACTUAL_PAGE is "Ticket" or for the empty logout name, and
                // ACTUAL_PAGE must be non-null when this check reaches it.
                if (!pageName.Equals("BalancePage") &&
                    !pageName.Equals("TransactionsPage") &&
                    !pageName.Equals("TransfersPage") &&
                    !pageName.Equals("TransfersReceivedPage") &&
                    !pageName.Equals("SalesPage") &&
                    !pageName.Equals("ReportResultPage") &&
                    !pageName.Equals("TokaPage") &&
                    !pageName.Equals("PinesPage") &&
                    !pageName.Equals("RedesPeajePage") &&
                    !pageName.Equals("PrintSettingsPage") &&
                    !Constants.ACTUAL_PAGE.Equals("Ticket") &&
                    !string.IsNullOrEmpty(pageName))
                {
                    await App.Navigator.PopAsync();
                }

                // A name with no case still pops the current page above and is still recorded as
                // ACTUAL_PAGE below, so nothing new is shown.
                switch (pageName)
                {
                    case "LoginPage":
                        // Replacing MainPage discards the whole navigation stack; this runs after
                        // the pop above.
                        Application.Current.MainPage = new LoginPage();
                        break;
                    case "MainPage":
                        // Unless ACTUAL_PAGE was "Ticket", the current page was already popped
                        // above; this clears the rest back to the root.
                        await App.Navigator.PopToRootAsync();
                        break;
                    case "TAEPage":
                        await App.Navigator.PushAsync(new TAEPage());
                        break;
                    case "ServicesPage":
                        await App.Navigator.PushAsync(new ServicesPage());
                        break;
                    case "OtherServicesPage":
                        await App.Navigator.PushAsync(new OtherServicesPage());
                        break;
                    case "ReportsPage":
                        await App.Navigator.PushAsync(new ReportsPage());
                        break;
                    case "RegisterDeposit":
                        await App.Navigator.PushAsync(new RegisterDeposit());
                        break;
                    case "AddTransfersPage":
                        await App.Navigator.PushAsync(new AddTransfersPage());
                        break;
                    case "BalancePage":
                        await App.Navigator.PushAsync(new BalancePage());
                        break;
                    case "TransactionsPage":
                        await App.Navigator.PushAsync(new TransactionsPage());
                        break;
                    case "TransfersPage":
                        await App.Navigator.PushAsync(new TransfersPage());
                        break;
                    case "TransfersReceivedPage":
                        await App.Navigator.PushAsync(new TransfersReceivedPage());
                        break;
                    case "ReportResultPage":
                        await App.Navigator.PushAsync(new ReportResultPage(strSource));
                        break;
                    case "SalesPage":
                        await App.Navigator.PushAsync(new SalesPage());
                        break;
                    case "ProfilePage":
                        await App.Navigator.PushAsync(new ProfilePage());
                        break;
                    case "TokaPage":
                        await App.Navigator.PushAsync(new TokaPage(strSource));
                        break;
                    case "PinesPage":
                        await App.Navigator.PushAsync(new PinesPage(strSource));
                        break;
                    case "RedesPeajePage":
                        await App.Navigator.PushAsync(new RedesPeajePage(strSource));
                        break;
                    case "GetTicketPage":
                        await App.Navigator.PushAsync(new GetTicketPage());
                        break;
                    case "PrintSettingsPage":
                        await App.Navigator.PushAsync(new PrintSettingsPage());
                        break;
                    case "":
                        // Logout is awaited first; if it throws, the exception leaves Navigate
                        // before the login page is set.
                        await apiService.Logout();
                        Application.Current.MainPage = new LoginPage();
                        break;
                }

                //No es retorno de página
                if (!string.IsNullOrEmpty(pageName))
                {
                    // An empty name is the logout case and leaves ACTUAL_PAGE unchanged. Set after
                    // the move, so the covered page's OnDisappearing doesn't overwrite it.
                    Constants.ACTUAL_PAGE = pageName;

                }
            }
            //Esconder el MasterDetail Navigator
            if (App.Master != null)
            {
                // Runs on every call, even when the page didn't change, so choosing the current
                // page still closes the master pane.
                App.Master.IsPresented = false;
            }
        }


        /// <summary>
        /// Pushes with the back button hidden; unlike Navigate(string), it neither pops first nor
        /// updates ACTUAL_PAGE.
        /// </summary>
        private static async Task Navigate<T>(T page) where T : Page
        {
            NavigationPage.SetHasBackButton(page, false);
            await App.Navigator.PushAsync(page);
        }

        /// <summary>
        /// Only "MasterPage" is handled; any other name does nothing. Setting ACTUAL_PAGE to
        /// "MainPage" makes a later Navigate("MainPage") only hide the master pane.
        /// </summary>
        internal void SetMainPage(string pageName)
        {

            switch (pageName)
            {
                case "MasterPage":
                    Application.Current.MainPage = new MasterPage();
                    Constants.ACTUAL_PAGE = "MainPage";
                    break;
            }
        }
    }
}
