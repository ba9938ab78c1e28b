/*
 * Builds the service-payment page's whole view tree in code and hooks each control's events to the
 * page's handlers. The page has a header, three panels that share the middle row of the main grid,
 * a footer, and a busy overlay. The three panels are brand selection, a searchable service list,
 * and the sale form. Only brand selection starts visible, so whichever panel's visibility is
 * turned on decides what the middle row shows.
 */
using Xamarin.Forms;
using Melretix.Renderers;
using Melretix.Models;
using Melretix.Services;
using Telerik.XamarinForms.DataGrid;
using Plugin.DeviceInfo;
using Plugin.Media;
using Plugin.Media.Abstractions;
using ZXing.Mobile;
using Newtonsoft.Json;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesPage : ContentPage
    {
        private ToolbarItem btnClear;
        private Label lblServices;
        private Button btnAtras;
        private StackLayout slBrandSelect;
        private StackLayout lblNoServicios;
        private Label lblServicesNo;
        private Grid gdCompanys;
        private StackLayout slMoreServices;
        private Label lblMoreServices;
        private BackgroundEntryEffect etSearch;
        private ListView listView;
        private ScrollView slVenta;
        private Label lblService;
        private Image imgService;
        private Button btnMore;
        private Entry etyBrandText;
        private Entry etySptId;
        private Entry etyFee;
        private Entry etyBrandCode;
        private Entry etyBPData;
        private Grid gdReference;
        private BackgroundEntryEffect etyReference;
        private Grid gdAmount;
        private BackgroundEntryEffect etyAmount;
        private Image imgAmount;
        private StackLayout slDV;
        private BackgroundEntryEffect etyDV;
        private StackLayout slJMASInfo;
        private Label lblName;
        private Label lblAddress;
        private Label lblAmountJMAS;
        private StackLayout slOriflameInfo;
        private StackLayout slAccountOriflame;
        private BackgroundEntryEffect etyOriflameAccount;
        private StackLayout slDataOriflame;
        private Label lblAccountOriflameHeader;
        private Label lblAccountOriflame;
        private Label lblDateOriflameHeader;
        private Label lblDateOriflame;
        private Label lblAmountOriflameHeader;
        private Label lblAmountOriflame;
        private Label lblOriflameChangeAccount;
        private StackLayout slTotals;
        private Label lblComision;
        private Label lblTotal;
        private Button btnNext;
        private Button btnSend;
        private Label lblSaldo;
        private StackLayout slMore;
        private Label lblMoreServicesPri;
        private ContentView bgLayer;
        private StackLayout frameLayer;

        /// <summary>
        /// Returns null when there is no current Application, the key is missing, or the resource
        /// is not a Style. The control then keeps its default look instead of throwing.
        /// </summary>
        private static Style StaticStyle(string key)
        {
            object value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as Style;
            return null;
        }

        /// <summary>
        /// Every field above stays null until this runs, so it must come before any handler touches
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            Title = "MelreTix";
            this.SetDynamicResource(VisualElement.BackgroundColorProperty, "MainContentBackgroundColor");

            btnClear = new ToolbarItem
            {
                Text = "",
                Icon = "",
                Priority = 0,
                Order = ToolbarItemOrder.Primary
            };
            btnClear.Clicked += btnClear_Clicked;
            ToolbarItems.Add(btnClear);

            var rootGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var mainGrid = new Grid
            {
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = 50 },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            // Header
            var headerLayout = new StackLayout();
            Grid.SetRow(headerLayout, 0);
            headerLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "MainBackgroundColor");

            var headerGrid = new Grid
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };

            lblServices = new Label
            {
                Text = "Pago de Servicios",
                Style = StaticStyle("TitleMainLabel"),
                Margin = new Thickness(20, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(lblServices, 0);
            headerGrid.Children.Add(lblServices);

            btnAtras = new Button
            {
                Text = "Regresar",
                HeightRequest = 30,
                Style = StaticStyle("ButtonTransparentStyle"),
                Image = "alertas_regresar.png",
                ContentLayout = new Button.ButtonContentLayout(Button.ButtonContentLayout.ImagePosition.Left, 0),
                IsVisible = false,
                Margin = new Thickness(0, 0, 20, 0)
            };
            Grid.SetColumn(btnAtras, 1);
            btnAtras.Clicked += btnAtras_Clicked;
            headerGrid.Children.Add(btnAtras);

            headerLayout.Children.Add(headerGrid);
            mainGrid.Children.Add(headerLayout);

            // Brand selection
            slBrandSelect = new StackLayout();
            Grid.SetRow(slBrandSelect, 1);
            slBrandSelect.SetDynamicResource(VisualElement.BackgroundColorProperty, "MainBackgroundColor");

            lblNoServicios = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = false,
                Margin = new Thickness(20, 0, 20, 0)
            };
            lblServicesNo = new Label
            {
                Text = "Para mayor información consulta a tu distribuidor.",
                TextColor = Color.White
            };
            lblNoServicios.Children.Add(lblServicesNo);
            slBrandSelect.Children.Add(lblNoServicios);

            gdCompanys = new Grid
            {
                RowSpacing = 5,
                Padding = new Thickness(10),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            slBrandSelect.Children.Add(gdCompanys);
            mainGrid.Children.Add(slBrandSelect);

            // More services
            slMoreServices = new StackLayout
            {
                IsVisible = false,
                Margin = new Thickness(0)
            };
            Grid.SetRow(slMoreServices, 1);

            var moreServicesGrid = new Grid
            {
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = 50 },
                    new RowDefinition { Height = 60 },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            var moreServicesHeader = new StackLayout();
            Grid.SetRow(moreServicesHeader, 0);
            moreServicesHeader.SetDynamicResource(VisualElement.BackgroundColorProperty, "LabelTextColor");

            var moreServicesHeaderContent = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(20, 10, 20, 10)
            };
            lblMoreServices = new Label
            {
                Text = "+ Más Servicios",
                Style = StaticStyle("MenuLabel"),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            moreServicesHeaderContent.Children.Add(lblMoreServices);
            moreServicesHeader.Children.Add(moreServicesHeaderContent);
            moreServicesGrid.Children.Add(moreServicesHeader);

            var searchLayout = new StackLayout();
            Grid.SetRow(searchLayout, 1);
            searchLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "BoxViewBackgroundColor");

            var searchGrid = new Grid
            {
                Margin = new Thickness(20, 10, 20, 10),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };

            etSearch = new BackgroundEntryEffect
            {
                Placeholder = "Busca Servicio",
                VerticalOptions = LayoutOptions.Center,
                Style = StaticStyle("EntrySearch")
            };
            Grid.SetColumn(etSearch, 0);
            etSearch.TextChanged += etSearch_TextChanged;
            searchGrid.Children.Add(etSearch);

            var searchIcon = new Image
            {
                Source = "icono_buscar.png",
                Aspect = Aspect.AspectFit,
                HeightRequest = 20
            };
            Grid.SetColumn(searchIcon, 1);
            searchGrid.Children.Add(searchIcon);

            searchLayout.Children.Add(searchGrid);
            moreServicesGrid.Children.Add(searchLayout);

            var listLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(listLayout, 2);

            listView = new ListView
            {
                VerticalOptions = LayoutOptions.Center
            };
            listView.ItemTapped += listView_ItemTapped;
            var itemTemplateLoader = new ServiceItemTemplateLoader { root = this };
            listView.ItemTemplate = new DataTemplate(itemTemplateLoader.LoadDataTemplate);
            listLayout.Children.Add(listView);
            moreServicesGrid.Children.Add(listLayout);

            slMoreServices.Children.Add(moreServicesGrid);
            mainGrid.Children.Add(slMoreServices);

            // Sale
            slVenta = new ScrollView
            {
                IsVisible = false
            };
            Grid.SetRow(slVenta, 1);

            var saleGrid = new Grid
            {
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = 80 },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            var serviceHeaderGrid = new Grid
            {
                ColumnSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            Grid.SetRow(serviceHeaderGrid, 0);
            serviceHeaderGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "BoxViewBackgroundColor");

            lblService = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Style = StaticStyle("TitleLabel"),
                FontSize = 19,
                Margin = new Thickness(20, 10, 0, 10)
            };
            Grid.SetColumn(lblService, 0);
            serviceHeaderGrid.Children.Add(lblService);

            imgService = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                Scale = 2,
                Margin = new Thickness(40, 15, 0, 15),
                IsVisible = false
            };
            Grid.SetColumn(imgService, 0);
            serviceHeaderGrid.Children.Add(imgService);

            var referenceImage = new Image
            {
                Source = "alertas_referencia.png",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(5, 0, 0, 0),
                HeightRequest = 30
            };
            Grid.SetColumn(referenceImage, 1);
            var referenceTap = new TapGestureRecognizer();
            referenceTap.Tapped += imgReference_Tapped;
            referenceImage.GestureRecognizers.Add(referenceTap);
            serviceHeaderGrid.Children.Add(referenceImage);

            btnMore = new Button
            {
                Text = "+ Más Servicios",
                Style = StaticStyle("ButtonMoreServices"),
                Padding = new Thickness(5),
                Margin = new Thickness(20, 20, 5, 20)
            };
            Grid.SetColumn(btnMore, 2);
            btnMore.Clicked += slMore_Clicked;
            serviceHeaderGrid.Children.Add(btnMore);

            etyBrandText = new Entry { IsVisible = false };
            serviceHeaderGrid.Children.Add(etyBrandText);
            etySptId = new Entry { IsVisible = false };
            serviceHeaderGrid.Children.Add(etySptId);
            etyFee = new Entry { IsVisible = false };
            serviceHeaderGrid.Children.Add(etyFee);
            etyBrandCode = new Entry { IsVisible = false };
            serviceHeaderGrid.Children.Add(etyBrandCode);
            etyBPData = new Entry { IsVisible = false };
            serviceHeaderGrid.Children.Add(etyBPData);

            saleGrid.Children.Add(serviceHeaderGrid);

            var formGrid = new Grid
            {
                RowSpacing = 10,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            Grid.SetRow(formGrid, 1);

            // Reference
            gdReference = new Grid
            {
                Margin = new Thickness(30, 10, 30, 0),
                IsVisible = false,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            Grid.SetRow(gdReference, 0);

            etyReference = new BackgroundEntryEffect
            {
                Placeholder = "Escribe la Referencia",
                MaxLength = 40,
                Keyboard = Keyboard.Numeric
            };
            Grid.SetColumn(etyReference, 0);
            etyReference.Completed += etyReference_Completed;
            etyReference.TextChanged += etyReference_TextChanged;
            gdReference.Children.Add(etyReference);

            var barcodeImage = new Image
            {
                Source = "alertas_barcode.png",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Aspect = Aspect.AspectFill,
                HeightRequest = 30
            };
            Grid.SetColumn(barcodeImage, 1);
            var barcodeTap = new TapGestureRecognizer();
            barcodeTap.Tapped += imgBarcode_Tapped;
            barcodeImage.GestureRecognizers.Add(barcodeTap);
            gdReference.Children.Add(barcodeImage);

            formGrid.Children.Add(gdReference);

            // Amount
            gdAmount = new Grid
            {
                Margin = new Thickness(30, 0, 30, 0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            Grid.SetRow(gdAmount, 1);

            etyAmount = new BackgroundEntryEffect
            {
                Placeholder = "Ingrese el Monto",
                Keyboard = Keyboard.Numeric
            };
            Grid.SetColumn(etyAmount, 0);
            etyAmount.Completed += etyAmount_Completed;
            etyAmount.TextChanged += etyAmount_TextChanged;
            etyAmount.Unfocused += etyAmount_Unfocused;
            gdAmount.Children.Add(etyAmount);

            imgAmount = new Image
            {
                Source = "icono_blanco.png",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Aspect = Aspect.AspectFit,
                HeightRequest = 30
            };
            Grid.SetColumn(imgAmount, 1);
            gdAmount.Children.Add(imgAmount);

            formGrid.Children.Add(gdAmount);

            // Check digit
            slDV = new StackLayout
            {
                IsVisible = false,
                Margin = new Thickness(30, 0, 30, 0)
            };
            Grid.SetRow(slDV, 2);

            var dvGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };

            etyDV = new BackgroundEntryEffect
            {
                MaxLength = 1,
                Placeholder = "Ingrese el DV",
                Keyboard = Keyboard.Numeric
            };
            Grid.SetColumn(etyDV, 0);
            etyDV.TextChanged += etyDV_TextChanged;
            etyDV.Completed += etyDV_Completed;
            dvGrid.Children.Add(etyDV);

            var dvImage = new Image
            {
                Source = "icono_blanco.png",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Aspect = Aspect.AspectFit,
                HeightRequest = 30
            };
            Grid.SetColumn(dvImage, 1);
            dvGrid.Children.Add(dvImage);

            slDV.Children.Add(dvGrid);
            formGrid.Children.Add(slDV);

            // Account holder information
            slJMASInfo = new StackLayout
            {
                IsVisible = false,
                Margin = new Thickness(20, 0, 20, 0)
            };
            Grid.SetRow(slJMASInfo, 3);

            var infoGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            slJMASInfo.Children.Add(infoGrid);

            lblName = new Label
            {
                FontSize = 16
            };
            Grid.SetRow(lblName, 0);
            lblName.SetDynamicResource(VisualElement.StyleProperty, "TitleLabel");
            slJMASInfo.Children.Add(lblName);

            lblAddress = new Label
            {
                FontSize = 14
            };
            Grid.SetRow(lblAddress, 1);
            slJMASInfo.Children.Add(lblAddress);

            lblAmountJMAS = new Label
            {
                FontSize = 14
            };
            Grid.SetRow(lblAmountJMAS, 2);
            lblAmountJMAS.SetDynamicResource(VisualElement.StyleProperty, "TitleLabel");
            lblAmountJMAS.HorizontalOptions = LayoutOptions.End;
            slJMASInfo.Children.Add(lblAmountJMAS);

            formGrid.Children.Add(slJMASInfo);

            // Order information
            slOriflameInfo = new StackLayout
            {
                IsVisible = false,
                Margin = new Thickness(30, -10, 30, 0)
            };
            Grid.SetRow(slOriflameInfo, 3);

            var orderGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            slAccountOriflame = new StackLayout();
            Grid.SetRow(slAccountOriflame, 0);
            var accountTap = new TapGestureRecognizer();
            accountTap.Tapped += etyOriflameAccount_Tapped;
            slAccountOriflame.GestureRecognizers.Add(accountTap);

            etyOriflameAccount = new BackgroundEntryEffect
            {
                Placeholder = "Seleccione un pedido",
                IsEnabled = false
            };
            slAccountOriflame.Children.Add(etyOriflameAccount);
            orderGrid.Children.Add(slAccountOriflame);

            slDataOriflame = new StackLayout
            {
                IsVisible = false
            };
            Grid.SetRow(slDataOriflame, 1);

            var orderDataGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            slDataOriflame.Children.Add(orderDataGrid);

            lblAccountOriflameHeader = new Label
            {
                Text = "Pedido"
            };
            Grid.SetRow(lblAccountOriflameHeader, 0);
            lblAccountOriflameHeader.SetDynamicResource(VisualElement.StyleProperty, "TitleLabel");
            slDataOriflame.Children.Add(lblAccountOriflameHeader);

            lblAccountOriflame = new Label();
            Grid.SetRow(lblAccountOriflame, 1);
            slDataOriflame.Children.Add(lblAccountOriflame);

            lblDateOriflameHeader = new Label
            {
                Text = "Fecha"
            };
            Grid.SetRow(lblDateOriflameHeader, 2);
            lblDateOriflameHeader.SetDynamicResource(VisualElement.StyleProperty, "TitleLabel");
            slDataOriflame.Children.Add(lblDateOriflameHeader);

            lblDateOriflame = new Label();
            Grid.SetRow(lblDateOriflame, 3);
            slDataOriflame.Children.Add(lblDateOriflame);

            lblAmountOriflameHeader = new Label
            {
                Text = "Importe"
            };
            Grid.SetRow(lblAmountOriflameHeader, 4);
            lblAmountOriflameHeader.SetDynamicResource(VisualElement.StyleProperty, "TitleLabel");
            slDataOriflame.Children.Add(lblAmountOriflameHeader);

            lblAmountOriflame = new Label();
            Grid.SetRow(lblAmountOriflame, 5);
            slDataOriflame.Children.Add(lblAmountOriflame);

            var changeAccountLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(20)
            };
            Grid.SetRow(changeAccountLayout, 6);
            var changeAccountTap = new TapGestureRecognizer();
            changeAccountTap.Tapped += etyOriflameAccount_Tapped;
            changeAccountLayout.GestureRecognizers.Add(changeAccountTap);

            var changeAccountGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };

            lblOriflameChangeAccount = new Label
            {
                Text = "Cambiar Pedido",
                FontSize = 16
            };
            Grid.SetColumn(lblOriflameChangeAccount, 0);
            changeAccountGrid.Children.Add(lblOriflameChangeAccount);

            var refreshImage = new Image
            {
                Source = "icono_actualizar",
                Aspect = Aspect.AspectFit,
                HeightRequest = 20
            };
            Grid.SetColumn(refreshImage, 1);
            changeAccountGrid.Children.Add(refreshImage);

            changeAccountLayout.Children.Add(changeAccountGrid);
            slDataOriflame.Children.Add(changeAccountLayout);
            orderGrid.Children.Add(slDataOriflame);
            slOriflameInfo.Children.Add(orderGrid);
            formGrid.Children.Add(slOriflameInfo);

            // Totals
            slTotals = new StackLayout
            {
                IsVisible = false,
                Margin = new Thickness(20, 0, 20, 0)
            };
            Grid.SetRow(slTotals, 4);

            var separator = new BoxView
            {
                BackgroundColor = Color.Black,
                HeightRequest = 1
            };
            slTotals.Children.Add(separator);

            var totalsGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            lblComision = new Label
            {
                Text = "Comisión: $0.00",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                FontSize = 18
            };
            Grid.SetColumn(lblComision, 0);
            totalsGrid.Children.Add(lblComision);

            lblTotal = new Label
            {
                Text = "Total: $0.00"
            };
            Grid.SetColumn(lblTotal, 1);
            lblTotal.SetDynamicResource(VisualElement.StyleProperty, "TitleLabel");
            lblTotal.VerticalOptions = LayoutOptions.Center;
            lblTotal.HorizontalOptions = LayoutOptions.End;
            lblTotal.FontSize = 18;
            totalsGrid.Children.Add(lblTotal);

            slTotals.Children.Add(totalsGrid);
            formGrid.Children.Add(slTotals);

            btnNext = new Button
            {
                Margin = new Thickness(50, 0, 50, 0),
                Text = "Siguiente",
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(btnNext, 5);
            btnNext.Clicked += btnNext_Clicked;
            formGrid.Children.Add(btnNext);

            btnSend = new Button
            {
                Margin = new Thickness(50, 0, 50, 0),
                IsVisible = false,
                Text = "Enviar",
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(btnSend, 5);
            btnSend.Clicked += btnSend_Clicked;
            formGrid.Children.Add(btnSend);

            lblSaldo = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 14,
                Text = "",
                IsVisible = false
            };
            Grid.SetRow(lblSaldo, 6);
            formGrid.Children.Add(lblSaldo);

            saleGrid.Children.Add(formGrid);
            slVenta.Content = saleGrid;
            mainGrid.Children.Add(slVenta);

            // Footer
            slMore = new StackLayout();
            Grid.SetRow(slMore, 2);
            slMore.SetDynamicResource(VisualElement.BackgroundColorProperty, "LabelTextColor");
            slMore.HeightRequest = 50;

            var moreLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var moreTap = new TapGestureRecognizer();
            moreTap.Tapped += slMore_Clicked;
            moreLayout.GestureRecognizers.Add(moreTap);

            lblMoreServicesPri = new Label
            {
                Text = "+ Más Servicios",
                Style = StaticStyle("MenuLabel"),
                Margin = new Thickness(20, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            moreLayout.Children.Add(lblMoreServicesPri);
            slMore.Children.Add(moreLayout);
            mainGrid.Children.Add(slMore);

            rootGrid.Children.Add(mainGrid);

            // Busy overlay
            bgLayer = new ContentView();
            bgLayer.SetDynamicResource(VisualElement.BackgroundColorProperty, "BusyIndicatorBackgroundColor");
            bgLayer.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            rootGrid.Children.Add(bgLayer);

            frameLayer = new StackLayout
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            frameLayer.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            frameLayer.Children.Add(new ProgressPage());
            rootGrid.Children.Add(frameLayer);

            Content = rootGrid;
        }
    }
}
