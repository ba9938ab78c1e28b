// Stands in for Telerik.XamarinForms.DataGrid's columns and their styles.
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataGrid
{
    public abstract class DataGridColumn
    {
        // The item property whose value fills this column's cells.
        public string PropertyName { get; set; }

        public string HeaderText { get; set; }

        public string Name { get; set; }

        public bool IsVisible { get; set; } = true;

        public bool CanUserEdit { get; set; } = true;

        public bool CanUserSort { get; set; } = true;

        public bool CanUserFilter { get; set; } = true;

        public bool CanUserGroup { get; set; } = true;

        public DataGridColumnHeaderStyle HeaderStyle { get; set; }
    }

    public class DataGridTextColumn : DataGridColumn
    {
        public DataGridTextCellStyle CellContentStyle { get; set; }
    }

    public class DataGridTextCellStyle
    {
        public TextAlignment HorizontalTextAlignment { get; set; }
    }

    public class DataGridColumnHeaderStyle
    {
        public double TextFontSize { get; set; }

        public Color TextColor { get; set; }

        public Color BackgroundColor { get; set; }

        public Color BorderColor { get; set; }

        public Thickness BorderThickness { get; set; }

        public TextAlignment HorizontalTextAlignment { get; set; }

        public Color OptionsButtonTextColor { get; set; }
    }
}
