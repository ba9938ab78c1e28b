/*
 * Progress view built from compiled XAML; after InitializeComponent it sets the label text and
 * scales the aiProgress element by platform.
 */
using Melretix.AppCode;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgressPage : StackLayout
    {
        public ProgressPage()
        {
            InitializeComponent();
            lblProcess.Text = Dictionary.LABEL_PROCESSING_VALUE;

            // Platforms other than iOS and Android keep whatever scale the XAML gives aiProgress.
            if (Device.RuntimePlatform == Device.iOS)
            {
                aiProgress.Scale = 3;
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                aiProgress.Scale = 1;
            }
        }
    }
}
