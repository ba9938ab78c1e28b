/*
 * Builds a grid of tappable service logos. When the page appears it fetches a JSON product list
 * from the API and keeps only the products named in a configured priority list. It then adds one
 * framed logo per match to a three-column grid. Each frame stores the product's sptID in its
 * AutomationId, and the tap handler reads that ID to choose the page to navigate to. Back presses
 * are intercepted with a confirmation popup, and a shared flag keeps a second popup from opening.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Services;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OtherServicesPage : ContentPage
    {
        #region Attributes

        /// <summary>
        /// Created in the constructor and shared by the loading, tap and back-button handlers.
        /// </summary>
        private readonly NavigationService navigationService;
        private readonly ApiService        apiService;
        private readonly DialogService     dialogService;

        /// <summary>
        /// Raw JSON from the product request; a null or empty result shows the no-services label
        /// instead of the grid.
        /// </summary>
        private string strListProducts;

        #endregion Attributes

        public OtherServicesPage()
        {
            InitializeComponent();
            BindingContext         = this;
            // Stays true until OnAppearing has finished both loading steps.
            IsBusy                 = true;
            apiService             = new ApiService();
            dialogService          = new DialogService();
            navigationService      = new NavigationService();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Tiles are built before the labels are set, and IsBusy is cleared only after both
            // awaits complete.
            await FillProductBrands();
            await InitializeControls();
            IsBusy = false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Updates the shared current-page name whenever this page is left.
            Constants.ACTUAL_PAGE = "MainPage";
        }

        private async Task InitializeControls()
        {
            lblOtherServices.Text = Dictionary.LABEL_OTHER_SERVICES_VALUE;
            lblServicesNo.Text = Dictionary.LABEL_NO_SERVICES_VALUE;
        }
        
        private async Task FillProductBrands()
        {
            try
            {
                // Fetches and builds only while the grid is empty, so appearing again neither
                // refetches nor adds duplicate tiles.
                if(gdCompanys.Children.Count == 0)
                {
                    strListProducts = await apiService.GetProductsSaleType(SubProductTypes.TokaCashIn, SubProductTypes.TokaCashOut, SubProductTypes.Zuggy, SubProductTypes.RedesDePeaje);

                    if (!string.IsNullOrEmpty(strListProducts))
                    {
                        lblNoServicios.IsVisible = false;
                        gdCompanys.IsVisible = true;
                        // Each element is read against the anonymous template, and fields absent
                        // from the JSON keep the template defaults. The name sort does not decide
                        // placement, which follows the priority list below.
                        var subProducts = JsonConvert.DeserializeAnonymousType(strListProducts, new[] { new { name = "", sptID = "", limitAmount = 0.0, imageLogo = "", ProductID = "" }}).ToList().OrderBy(s => s.name);

                        // Entries are separated by ';' and their fields by ','. The second field
                        // is the sptID, so "a,b;c,d" yields the IDs "b" and "d". An entry without
                        // a comma throws at index 1, and the catch below handles it.
                        var subProductsPriority = UserConf.OthersServicesMainProducts.Applicative_Value.Split(';');

                        var row = 0;
                        var column = 0;
                        foreach (var subProduct in subProductsPriority)
                        {
                            var strSubProductsPriority = subProduct.Split(',');

                            // A priority entry with no matching product is skipped and takes no
                            // grid cell.
                            var product = subProducts.Where(w => w.sptID.Equals(strSubProductsPriority[1])).FirstOrDefault();

                            if (product != null)
                            {
                                // The sptID kept here is what OnButtonBrands compares to pick a
                                // destination.
                                Frame frBrand = new Frame
                                {
                                    AutomationId = strSubProductsPriority[1].ToString(),
                                    CornerRadius = 5,
                                    HasShadow = false
                                };
                                frBrand.SetDynamicResource(Frame.BorderColorProperty, "FrameBorderColor");
                                frBrand.SetDynamicResource(BackgroundColorProperty, "FrameBackgroundColor");

                                // The logo file name is built from the sptID, e.g. "b" gives
                                // "logo_b_OTHER_SERVICES.png".
                                Image brandImage = new Image
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    Source = "logo_" + strSubProductsPriority[1].ToString() + "_OTHER_SERVICES.png",
                                    WidthRequest = 95,
                                    HeightRequest = 95,
                                };

                                //Se crea click
                                TapGestureRecognizer brand_clicked = new TapGestureRecognizer();
                                brand_clicked.Tapped += OnButtonBrands;

                                frBrand.GestureRecognizers.Add(brand_clicked);
                                frBrand.Content = brandImage;
                                // Arguments are column first, then row.
                                gdCompanys.Children.Add(frBrand, column, row);

                                // Columns run 0 to 2 before wrapping, so the fourth matched tile
                                // lands at row 1, column 0.
                                if (column.Equals(2))
                                {
                                    column = 0;
                                    row++;
                                }
                                else
                                    column++;
                            }
                        }
                    }
                    else
                    {
                        gdCompanys.IsVisible = false;
                        lblNoServicios.IsVisible = true;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure in fetching, parsing or layout ends here, and tiles added before the
                // failure stay in the grid.
                await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_BRAND_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }

        private async void OnButtonBrands(object sender, EventArgs e)
        {
            try
            {
                // Only the frames built above get this handler, so the sender is one of them.
                var frame = (Frame)sender;
                // Any sptID not listed in these branches does nothing when tapped.
                if (frame.AutomationId.ToString().Equals("22")
                 || frame.AutomationId.ToString().Equals("23"))
                {
                    await navigationService.Navigate("TokaPage", frame.AutomationId);
                }
                else if (frame.AutomationId.ToString().Equals("14"))
                {
                    await navigationService.Navigate("PinesPage", frame.AutomationId);
                }
                else if(frame.AutomationId.ToString().Equals("5"))
                {
                    await navigationService.Navigate("RedesPeajePage", frame.AutomationId);
                }
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_OTHER_SERVICES_ERROR_PRODUCTS_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // The flag stops repeated back presses from stacking question popups.
            if (!Constants.OPEN_PAGE)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Set on the main thread before the popup is awaited, and cleared once the
                    // answer has been handled.
                    Constants.OPEN_PAGE = true;
                    bool answer = await dialogService.ShowQuestionPopup(Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE, Dictionary.LABEL_QUESTION_VALUE, Dictionary.LABEL_BUTTON_YES_VALUE, Dictionary.LABEL_BUTTON_NO_VALUE);

                    if (answer)
                    {
                        await navigationService.Navigate("", null);
                    }
                    Constants.OPEN_PAGE = false;
                });
            }

            // Returning true consumes the back press, so leaving happens only through the Navigate
            // call after a yes.
            return true;
        }
    }
}
