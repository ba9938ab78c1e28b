// Stands in for Rg.Plugins.Popup's Animations, Extensions and Enums namespaces, which the app's files import.
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Animations
{
    // What a popup's Animation is; nothing is drawn here, so nothing animates.
    public interface IPopupAnimation
    {
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtensions
    {
        public static Task PushPopupAsync(this INavigation navigation, PopupPage page, bool animate = true)
        {
            return PopupNavigation.Instance.PushAsync(page, animate);
        }

        public static Task PopPopupAsync(this INavigation navigation, bool animate = true)
        {
            return PopupNavigation.Instance.PopAsync(animate);
        }
    }
}

namespace Rg.Plugins.Popup.Enums
{
    // Imported by the app's SessionDialog, which uses none of it.
    public enum PopupAction
    {
        Push,
        Pop
    }
}
