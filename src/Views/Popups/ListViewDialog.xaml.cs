/*
 * Shows a popup list built from a JSON payload, or from a fixed menu, according to the strPage
 * key, and returns the row the user picks, or null on cancel, through the shared
 * Constants.TCSJSONLISTVIEW. Constants.RESPONSE is reset to false when the dialog is built and set
 * to true by the first tap or cancel, so each dialog delivers one result. Rows go to one of two
 * lists, and the constructor then shows only one list view. Closing the dialog in any way clears
 * Constants.OPEN_PAGE.
 */
using Melretix.Animations;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Animations;
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Services;

namespace Melretix.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListViewDialog : Rg.Plugins.Popup.Pages.PopupPage
    {
        private ApiService apiService;

        /// <summary>
        /// Holds rows for every branch except OriflameItems, and its count decides which list view
        /// is shown.
        /// </summary>
        private List<ListProducts> ListProducts = new List<ListProducts>();

        /// <summary>
        /// Only the OriflameItems branch fills this list.
        /// </summary>
        private List<ListAccountsOriflame> ListAccountsOriflames = new List<ListAccountsOriflame>();

        /// <summary>
        /// strSource is the payload, strPage selects the parsing branch, and strCode filters
        /// entries for TAEPage and RedesPeajePage. An unmatched strPage leaves both lists empty, so
        /// the empty Oriflame view is shown.
        /// </summary>
        public ListViewDialog(string strSource, string strPage, string strCode, bool swShowFind = false)
        {
            InitializeComponent();

            apiService = new ApiService();

            // Reset so that a tap or cancel on this new dialog is accepted even after an earlier
            // dialog set it.
            Constants.RESPONSE = false;

            if(swShowFind)
            {
                fSearch.IsVisible = true;
            }

            if (strPage.Equals("TAEPage"))
            {
                // The anonymous template only tells Json.NET the array shape. Values stay strings
                // here and are parsed with Constants.cultureInfo below.
                var retResult = JsonConvert.DeserializeAnonymousType(
                   strSource,
                   new[] { new { product = "", value = "", code = "" } }
                );

                // Keeps only entries whose code equals strCode exactly, which is a case-sensitive
                // match.
                var ListData = retResult.ToList().Where(p => p.code == strCode);

                foreach (var item in ListData)
                {
                    // The product becomes the value and the amount becomes the text, formatted as
                    // currency in Constants.cultureInfo.
                    ListProducts.Add(new Models.ListProducts
                    {
                        itemValue = item.product.ToString(),
                       itemText = Convert.ToDouble(item.value, Constants.cultureInfo).ToString("c", Constants.cultureInfo)
                    });
                }
            }
            else if (strPage.Equals("ServicesPage"))
            {
                var Listservice = JsonConvert.DeserializeAnonymousType(
                    strSource,
                    new[] { new { product = "", sptID = "", fee = 0.0, name = "" } }
                    ).ToList();

                foreach (var item in Listservice)
                {
                    // Packs product, sptID and fee into one "|"-separated value. For example, "A",
                    // "7" and 12.5 give "A|7|12.5" when that culture uses a period as the decimal
                    // separator.
                    ListProducts.Add(new Models.ListProducts
                    {
                        itemValue = item.product.ToString() + "|" + item.sptID.ToString() + "|" + item.fee.ToString(Constants.cultureInfo),
                        itemText = item.name
                    });
                }
            }
            else if(strPage.Equals("OriflameItems"))
            {
                var retResult = JsonConvert.DeserializeAnonymousType(
                    strSource,
                    new[] { new { pedido = "", monto = "", fecha = "" } }
                    ).ToList();

                foreach (var item in retResult)
                {
                    ListAccountsOriflames.Add(new Models.ListAccountsOriflame
                    {
                        itemValue = item.pedido.ToString() + "|" + item.monto.ToString() + "|" + item.fecha.ToString(),
                        itemAmount = Convert.ToDouble(item.monto, Constants.cultureInfo).ToString("c", Constants.cultureInfo),
                        itemAccount = "Pedido: " + item.pedido,
                        itemDate = "Fecha: " + Convert.ToDateTime(item.fecha).ToString("dd/MM/yyyy"),
                    });
                }
            }
            else if(strPage.Equals("RedesPeajePage"))
            {
                var retResult = JsonConvert.DeserializeAnonymousType(
                   strSource,
                   new[] { new { product = "", value = "", fee = 0.0, code = "" } }
               );

                var ListData = retResult.ToList().Where(p => p.code == strCode);

                foreach (var item in ListData)
                {
                    // The value carries the product and the fee as "product|fee". The text is the
                    // amount as currency.
                    ListProducts.Add(new Models.ListProducts
                    {
                        itemValue = item.product.ToString() + "|" + item.fee.ToString(Constants.cultureInfo),
                        itemText = Convert.ToDouble(item.value, Constants.cultureInfo).ToString("c", Constants.cultureInfo),
                    });
                }
            }
            else if(strPage.Equals("TransactionsPage"))
            {
                // A fixed menu whose values are numeric codes ("1", "2", "14", "5") shown under
                // labels from Dictionary.
                ListProducts.Add(new Models.ListProducts
                {
                    itemText = Dictionary.LABEL_TAE_VALUE,
                    itemValue = "1"
                });
                ListProducts.Add(new Models.ListProducts
                {
                    itemText = Dictionary.LABEL_SERVICES_VALUE,
                    itemValue = "2"
                });
                ListProducts.Add(new Models.ListProducts
                {
                    itemText = Dictionary.LABEL_ZUGGY_VALUE,
                    itemValue = "14"
                });
                ListProducts.Add(new Models.ListProducts
                {
                    itemText = Dictionary.LABEL_REDES_PEAJE_VALUE,
                    itemValue = "5"
                });
            }
            else if (strPage.Equals("GetTicketPage"))
            {
                ListProducts.Add(new Models.ListProducts
                {
                    itemText = Dictionary.LABEL_TAE_VALUE,
                    itemValue = "1"
                });
                ListProducts.Add(new Models.ListProducts
                {
                    itemText = Dictionary.LABEL_SERVICES_VALUE,
                    itemValue = "2"
                });
            }
            else if (strPage.Equals("PrintPage"))
            {
                // A JSON array of strings, where each string serves as both the value and the text
                // of its row.
                List<string> itemList = JsonConvert.DeserializeObject<List<string>>(strSource).ToList();

                foreach (var item in itemList)
                {
                    ListProducts.Add(new Models.ListProducts
                    {
                        itemValue = item.ToString(),
                        itemText = item.ToString()
                    });
                }
            }

            // The Oriflame view is used whenever ListProducts is empty, even when
            // ListAccountsOriflames is empty too.
            if(ListProducts.Count > 0)
            {
                fList.IsVisible = true;
                fListOriflame.IsVisible = false;

                fList.ItemsSource = ListProducts;

                // The handler is attached once, in the constructor. The RESPONSE check lets only
                // the first tap complete the result. The popup is removed before SetResult, so the
                // awaiting caller resumes after the dialog has closed.
                fList.ItemTapped += async (s, e) =>
                {
                    if (e.Item == null) return;

                    if (!Constants.RESPONSE)
                    {
                        Constants.RESPONSE = true;

                        var items = e.Item as ListProducts;
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
                        Constants.TCSJSONLISTVIEW.SetResult(items);
                    }
                };
            } else
            {
                fListOriflame.IsVisible = true;
                fList.IsVisible = false;

                // Sorts by the display string "Pedido: " + pedido with the default string
                // comparer. As a result, "Pedido: 10" sorts before "Pedido: 9".
                fListOriflame.ItemsSource = ListAccountsOriflames.OrderBy(x => x.itemAccount);

                fListOriflame.ItemTapped += async (s, e) =>
                {
                    if (e.Item == null) return;

                    if (!Constants.RESPONSE)
                    {
                        Constants.RESPONSE = true;

                        var items = e.Item as ListAccountsOriflame;
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
                        Constants.TCSJSONLISTVIEW.SetResult(items);
                    }
                };
            }            
        }

        /// <summary>
        /// The labels are set on each appearance, not in the constructor.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();            
            
            await InitialiceLabels();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Runs on every close, whether by tap, cancel or any other dismissal.
            Constants.OPEN_PAGE = false;
        }

        /// <summary>
        /// Contains no await, so it completes synchronously despite the async signature.
        /// </summary>
        private async Task InitialiceLabels()
        {
            fTitle.Text = Dictionary.LABEL_SELECT_VALUE;
            fSearchText.Placeholder = Dictionary.LABEL_SEARCH_LISTVIEW_VALUE;
            fCancel.Text = Dictionary.LABEL_BUTTON_CANCEL_VALUE;
        }

        private void fCancel_Clicked(object sender, EventArgs e)
        {
            if (!Constants.RESPONSE)
            {
                Constants.RESPONSE = true;
                // Here PopAsync is not awaited, so SetResult can run before the popup has finished
                // closing, unlike in the tap handlers.
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
                // null tells the caller that nothing was chosen.
                Constants.TCSJSONLISTVIEW.SetResult(null);
            }
        }

        private void fSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Both sides are lower-cased for a case-insensitive substring match. An empty search
            // matches every row, because Contains("") is true.
            string search = fSearchText.Text.ToLower();

            // Each change filters the full ListProducts again, so earlier filters do not stack.
            // Only fList is filtered, never the Oriflame list.
            fList.ItemsSource = ListProducts.Where(x => x.itemText.ToLower().Contains(search));
        }
    }
}
