// Stands in for Telerik.XamarinForms.DataGrid's RadDataGrid: rows from ItemsSource shown in the given columns.
using System.Collections;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataGrid
{
    // The user modes are kept as set; the text screen offers no filtering, grouping, sorting or editing.
    public enum DataGridUserFilterMode
    {
        Enabled,
        Disabled
    }

    public enum DataGridUserGroupMode
    {
        Enabled,
        Disabled
    }

    public enum DataGridUserSortMode
    {
        None,
        Single
    }

    public enum DataGridUserEditMode
    {
        None,
        Cell
    }

    public class RadDataGrid : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadDataGrid));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        // Only these columns are shown: columns are never made from the items' properties.
        public ObservableCollection<DataGridColumn> Columns { get; } = new ObservableCollection<DataGridColumn>();

        public bool AutoGenerateColumns { get; set; }

        public DataGridUserFilterMode UserFilterMode { get; set; }

        public DataGridUserGroupMode UserGroupMode { get; set; }

        public DataGridUserSortMode UserSortMode { get; set; }

        public DataGridUserEditMode UserEditMode { get; set; }
    }
}
