using Melretix.Views.ContentViews;
using Xamarin.Forms;

namespace Melretix.Views
{
    /// <summary>
    /// The signed-in shell: the side menu (MenuPage) over the navigation that starts on MainPage.
    /// </summary>
    public class MasterPage : MasterDetailPage
    {
        public MasterPage()
        {
            Master = new MenuPage();
            Detail = App.Navigator = new NavigationPage(new MainPage());
            App.Master = this;
        }
    }
}
