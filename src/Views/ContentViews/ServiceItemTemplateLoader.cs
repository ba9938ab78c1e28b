using Xamarin.Forms;

namespace Melretix.Views.ContentViews
{
    /// <summary>
    /// Builds the cells of ServicesPage's provider search list: one text cell per provider.
    /// </summary>
    internal class ServiceItemTemplateLoader
    {
        public ServicesPage root;

        public object LoadDataTemplate()
        {
            var cell = new TextCell();
            cell.SetBinding(TextCell.TextProperty, "itemText");
            return cell;
        }
    }
}
