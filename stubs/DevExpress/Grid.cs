// Stand-in for DevExpress XtraGrid: a DataGridView that shows the rows of the DataTable it is
// given, in the order of the view's sort column (raising CustomColumnSort for a Custom column).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public class GridControl : DataGridView
    {
        private readonly RepositoryItemCollection m_repositoryItems = new RepositoryItemCollection();
        private readonly ViewRepositoryCollection m_viewCollection = new ViewRepositoryCollection();
        private GridView m_mainView;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            ReadOnly = true;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            RowHeadersVisible = false;
            BackgroundColor = SystemColors.Window;
        }

        public RepositoryItemCollection RepositoryItems { get { return m_repositoryItems; } }
        public ViewRepositoryCollection ViewCollection { get { return m_viewCollection; } }

        public BaseView MainView
        {
            get { return m_mainView; }
            set { m_mainView = (GridView)value; }
        }

        /// <summary>The DataTable whose rows the main view shows.</summary>
        public new object DataSource
        {
            get { return m_mainView.Table; }
            // Only a DataTable is accepted here, and any other source fails the cast, whereas
            // DevExpress GridControl also binds lists, DataViews and other data sources.
            set { m_mainView.SetTable((DataTable)value); }
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            // A header click sorts even when the column's OptionsColumn.AllowSort is False;
            // DevExpress does not sort such a column.
            m_mainView.SortByHeader((GridColumn)Columns[e.ColumnIndex].Tag);
        }
    }
}

