using System;
using Rg.Plugins.Popup.Animations;
using Xamarin.Forms.Xaml;

namespace Melretix.Animations
{
    /// <summary>
    /// The animation every popup uses. The popups name it both as an element and as a markup
    /// extension ({animations:UserAnimation}), so it is its own value.
    /// </summary>
    public class UserAnimation : IPopupAnimation, IMarkupExtension<IPopupAnimation>
    {
        public IPopupAnimation ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
