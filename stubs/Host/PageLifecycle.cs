// Stand-in for the Android renderers' page lifecycle: the Appearing/Disappearing they send as pages come and go.
using System.Collections.Generic;
using Xamarin.Forms;

namespace Melretix.Host
{
    /// <summary>
    /// Sends Appearing/Disappearing as Android does: when Application.MainPage changes, when a
    /// NavigationPage pushes or pops (the covered or removed page first, then the new top), and for
    /// a master page to its menu (once) and to its Detail's current page.
    /// </summary>
    sealed class PageLifecycle
    {
        readonly HashSet<Page> shown = new HashSet<Page>();
        readonly Dictionary<NavigationPage, Page> navTop = new Dictionary<NavigationPage, Page>();

        public void Attach(Application app)
        {
            app.PropertyChanging += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    Disappear(app.MainPage);
                }
            };
            app.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    Appear(app.MainPage);
                }
            };
        }

        public void Appear(Page page)
        {
            if (page == null || !shown.Add(page))
            {
                return;
            }
            page.SendAppearing();
            if (page is FlyoutPage flyout)
            {
                Appear(flyout.Flyout);
                Appear(flyout.Detail);
            }
            else if (page is NavigationPage nav)
            {
                if (!navTop.ContainsKey(nav))
                {
                    nav.Pushed += (s, e) => TopChanged(nav);
                    nav.Popped += (s, e) => TopChanged(nav);
                    nav.PoppedToRoot += (s, e) => TopChanged(nav);
                }
                navTop[nav] = nav.CurrentPage;
                Appear(nav.CurrentPage);
            }
        }

        public void Disappear(Page page)
        {
            if (page == null || !shown.Remove(page))
            {
                return;
            }
            if (page is FlyoutPage flyout)
            {
                Disappear(flyout.Detail);
                Disappear(flyout.Flyout);
            }
            else if (page is NavigationPage nav)
            {
                Disappear(navTop[nav]);
            }
            page.SendDisappearing();
        }

        void TopChanged(NavigationPage nav)
        {
            var old = navTop[nav];
            if (!shown.Contains(nav) || old == nav.CurrentPage)
            {
                return;
            }
            navTop[nav] = nav.CurrentPage;
            Disappear(old);
            Appear(nav.CurrentPage);
        }
    }
}
