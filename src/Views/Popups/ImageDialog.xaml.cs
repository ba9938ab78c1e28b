/*
 * Shows a popup with a title and an image. The image comes from the given source when the
 * platform's image checker reports that it exists; otherwise it comes from the stored bytes of the
 * product image with that name. Closing the popup clears the shared open-page flag.
 */
using Melretix.Animations;
using Melretix.AppCode;
using Melretix.Interfaces;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageDialog : Rg.Plugins.Popup.Pages.PopupPage
    {

        public ImageDialog(string strTitle, string strSource)
        {
            InitializeComponent();
            fTitle.Text = strTitle;
            IImageChecker imageChecker = DependencyService.Get<IImageChecker>();
            bool imageCheck = imageChecker.DoesImageExist(strSource);

            if (imageCheck)
            {
                img.Source = strSource;
                return;
            }

            // The lookup needs an exact name match and takes the first one. If nothing matches or
            // the entry has no bytes, the popup shows no image.
            Models.ProductsImages productImage = Models.UserConf.ProductsImages.Where(z => z.name.Equals(strSource)).FirstOrDefault();
            if (productImage != null && productImage.Source != null)
            {
                MemoryStream ms = new MemoryStream(productImage.Source);
                img.Source = ImageSource.FromStream(() => ms);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            fSuccess.Text = Dictionary.LABEL_BUTTON_BACK_VALUE;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // The open-page flag is cleared whenever the popup leaves the screen, however it was
            // closed.
            Constants.OPEN_PAGE = false;
        }

        void OnClose(object sender, EventArgs e)
        {
            // The pop is animated and not awaited.
            PopupNavigation.Instance.PopAsync(true);
        }
    }
}
