/*
 * Adds right-click value filtering to a grid column. When the column joins a grid it listens for
 * header clicks; a right click on its own header shows a menu of the column's distinct displayed
 * values, and picking one rewrites the Filter of the grid's BindingSource.
 */
using System.Linq;
using System.Windows.Forms;

namespace CommonComponents
{
    /// <summary>
    /// A text column whose header filters the grid: a right click lists the column's values, and
    /// choosing one shows only its rows ("(All)" shows every row).
    /// </summary>
    public class DataGridViewAutoFilterTextBoxColumn : DataGridViewTextBoxColumn
    {
        public bool FilteringEnabled { get; set; } = true;

        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            if (DataGridView != null)
                DataGridView.ColumnHeaderMouseClick += (s, e) =>
                {
                    if (e.ColumnIndex == Index && e.Button == MouseButtons.Right && FilteringEnabled)
                        FilterMenu().Show(DataGridView, DataGridView.PointToClient(Cursor.Position));
                };
        }

        ContextMenuStrip FilterMenu()
        {
            var menu = new ContextMenuStrip();
            menu.Items.Add("(All)", null, (s, e) => Filter(null));
            // Items are the cells' formatted text, deduplicated and sorted, so the menu lists what
            // the user sees; each item's handler captures its own value.
            foreach (var value in DataGridView.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[Index].FormattedValue.ToString()).Distinct().OrderBy(v => v))
                menu.Items.Add(value, null, (s, e) => Filter(value));
            return menu;
        }

        void Filter(string value)
        {
            var source = (BindingSource)DataGridView.DataSource;
            // Single quotes are doubled for the filter syntax, so O'Neil on column Name gives
            // [Name] = 'O''Neil'; "(All)" passes null, and the empty filter shows every row.
            source.Filter = value == null ? string.Empty : "[" + DataPropertyName + "] = '" + value.Replace("'", "''") + "'";
        }
    }
}
