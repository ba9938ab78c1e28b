/*
 * Shows the products from a JSON array whose name contains "obtarel" as tappable tiles in a grid,
 * and passes the chosen tile's reply string back through the shared Constants.TCSSTRING. The
 * constructor adds one star-sized row for each product. Each tile shows a bundled logo, or a logo
 * stored as bytes in UserConf.ProductsImages, or else the product name. Tapping a tile or the
 * cancel button pops the popup and calls SetResult, with the tile's AutomationId or with an empty
 * string. Constants.RESPONSE, reset here, lets only the first of those actions set the result.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Melretix.AppCode;
using Melretix.Interfaces;
using Melretix.Models;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ObtarelItemsDialog : PopupPage
    {
        public ObtarelItemsDialog(string strListProducts)
        {
            InitializeComponent();
            // Reset so that the first tap or cancel on this popup is accepted; both handlers set
            // it back to true.
            Constants.RESPONSE = false;
            int row = 0;
            imgTitle.Source = "logo_OBTAREL_SERVICES.png";

            // The template only tells DeserializeAnonymousType the element shape (an array of
            // objects with product, sptID, fee and name); its empty values are never used.
            var template = new[] { new { product = "", sptID = "", fee = 0d, name = "" } };
            // Keeps only products whose name contains "obtarel" in any letter case, ordered by
            // name.
            var brands = JsonConvert.DeserializeAnonymousType(strListProducts, template)
                .Where(z => z.name.ToLower().Contains("obtarel"))
                .ToList()
                .OrderBy(s => s.name);

            // The row counter gives each product its own row, so three products land in rows 0, 1
            // and 2, each with an equal star share of the grid height.
            foreach (var brand in brands)
            {
                gdCompanys.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1d, GridUnitType.Star) });

                // AutomationId carries the reply as product|sptID|fee|name. For example, "A", "7",
                // 1.5 and "Obtarel Gas" give "A|7|1.5|Obtarel Gas". The fee is formatted with the
                // current culture.
                Frame frame = new Frame
                {
                    CornerRadius = 5f,
                    HasShadow = false,
                    AutomationId = string.Format(Constants.cultureInfo, "{0}|{1}|{2}|{3}", brand.product.ToString(), brand.sptID, brand.fee, brand.name),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // Dynamic resources let the border and background follow the current resource
                // dictionary instead of fixed colors.
                frame.SetDynamicResource(Frame.BorderColorProperty, "FrameBorderColor");
                frame.SetDynamicResource(VisualElement.BackgroundColorProperty, "FrameBackgroundColor");

                TapGestureRecognizer tap = new TapGestureRecognizer();
                tap.Tapped += OnButtonBrands;
                frame.GestureRecognizers.Add(tap);

                // Checks for a bundled image named from the product code, so product "A" looks for
                // "logo_A_SERVICES_LIST.png".
                IImageChecker imageChecker = DependencyService.Get<IImageChecker>();
                bool imageExists = imageChecker.DoesImageExist("logo_" + brand.product.ToString() + "_SERVICES_LIST.png");
                if (imageExists)
                {
                    Image image = new Image
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        Source = "logo_" + brand.product.ToString() + "_SERVICES_LIST.png",
                        Aspect = Aspect.AspectFit
                    };
                    frame.Content = image;
                }
                else
                {
                    bool showName = false;
                    // Falls back to image bytes kept in UserConf.ProductsImages under the same
                    // file name.
                    ProductsImages productImage = UserConf.ProductsImages
                        .Where(z => z.name.Equals("logo_" + brand.product.ToString() + "_SERVICES_LIST.png"))
                        .FirstOrDefault();
                    if (productImage != null)
                    {
                        if (productImage.Source != null)
                        {
                            // One stream is created, and the factory returns that same instance
                            // whenever the image source asks for it.
                            MemoryStream ms = new MemoryStream(productImage.Source);
                            Image image = new Image
                            {
                                HorizontalOptions = LayoutOptions.Center,
                                Source = ImageSource.FromStream(() => ms),
                                Aspect = Aspect.AspectFit
                            };
                            frame.Content = image;
                        }
                        else
                        {
                            showName = true;
                        }
                    }
                    else
                    {
                        showName = true;
                    }

                    // The name label is used when no stored entry matches the file name or when
                    // the matching entry has null bytes.
                    if (showName)
                    {
                        Label label = new Label
                        {
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Center,
                            Text = brand.name,
                            HorizontalTextAlignment = TextAlignment.Center,
                            VerticalTextAlignment = TextAlignment.Center
                        };
                        frame.Content = label;
                    }
                }

                Grid.SetRow(frame, row);
                gdCompanys.Children.Add(frame);
                row++;
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await InitialiceLabels();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Cleared whenever the popup disappears, whether by a tile tap, cancel or any other
            // way.
            Constants.OPEN_PAGE = false;
        }

        private async Task InitialiceLabels()
        {
            fTitle.Text = Dictionary.LABEL_SELECT_VALUE;
            fSuccess.Text = Dictionary.LABEL_BUTTON_CANCEL_VALUE;
        }

        private async void OnButtonBrands(object sender, EventArgs e)
        {
            // Guard so that a second tap or cancel arriving before the popup has closed does not
            // call SetResult a second time.
            if (!Constants.RESPONSE)
            {
                Constants.RESPONSE = true;
                Frame frame = (Frame)sender;
                // The pop is started without awaiting it, and the result is set right after. The
                // caller waiting on TCSSTRING then resumes with the tile's product|sptID|fee|name
                // string.
                PopupNavigation.Instance.PopAsync(true);
                Constants.TCSSTRING.SetResult(frame.AutomationId.ToString());
            }
        }

        private void fSuccess_Clicked(object sender, EventArgs e)
        {
            if (!Constants.RESPONSE)
            {
                Constants.RESPONSE = true;
                PopupNavigation.Instance.PopAsync(true);
                // An empty string tells the waiting caller that no product was chosen.
                Constants.TCSSTRING.SetResult(string.Empty);
            }
        }
    }
}
