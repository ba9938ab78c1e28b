// Stands in for Rg.Plugins.Popup's PopupNavigation: the stack of popups shown above the app's pages.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation
    {
        private readonly List<PopupPage> stack = new List<PopupPage>();

        public static PopupNavigation Instance { get; } = new PopupNavigation();

        // The shown popups, the top one last.
        public IReadOnlyList<PopupPage> PopupStack => stack.AsReadOnly();

        /// <summary>
        /// The animate argument is ignored and the task is already complete, whereas the library
        /// plays the page's animation when animate is true.
        /// </summary>
        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (stack.Contains(page))
            {
                return Task.FromException(new InvalidOperationException("This popup is already shown."));
            }
            stack.Add(page);
            // Parented to the application so its resources and DynamicResource values resolve.
            page.Parent = Application.Current;
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            if (stack.Count == 0)
            {
                return Task.FromException(new InvalidOperationException("No popup is shown."));
            }
            Close(stack[stack.Count - 1]);
            return Task.CompletedTask;
        }

        public Task PopAllAsync(bool animate = true)
        {
            while (stack.Count > 0)
            {
                Close(stack[stack.Count - 1]);
            }
            return Task.CompletedTask;
        }

        private void Close(PopupPage page)
        {
            stack.Remove(page);
            page.SendDisappearing();
            page.Parent = null;
        }
    }
}
