/*
 * Builds and drives a service-payment screen. On appearing, it fetches the products of two service
 * sub-types and builds a three-column grid of brand tiles in the order a configured priority list
 * gives. It also fills a list view with every product sorted by name and loads the product codes
 * that need a check digit. Tapping a tile unpacks that product's data from the tile into hidden
 * entries, then switches from brand selection to a sale form whose visible fields depend on the
 * product. The hidden entries and etyBPData hold the state that the tile builder and the tap
 * handler share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Melretix.AppCode;
using Melretix.Interfaces;
using Melretix.Models;
using Melretix.Services;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.ContentViews
{
    public partial class ServicesPage : ContentPage
    {
        /// <summary>
        /// Service helpers are created once in the constructor and reused by every load and every
        /// tap on this page.
        /// </summary>
        private ApiService apiService;
        private NavigationService navigationService;
        private DialogService dialogService;
        /// <summary>
        /// Filled only while the list view has no ItemsSource, so it is built once per page
        /// instance and re-bound on each appearing.
        /// </summary>
        List<ListProducts> ListProducts = new List<ListProducts>();
        /// <summary>
        /// Raw JSON returned for the service products, kept after deserialization.
        /// </summary>
        string strListProducts;

        public ServicesPage()
        {
            InitializeComponent();

            // Binding the page to itself lets XAML bindings such as the one on IsBusy resolve
            // against this page's own properties.
            this.BindingContext = this;

            // Stays true until OnAppearing has loaded the brands and set the labels.
            IsBusy = true;

            apiService = new ApiService();
            dialogService = new DialogService();
            navigationService = new NavigationService();
        }

        protected override async void OnAppearing()
        {

            base.OnAppearing();
            // The clear icon is hidden while a selection panel is showing; the tap handler
            // restores it when the sale form opens.
            if(slBrandSelect.IsVisible || slMore.IsVisible)
            { btnClear.Icon = null; }
            else
            { btnClear.Icon = "alertas_borrar.png"; }
            // Brands must load before ListProducts is bound, because FillProductBrands fills the
            // list only while listView.ItemsSource is still null.
            await FillProductBrands();
            listView.ItemsSource = ListProducts;
            await InitializeControls();
            IsBusy = false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Leaving the page removes the clear icon and records "MainPage" in the shared page
            // marker.
            btnClear.Icon = null;
            Constants.ACTUAL_PAGE = "MainPage";
        }

        /// <summary>
        /// Only assigns localized texts from Dictionary to labels, placeholders and buttons;
        /// nothing inside is awaited.
        /// </summary>
        async Task InitializeControls()
        {
            this.lblServices.Text = Dictionary.LABEL_SERVICES_VALUE;
            this.btnAtras.Text = Dictionary.LABEL_BUTTON_BACK_VALUE;
            this.lblServicesNo.Text = Dictionary.LABEL_NO_SERVICES_VALUE;
            this.lblMoreServices.Text = Dictionary.LABEL_MORE_SERVICES_VALUE;

            this.etSearch.Placeholder= Dictionary.LABEL_SEARCH_SERVICE_VALUE;
            this.btnMore.Text = Dictionary.LABEL_MORE_SERVICES_VALUE;
            this.etyReference.Placeholder = Dictionary.LABEL_ENTER_REFERENCE_VALUE;
            this.etyAmount.Placeholder = Dictionary.LABEL_ENTER_AMOUNT_VALUE;
            this.etyDV.Placeholder = Dictionary.LABEL_ENTER_DV_VALUE;
            this.btnNext.Text = Dictionary.LABEL_BUTTON_NEXT_VALUE;
            this.btnSend.Text= Dictionary.LABEL_BUTTON_SEND_VALUE;
            this.lblMoreServicesPri.Text= Dictionary.LABEL_MORE_SERVICES_VALUE;
            this.etyOriflameAccount.Placeholder = Dictionary.LABEL_ORIFLAME_SELECT_ACCOUNT_VALUE;
            this.lblAccountOriflameHeader.Text = Dictionary.LABEL_ORIFLAME_ACCOUNT_VALUE;
            this.lblDateOriflameHeader.Text = Dictionary.LABEL_ORIFLAME_DATE_VALUE;
            this.lblAmountOriflameHeader.Text = Dictionary.LABEL_ORIFLAME_AMOUNT_VALUE;
            this.lblOriflameChangeAccount.Text = Dictionary.LABEL_ORIFLAME_CHANGE_ACCOUNT_VALUE;
        }

        /// <summary>
        /// Deserializes a list of balances and keeps overwriting the result in the loop, so the
        /// last item wins; returns 0 for an empty list or after any failure, which also shows an
        /// alert.
        /// </summary>
        async Task<decimal> GetCurrentBalance(bool swActualiza = true)
        {
            decimal dcmSaldo = 0;
            try
            {
                string res = await apiService.GetCurrentBalance();
                
                var balance = JsonConvert.DeserializeObject<List<CurrentBalance>>(res);
                foreach (var item in balance)
                {
                    dcmSaldo = Convert.ToDecimal(item.Balance_Current, Constants.cultureInfo);
                    if (swActualiza)
                    {
                        // Updates the label only when swActualiza is true; the amount is formatted
                        // as currency in Constants.cultureInfo.
                        lblSaldo.Text = Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": " + Convert.ToDecimal(item.Balance_Current, Constants.cultureInfo).ToString("c", Constants.cultureInfo);
                    }
                }
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_ERROR_CURRENT_BALANCE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }

            return dcmSaldo;
        }

        async Task FillProductBrands()
        {
            try
            {
                // Runs the whole build only while the grid is empty, so later appearances reuse
                // the tiles and the list already made.
                if (gdCompanys.Children.Count == 0)
                {
                    strListProducts = await apiService.GetProductsSaleType(new SubProductTypes[] { SubProductTypes.PagoDeServicios, SubProductTypes.PagoDeServiciosElektra});
                    // A null or empty response hides the grid and the more-services panel and
                    // shows the no-services label instead.
                    if (!String.IsNullOrEmpty(strListProducts))
                    {
                        lblNoServicios.IsVisible = false;
                        slMore.IsVisible = true;
                        gdCompanys.IsVisible = true;
                        // The anonymous array only gives DeserializeAnonymousType its shape, so
                        // the JSON keys must match name, product, fee and sptID.
                        var brands = new[]
                        {
                        new { name = "", product = "", fee = 0.0, sptID=""}
                        };

                        brands = JsonConvert.DeserializeAnonymousType(strListProducts, brands);

                        // OrderBy is deferred, so the sort runs again in each lookup below and in
                        // the list loop.
                        var brandsOrdered = brands.ToList().OrderBy(s => s.name);

                        // The setting is split into entries by ';' and each entry by ','. Field 1
                        // of an entry is the product code, and tiles appear in entry order.
                        // Products not named there get no tile but still appear in the list view.
                        var serviceOrder = UserConf.ServicesMainProducts.Applicative_Value.Split(';');

                        // Tiles fill three columns, 0 to 2, then wrap; for example, the fifth tile
                        // placed lands at col 1, row 1.
                        int col = 0, row = 0;
                        foreach (var item in serviceOrder)
                        {
                            string[] strBrandPriority = item.Split(',');
                            var objBrand = brandsOrdered.Where(w => w.product.Equals(strBrandPriority[1])).FirstOrDefault();
                            if(objBrand!=null)
                            {
                                // AutomationId packs product|sptID|fee|name, which OnButtonBrands
                                // reads back by position; the fee is formatted with
                                // Constants.cultureInfo.
                                Frame frm = new Frame
                                {
                                    CornerRadius = 5,
                                    HasShadow = false,
                                    AutomationId = string.Format(Constants.cultureInfo, "{0}|{1}|{2}|{3}", objBrand.product, objBrand.sptID, objBrand.fee, objBrand.name),
                                    WidthRequest = 95,
                                    HeightRequest= 95
                                };
                                // Dynamic resources let border and background follow later theme
                                // resource changes.
                                frm.SetDynamicResource(Frame.BorderColorProperty, "FrameBorderColor");
                                frm.SetDynamicResource(BackgroundColorProperty, "FrameBackgroundColor");
                                //Se añade el control de tap
                                var tapGestureRecognizer = new TapGestureRecognizer();
                                tapGestureRecognizer.Tapped += OnButtonBrands;
                                frm.GestureRecognizers.Add(tapGestureRecognizer);

                                // A logo is looked up in three steps: a bundled image found by the
                                // platform IImageChecker, then image bytes in
                                // UserConf.ProductsImages, then a text label.
                                var imageChecker = DependencyService.Get<IImageChecker>();
                                bool logoImageExists = imageChecker.DoesImageExist($"logo_{objBrand.product}_SERVICES.png");
                                if (logoImageExists)
                                {
                                    string strImg = "logo_" + objBrand.product + "_SERVICES.png";

                                    // For product code "PS_ECO01" a different logo file is shown,
                                    // although the existence check above used the product's own
                                    // file name.
                                    if (objBrand.product.ToString().Equals("PS_ECO01"))
                                    {
                                        strImg = "logo_OBTAREL_SERVICES.png";
                                    }

                                    var image = new Image
                                    {
                                        HorizontalOptions = LayoutOptions.Center,
                                        Source = strImg,
                                        Aspect = Aspect.AspectFit
                                    };
                                    frm.Content = image;
                                }
                                else
                                {
                                    bool swImgEx = false;
                                    // Matches the downloaded image by its exact file name;
                                    // "PS_ECO01" is switched to the substitute name below.
                                    var images = UserConf.ProductsImages.Where(z => z.name.Equals($"logo_{objBrand.product}_SERVICES.png")).FirstOrDefault();

                                    if (objBrand.product.ToString().Equals("PS_ECO01"))//Eco Gas
                                    {
                                        images = UserConf.ProductsImages.Where(z => z.name.Equals("logo_OBTAREL_SERVICES.png")).FirstOrDefault();
                                    }

                                    if (images != null)
                                    {
                                        if (images.Source != null)
                                        {
                                            var image = new Image
                                            {
                                                HorizontalOptions = LayoutOptions.Center,
                                                Source = ImageSource.FromStream(() => new MemoryStream(images.Source)),
                                                Aspect = Aspect.AspectFit
                                            };

                                            frm.Content = image;
                                        }
                                        else
                                        {
                                            swImgEx = true;
                                        }
                                    }
                                    else
                                    {
                                        swImgEx = true;
                                    }


                                    // Reached when no downloaded entry exists or its Source is
                                    // null; the tile then shows the brand name, or the substitute
                                    // name for "PS_ECO01".
                                    if (swImgEx)
                                    {
                                        string strBrand = objBrand.name;

                                        if (objBrand.product.ToString().Equals("PS_ECO01"))//Eco Gas
                                        {
                                            strBrand = "OBTAREL";
                                        }

                                        var brand = new Label()
                                        {
                                            HorizontalOptions = LayoutOptions.Center,
                                            VerticalOptions = LayoutOptions.Center,
                                            Text = strBrand,
                                            HorizontalTextAlignment = TextAlignment.Center,
                                            VerticalTextAlignment = TextAlignment.Center
                                        };

                                        frm.Content = brand;
                                    }
                                }

                                // The tile is placed before the position advances, so the current
                                // col and row are its cell.
                                gdCompanys.Children.Add(frm, col, row);

                                if (col.Equals(2))
                                {
                                    col = 0;
                                    row++;
                                }
                                else
                                {
                                    col++;
                                }
                            }
                        }

                        // The list view item value packs product|sptID|fee without the name, which
                        // goes to itemText.
                        if (listView.ItemsSource == null)
                        {
                            foreach (var item in brandsOrdered)
                            {
                                ListProducts.Add(new ListProducts
                                {
                                    itemValue = item.product.ToString() + "|" + item.sptID.ToString() + "|" + item.fee.ToString(Constants.cultureInfo),
                                    itemText = item.name
                                });
                            }
                        }

                        // Called without awaiting; its own catch shows a separate popup on
                        // failure.
                        GetRequiredVCProductCodes();
                    }
                    else
                    {
                        gdCompanys.IsVisible = false;
                        lblNoServicios.IsVisible = true;
                        slMore.IsVisible = false;
                    }
                }
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_BRAND_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }

        async void GetRequiredVCProductCodes()
        {
            try
            {
                // Stores the codes as serialized JSON text; OnButtonBrands tests it with a
                // substring check on the selected brand code.
                etyBPData.Text = JsonConvert.SerializeObject(apiService.GetRequiredVCProductCodes());
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_DV_PRODUCTS_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }

        /// <summary>
        /// Tap handler for every brand tile; sender must be the Frame whose AutomationId was packed
        /// in FillProductBrands.
        /// </summary>
        async void OnButtonBrands(object sender, EventArgs e)
        {
            try
            {
                bool swContinue = true;

                var frame = (Frame)sender;

                // Index 0 is the product code, 1 the sptID, 2 the fee and 3 the brand name,
                // matching the order they were packed in.
                string[] strValues = frame.AutomationId.Split('|');

                etyBrandCode.Text = strValues[0].ToString();
                etyBrandText.Text = strValues[3].ToString();
                etySptId.Text = strValues[1].ToString();
                etyFee.Text = strValues[2].ToString();
                // For "PS_ECO01" the flow goes on only if ObtarelItems returns true; otherwise the
                // hidden entries are cleared below.
                if (etyBrandCode.Text.ToString().Equals("PS_ECO01"))//Eco Gas
                {
                    swContinue = await ObtarelItems();
                }

                if (swContinue)
                {
                    // Clears the previous entry values and any pending sale in
                    // UserConf.newSaleServices, so nothing carries over from an earlier selection.
                    etyReference.Text = string.Empty;
                    etyDV.Text = string.Empty;
                    etyAmount.Text = string.Empty;

                    slTotals.IsVisible = false;
                    btnSend.IsVisible = false;
                    btnNext.IsVisible = true;
                    slJMASInfo.IsVisible = false;
                    slOriflameInfo.IsVisible = false;
                    slAccountOriflame.IsVisible = true;
                    etyAmount.IsEnabled = true;
                    UserConf.newSaleServices = null;

                    // Every selection resets the reference entry to a numeric keyboard.
                    etyReference.Keyboard = Keyboard.Numeric;

                    imgService.IsVisible = true;
                    lblService.IsVisible = false;

                    // Same three-step logo lookup as the tiles, but without the "PS_ECO01"
                    // substitute; with no image, the brand name label is shown instead.
                    var imageChecker = DependencyService.Get<IImageChecker>();
                    bool logoImageExists = imageChecker.DoesImageExist($"logo_{etyBrandCode.Text}_SERVICES.png");
                    if (logoImageExists)
                    {
                        imgService.Source = $"logo_{etyBrandCode.Text}_SERVICES.png";
                    }
                    else
                    {
                        bool swImgEx = false;
                        var images = UserConf.ProductsImages.Where(z => z.name.Equals($"logo_{etyBrandCode.Text}_SERVICES.png")).FirstOrDefault();
                        if (images != null)
                        {
                            if (images.Source != null)
                            {
                                imgService.Source = ImageSource.FromStream(() => new MemoryStream(images.Source));
                            }
                            else
                            {
                                swImgEx = true;
                            }
                        }
                        else
                        {
                            swImgEx = true;
                        }

                        if (swImgEx)
                        {
                            imgService.IsVisible = false;
                            lblService.IsVisible = true;
                            
                            lblService.Text = etyBrandText.Text;
                        }
                    }

                    gdReference.IsVisible = true;

                    // The amount field is hidden for one brand matched by its lowercased name, and
                    // for codes found as substrings of ServicesFixedProviderAmount's value.
                    if (etyBrandText.Text.ToLower().Equals("oriflame"))
                    {
                        gdAmount.IsVisible = false;
                    }
                    else if (UserConf.ServicesFixedProviderAmount.Applicative_Value.Contains(etyBrandCode.Text))
                    {
                        gdAmount.IsVisible = false;
                    }
                    else
                    {
                        gdAmount.IsVisible = true;
                    }

                    // The check-digit section shows when the brand code appears anywhere in the
                    // serialized text in etyBPData.
                    if (etyBPData.Text.Contains(etyBrandCode.Text))
                    {
                        slDV.IsVisible = true;
                    }
                    else
                    {
                        slDV.IsVisible = false;
                    }

                    // Swaps the selection panels for the sale panel and shows the back button and
                    // clear icon, the state OnAppearing checks.
                    slMoreServices.IsVisible = false;
                    slBrandSelect.IsVisible = false;
                    slVenta.IsVisible = true;
                    slMore.IsVisible = false;
                    btnAtras.IsVisible = true;
                    btnClear.Icon = "alertas_borrar.png";
                }
                else
                {
                    // A declined continuation empties the hidden entries so that no partial
                    // selection remains.
                    etyBrandCode.Text = string.Empty;
                    etyBrandText.Text = string.Empty;
                    etySptId.Text = string.Empty;
                    etyFee.Text = string.Empty;
                }
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_PRODUCTS_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }
    }
}
