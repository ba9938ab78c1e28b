// Stands in for Rg.Plugins.Popup's PopupPage: a page shown above the app's pages by PopupNavigation.
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(IPopupAnimation), typeof(PopupPage));

        /// <summary>
        /// Nothing here reads this value, so a background tap never closes the popup; the library
        /// pops it on such a tap when true.
        /// </summary>
        public bool CloseWhenBackgroundIsClicked
        {
            get { return (bool)GetValue(CloseWhenBackgroundIsClickedProperty); }
            set { SetValue(CloseWhenBackgroundIsClickedProperty, value); }
        }

        public IPopupAnimation Animation
        {
            get { return (IPopupAnimation)GetValue(AnimationProperty); }
            set { SetValue(AnimationProperty, value); }
        }

        // The back button closes the popup when it is the top one.
        protected override bool OnBackButtonPressed()
        {
            var stack = PopupNavigation.Instance.PopupStack;
            if (stack.Count > 0 && stack[stack.Count - 1] == this)
            {
                _ = PopupNavigation.Instance.PopAsync();
            }
            return true;
        }
    }
}