namespace DevExpress.XtraGrid.Repository
{
    public class ViewRepositoryCollection : List<BaseView> { }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; }
        public bool AllowFocus { get; set; }
        public bool AllowMove { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool TabStop { get; set; }
    }

    public class GridColumn : Component
    {
        private readonly OptionsColumn m_options = new OptionsColumn();
        private ColumnSortOrder m_sortOrder;

        public GridColumn() { Width = 75; }

        internal GridView View { get; set; }

        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get { return m_options; } }
        public ColumnSortMode SortMode { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }

        /// <summary>Setting an order sorts the view by this column.</summary>
        public ColumnSortOrder SortOrder
        {
            get { return m_sortOrder; }
            set
            {
                m_sortOrder = value;
                if (View != null) View.SortBy(this);
            }
        }

        internal void ClearSortOrder() { m_sortOrder = ColumnSortOrder.None; }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        private readonly GridView m_view;

        internal GridColumnCollection(GridView view) { m_view = view; }

        public new void AddRange(IEnumerable<GridColumn> columns)
        {
            foreach (GridColumn column in columns)
            {
                column.View = m_view;
                Add(column);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class ColumnViewOptionsFind
    {
        public bool AllowFindPanel { get; set; }
    }

    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CustomColumnSortEventArgs : EventArgs
    {
        internal CustomColumnSortEventArgs(GridColumn column, int index1, int index2)
        {
            Column = column;
            ListSourceRowIndex1 = index1;
            ListSourceRowIndex2 = index2;
        }

        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex1 { get; private set; }
        public int ListSourceRowIndex2 { get; private set; }
        public bool Handled { get; set; }
        public int Result { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsDetail
    {
        public bool AllowZoomDetail { get; set; }
        public bool AutoZoomDetail { get; set; }
        public bool EnableMasterViewMode { get; set; }
        public bool ShowDetailTabs { get; set; }
        public bool SmartDetailExpand { get; set; }
    }

    public class GridOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; }
        public bool AllowFilterEditor { get; set; }
        public bool AllowFilterIncrementalSearch { get; set; }
        public bool AllowMRUFilterList { get; set; }
        public bool AllowMultiSelectInCheckedFilterPopup { get; set; }
    }

    public class GridOptionsView
    {
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowIndicator { get; set; }
    }

    /// <summary>
    /// Shows a DataTable's rows; a row handle is the row's place in the shown order, and a list
    /// source index is its place in the table's DataView.
    /// </summary>
    public class GridView : BaseView
    {
        private readonly GridColumnCollection m_columns;
        private readonly GridOptionsDetail m_optionsDetail = new GridOptionsDetail();
        private readonly GridOptionsFilter m_optionsFilter = new GridOptionsFilter();
        private readonly ColumnViewOptionsFind m_optionsFind = new ColumnViewOptionsFind();
        private readonly GridOptionsView m_optionsView = new GridOptionsView();
        private readonly List<DataRow> m_rows = new List<DataRow>();
        private GridControl m_grid;
        private DataTable m_table;
        private GridColumn m_sortColumn;
        private int m_focusedRow = -1;
        private bool m_filling;

        public GridView() { m_columns = new GridColumnCollection(this); }

        public GridColumnCollection Columns { get { return m_columns; } }
        public GridOptionsDetail OptionsDetail { get { return m_optionsDetail; } }
        public GridOptionsFilter OptionsFilter { get { return m_optionsFilter; } }
        public ColumnViewOptionsFind OptionsFind { get { return m_optionsFind; } }
        public GridOptionsView OptionsView { get { return m_optionsView; } }

        public event CustomColumnSortEventHandler CustomColumnSort;
        public event EventHandler DoubleClick;

        public GridControl GridControl
        {
            get { return m_grid; }
            set
            {
                m_grid = value;
                m_grid.SelectionChanged += (s, e) =>
                {
                    if (!m_filling && m_grid.SelectedRows.Count > 0) m_focusedRow = m_grid.SelectedRows[0].Index;
                };
                m_grid.DoubleClick += (s, e) => { if (DoubleClick != null) DoubleClick(this, e); };
            }
        }

        internal DataTable Table { get { return m_table; } }

        /// <summary>The table's DataView, which the list source indexes refer to.</summary>
        public object DataSource { get { return m_table == null ? null : m_table.DefaultView; } }

        public int RowCount { get { return m_rows.Count; } }
        /// <summary>
        /// With no rows this stays -1; DevExpress reports GridControl.InvalidRowHandle instead, and
        /// uses negative handles from -1 down for group rows.
        /// </summary>
        public int FocusedRowHandle { get { return m_focusedRow; } }
        public int SelectedRowsCount { get { return m_focusedRow < 0 ? 0 : 1; } }
        public int[] GetSelectedRows() { return m_focusedRow < 0 ? new int[0] : new[] { m_focusedRow }; }

        public DataRow GetDataRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < m_rows.Count ? m_rows[rowHandle] : null;
        }

        public void DeleteRow(int rowHandle)
        {
            DataRow row = GetDataRow(rowHandle);
            if (row == null) return;
            row.Delete();
            RefreshData();
        }

        internal void SetTable(DataTable table)
        {
            m_table = table;
            m_focusedRow = -1;
            RefreshData();
        }

        internal void SortBy(GridColumn column)
        {
            m_sortColumn = column.SortOrder == ColumnSortOrder.None ? null : column;
            foreach (GridColumn other in m_columns)
                if (other != column) other.ClearSortOrder();
            RefreshData();
        }

        internal void SortByHeader(GridColumn column)
        {
            column.SortOrder = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
        }

        /// <summary>Reads the table again, sorts it and shows it, keeping the focused place.</summary>
        public void RefreshData()
        {
            if (m_filling) return;
            m_rows.Clear();
            if (m_table != null)
            {
                DataView view = m_table.DefaultView;
                List<int> order = new List<int>();
                for (int i = 0; i < view.Count; i++) order.Add(i);
                if (m_sortColumn != null)
                {
                    Comparison<int> compare = (a, b) => CompareRows(view, a, b);
                    MergeSort(order, compare);
                }
                foreach (int index in order) m_rows.Add(view[index].Row);
            }
            if (m_focusedRow >= m_rows.Count) m_focusedRow = m_rows.Count - 1;
            if (m_focusedRow < 0 && m_rows.Count > 0) m_focusedRow = 0;
            Fill();
        }

        private int CompareRows(DataView view, int a, int b)
        {
            int result = 0;
            bool handled = false;
            if (m_sortColumn.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
            {
                CustomColumnSortEventArgs e = new CustomColumnSortEventArgs(m_sortColumn, a, b);
                CustomColumnSort(this, e);
                handled = e.Handled;
                result = e.Result;
            }
            if (!handled)
            {
                object x = view[a][m_sortColumn.FieldName];
                object y = view[b][m_sortColumn.FieldName];
                result = (x is DBNull || y is DBNull) ? (x is DBNull).CompareTo(y is DBNull) * -1
                       : (x is IComparable ? Comparer.Default.Compare(x, y) : 0);
            }
            return m_sortColumn.SortOrder == ColumnSortOrder.Descending ? -result : result;
        }

        // A stable sort, so rows that compare equal keep their table order.
        private static void MergeSort(List<int> items, Comparison<int> compare)
        {
            if (items.Count < 2) return;
            List<int> left = items.GetRange(0, items.Count / 2);
            List<int> right = items.GetRange(left.Count, items.Count - left.Count);
            MergeSort(left, compare);
            MergeSort(right, compare);
            int l = 0, r = 0;
            for (int i = 0; i < items.Count; i++)
                items[i] = (r >= right.Count || (l < left.Count && compare(left[l], right[r]) <= 0)) ? left[l++] : right[r++];
        }

        private void Fill()
        {
            if (m_grid == null) return;
            m_filling = true;
            try
            {
                // Grid columns are built only on the first fill, so a later change to a column's
                // Visible, Caption or Width does not show, unlike DevExpress, which updates the
                // view when a column changes.
                if (m_grid.Columns.Count == 0)
                {
                    List<GridColumn> visible = m_columns.FindAll(c => c.Visible);
                    visible.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
                    foreach (GridColumn column in visible)
                    {
                        bool isImage = m_table != null && m_table.Columns.Contains(column.FieldName) && m_table.Columns[column.FieldName].DataType == typeof(Image);
                        DataGridViewColumn gridColumn = isImage ? (DataGridViewColumn)new DataGridViewImageColumn() : new DataGridViewTextBoxColumn();
                        gridColumn.HeaderText = column.Caption;
                        gridColumn.Name = column.FieldName;
                        gridColumn.Width = column.Width;
                        gridColumn.AutoSizeMode = column.OptionsColumn.FixedWidth ? DataGridViewAutoSizeColumnMode.None : DataGridViewAutoSizeColumnMode.Fill;
                        gridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                        gridColumn.Tag = column;
                        m_grid.Columns.Add(gridColumn);
                    }
                }
                m_grid.Rows.Clear();
                foreach (DataRow row in m_rows)
                {
                    object[] cells = new object[m_grid.Columns.Count];
                    for (int i = 0; i < cells.Length; i++)
                        cells[i] = CellValue(row, (GridColumn)m_grid.Columns[i].Tag);
                    m_grid.Rows.Add(cells);
                }
                if (m_focusedRow >= 0)
                    m_grid.Rows[m_focusedRow].Selected = true;
            }
            finally { m_filling = false; }
        }

        private static object CellValue(DataRow row, GridColumn column)
        {
            if (!row.Table.Columns.Contains(column.FieldName)) return null;
            object value = row[column.FieldName];
            RepositoryItemDateEdit dateEdit = column.ColumnEdit as RepositoryItemDateEdit;
            if (value is DBNull || (dateEdit != null && Equals(value, dateEdit.NullDate)))
                return dateEdit != null ? dateEdit.NullText : null;
            if (value is DateTime) return ((DateTime)value).ToShortDateString();
            return value;
        }
    }
}
