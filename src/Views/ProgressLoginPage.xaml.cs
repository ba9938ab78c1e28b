/*
 * Progress view built as a StackLayout whose contents come entirely from compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgressLoginPage : StackLayout
    {
        public ProgressLoginPage()
        {
            InitializeComponent();
        }
    }
}
