// Stands in for Rg.Plugins.Popup's Animations, Extensions and Enums namespaces, which the app's files import.
namespace Rg.Plugins.Popup.Animations
{
    // What a popup's Animation is; nothing is drawn here, so nothing animates.
    public interface IPopupAnimation
    {
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    // Imported by the app's files, which call none of it.
    public static class NavigationExtensions
    {
    }
}

namespace Rg.Plugins.Popup.Enums
{
    // Imported by the app's SessionDialog, which uses none of it.
    public enum PopupAction
    {
    }
}
