/*
 * Shows data sources in a single-selection, full-row ListView with Server and Database columns,
 * keeping each DataSource object in its row's Tag. Assigning DataSources rebuilds every row. A row
 * chosen by the user or through SelectedDataSource raises SourceSelected with the object read back
 * from that Tag.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.UI.UserControls
{
    public delegate void DataSourceSelectedHandler(DataSource dataSource);

    /// <summary>
    /// Lists data sources; choosing one raises SourceSelected.
    /// </summary>
    public class DataSourceGrid : UserControl
    {
        private readonly ListView _list = new ListView();

        public event DataSourceSelectedHandler SourceSelected;

        public DataSourceGrid()
        {
            _list.View = View.Details;
            _list.FullRowSelect = true;
            _list.MultiSelect = false;
            _list.HideSelection = false;
            _list.Dock = DockStyle.Fill;
            _list.Columns.Add("Server", 150);
            _list.Columns.Add("Database", 150);
            // Changing the selection can first deselect a row, leaving zero selected items. The
            // Count check skips that case, so clearing the selection raises nothing.
            _list.SelectedIndexChanged += delegate
            {
                if (_list.SelectedItems.Count == 1 && SourceSelected != null)
                    SourceSelected((DataSource)_list.SelectedItems[0].Tag);
            };
            Controls.Add(_list);
        }

        /// <summary>
        /// The chosen data source (null for none); setting one of the list chooses it.
        /// </summary>
        public DataSource SelectedDataSource
        {
            get { return _list.SelectedItems.Count == 1 ? (DataSource)_list.SelectedItems[0].Tag : null; }
            set
            {
                // Tag is typed object, so == compares references. Passing null, or a source that
                // is not in the list, deselects every row.
                foreach (ListViewItem item in _list.Items)
                    item.Selected = item.Tag == value;
            }
        }

        public List<DataSource> DataSources
        {
            set
            {
                // Clearing first means that assigning null leaves the list empty.
                _list.Items.Clear();
                if (value == null)
                    return;
                foreach (DataSource dataSource in value)
                {
                    ListViewItem item = new ListViewItem(new string[] { dataSource.Server, dataSource.Database });
                    item.Tag = dataSource;
                    _list.Items.Add(item);
                }
            }
        }
    }
}
