// Plain stand-in for Infragistics.Win.UltraWinGrid: a read-only grid shown through a DataGridView.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Wraps a read-only, full-row-select DataGridView: setting DataSource rebinds it, then Rebuild
    /// matches band 0's column wrappers to the generated columns by key in display order, keeping
    /// the settings of columns already seen, and makes one row wrapper per inner row.
    /// CheckActiveRow raises AfterRowActivate only when the active row differs from the last one
    /// reported, and does nothing while binding. NullText and Format are applied as cells format;
    /// the scroll, click, select and filter options and MaskInput are stored but not used.
    /// </summary>
    public enum CellClickAction { RowSelect, CellSelect, Edit }
    public enum FilterUIType { FilterRow, HeaderIcons }
    public enum HeaderClickAction { SortMulti, SortSingle, Select }
    public enum SelectType { None, Single, Extended }
    public enum ScrollBounds { ScrollToFill, ScrollToLastItem }
    public enum ScrollStyle { Immediate, Deferred }
    public enum AutoFitStyle { None, ResizeAllColumns }
    public enum PerformAutoSizeType { None, VisibleRows, AllRowsInBand }

    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);

    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout)
        {
            Layout = layout;
        }

        public UltraGridLayout Layout { get; }
    }

    public class DoubleClickRowEventArgs : EventArgs
    {
        public DoubleClickRowEventArgs(UltraGridRow row)
        {
            Row = row;
        }

        public UltraGridRow Row { get; }
    }

    public class UltraGridOverride
    {
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public FilterUIType FilterUIType { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public string NullText { get; set; }
    }

    public class UltraGridLayout
    {
        private readonly UltraGrid grid;
        private AutoFitStyle autoFitStyle;

        internal UltraGridLayout(UltraGrid grid)
        {
            this.grid = grid;
            // Only this one band ever exists, so child lists in the data get no nested bands, as
            // they would in Infragistics's hierarchical grid.
            Bands = new BandsCollection(new List<UltraGridBand> { new UltraGridBand(grid) });
            UIElement = new UltraGridUIElement(grid);
        }

        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public BandsCollection Bands { get; }
        public UltraGridUIElement UIElement { get; }

        public AutoFitStyle AutoFitStyle
        {
            get { return autoFitStyle; }
            set
            {
                autoFitStyle = value;
                grid.Inner.AutoSizeColumnsMode = value == AutoFitStyle.ResizeAllColumns
                    ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            }
        }
    }

    public class BandsCollection : ReadOnlyCollection<UltraGridBand>
    {
        internal BandsCollection(IList<UltraGridBand> list) : base(list)
        {
        }
    }

    public class UltraGridBand
    {
        private readonly UltraGrid grid;
        private readonly List<UltraGridColumn> columns = new List<UltraGridColumn>();

        internal UltraGridBand(UltraGrid grid)
        {
            this.grid = grid;
            Columns = new ColumnsCollection(columns);
        }

        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public ColumnsCollection Columns { get; }

        /// <summary>
        /// Both arguments are ignored and columns are always measured against every cell, even
        /// where Infragistics would measure only the visible rows.
        /// </summary>
        public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType type)
        {
            if (grid.Inner.AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.Fill)
            {
                grid.Inner.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                return;
            }
            foreach (DataGridViewColumn dc in grid.Inner.Columns)
            {
                dc.FillWeight = Math.Max(1, dc.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true));
            }
        }

        internal void SyncColumns()
        {
            Dictionary<string, UltraGridColumn> old = new Dictionary<string, UltraGridColumn>(StringComparer.OrdinalIgnoreCase);
            foreach (UltraGridColumn column in columns)
            {
                old[column.Key] = column;
            }
            List<DataGridViewColumn> inner = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn dc in grid.Inner.Columns)
            {
                inner.Add(dc);
            }
            inner.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            columns.Clear();
            foreach (DataGridViewColumn dc in inner)
            {
                string key = string.IsNullOrEmpty(dc.DataPropertyName) ? dc.Name : dc.DataPropertyName;
                UltraGridColumn column;
                if (!old.TryGetValue(key, out column))
                {
                    column = new UltraGridColumn(key);
                }
                column.InnerColumn = dc;
                dc.HeaderText = column.Header.Caption;
                columns.Add(column);
            }
        }

        internal UltraGridColumn ColumnFor(DataGridViewColumn dc)
        {
            return columns.Find(c => c.InnerColumn == dc);
        }
    }

    public class ColumnsCollection : ReadOnlyCollection<UltraGridColumn>
    {
        internal ColumnsCollection(IList<UltraGridColumn> list) : base(list)
        {
        }

        public UltraGridColumn this[string key]
        {
            get
            {
                foreach (UltraGridColumn column in Items)
                {
                    if (string.Equals(column.Key, key, StringComparison.OrdinalIgnoreCase))
                    {
                        return column;
                    }
                }
                throw new ArgumentException("Key not found: " + key, "key");
            }
        }
    }

    public class UltraGridColumn
    {
        internal UltraGridColumn(string key)
        {
            Key = key;
            Header = new ColumnHeader(this);
        }

        public string Key { get; }
        public string NullText { get; set; }
        public string Format { get; set; }
        public IFormatProvider FormatInfo { get; set; }
        public string MaskInput { get; set; }
        public ColumnHeader Header { get; }
        internal DataGridViewColumn InnerColumn { get; set; }
    }

    public class ColumnHeader
    {
        private readonly UltraGridColumn column;
        private string caption;

        internal ColumnHeader(UltraGridColumn column)
        {
            this.column = column;
        }

        public string Caption
        {
            get { return caption ?? column.Key; }
            set
            {
                caption = value;
                if (column.InnerColumn != null)
                {
                    column.InnerColumn.HeaderText = Caption;
                }
            }
        }
    }

    public class RowsCollection : ReadOnlyCollection<UltraGridRow>
    {
        internal RowsCollection(IList<UltraGridRow> list) : base(list)
        {
        }
    }

    public class UltraGridRow
    {
        private readonly UltraGrid grid;

        internal UltraGridRow(UltraGrid grid, int index)
        {
            this.grid = grid;
            Index = index;
            Cells = new CellsCollection(this);
        }

        internal int Index { get; }
        internal DataGridViewRow InnerRow => grid.Inner.Rows[Index];
        public object ListObject => InnerRow.DataBoundItem;
        public CellsCollection Cells { get; }

        public bool Selected
        {
            get { return InnerRow.Selected; }
            set { InnerRow.Selected = value; }
        }
    }

    /// <summary>
    /// No instance is ever created, so no row here is a filter row, and AllowRowFiltering and
    /// FilterUIType show no filter UI as they would in Infragistics.
    /// </summary>
    public class UltraGridFilterRow : UltraGridRow
    {
        private UltraGridFilterRow() : base(null, -1)
        {
        }
    }

    public class CellsCollection
    {
        private readonly UltraGridRow row;

        internal CellsCollection(UltraGridRow row)
        {
            this.row = row;
        }

        /// <summary>
        /// Each access returns a new cell holding a snapshot of the value, with no setter, whereas
        /// an Infragistics cell is live and its Value can be set.
        /// </summary>
        public UltraGridCell this[string key] => new UltraGridCell(row.InnerRow.Cells[key].Value);
    }

    public class UltraGridCell
    {
        internal UltraGridCell(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    public class Selected
    {
        internal Selected(DataGridView inner)
        {
            Rows = new SelectedRowsCollection(inner);
        }

        public SelectedRowsCollection Rows { get; }
    }

    public class SelectedRowsCollection
    {
        private readonly DataGridView inner;

        internal SelectedRowsCollection(DataGridView inner)
        {
            this.inner = inner;
        }

        public void Clear()
        {
            inner.ClearSelection();
        }
    }

    public class HeaderUIElement : UIElement
    {
        internal HeaderUIElement(UIElement parent) : base(parent, null)
        {
        }
    }

    public class UltraGridUIElement : UIElement
    {
        private readonly UltraGrid grid;

        internal UltraGridUIElement(UltraGrid grid) : base(null, grid)
        {
            this.grid = grid;
        }

        public UIElement ElementFromPoint(Point point)
        {
            DataGridView inner = grid.Inner;
            DataGridView.HitTestInfo hit = inner.HitTest(point.X - inner.Left, point.Y - inner.Top);
            if (hit.Type == DataGridViewHitTestType.ColumnHeader)
            {
                return new UIElement(new HeaderUIElement(this), null);
            }
            if (hit.Type == DataGridViewHitTestType.Cell && hit.RowIndex >= 0)
            {
                return new UIElement(this, grid.RowAt(hit.RowIndex));
            }
            return new UIElement(this, null);
        }
    }

    public class UltraGrid : Control, ISupportInitialize
    {
        private readonly List<UltraGridRow> rows = new List<UltraGridRow>();
        private object dataSource;
        private bool binding;
        private bool noActiveRow;
        private UltraGridRow reportedRow;

        public UltraGrid()
        {
            Inner = new InnerGrid(this);
            Inner.Dock = DockStyle.Fill;
            // Editing, adding and deleting are always off and Override.AllowUpdate is never read,
            // whereas Infragistics's grid lets cells be edited unless AllowUpdate is False.
            Inner.ReadOnly = true;
            Inner.AllowUserToAddRows = false;
            Inner.AllowUserToDeleteRows = false;
            Inner.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Inner.MultiSelect = false;
            Inner.RowHeadersVisible = false;
            Inner.AutoGenerateColumns = true;
            Inner.BindingContext = new BindingContext();
            Inner.CellFormatting += OnInnerCellFormatting;
            Inner.CurrentCellChanged += (s, e) => CheckActiveRow();
            Inner.DataBindingComplete += OnInnerBindingComplete;
            Inner.CellMouseDoubleClick += OnInnerCellDoubleClick;
            Inner.SelectionChanged += OnInnerSelectionChanged;
            Inner.MouseDown += (s, e) => OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X + Inner.Left, e.Y + Inner.Top, e.Delta));
            DisplayLayout = new UltraGridLayout(this);
            Rows = new RowsCollection(rows);
            Selected = new Selected(Inner);
            Controls.Add(Inner);
        }

        public event InitializeLayoutEventHandler InitializeLayout;
        public event EventHandler AfterRowActivate;
        public event DoubleClickRowEventHandler DoubleClickRow;

        public UltraGridLayout DisplayLayout { get; }
        public RowsCollection Rows { get; }
        public Selected Selected { get; }
        internal DataGridView Inner { get; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                noActiveRow = true;
                binding = true;
                try
                {
                    // The inner grid is bound to a binding source's list rather than to the
                    // source itself: Mono's grid fails when the source's list changes under a
                    // current cell, and the caller sets DataSource again after each change.
                    BindingSource source = value as BindingSource;
                    Inner.DataSource = null;
                    Inner.DataSource = source == null ? value : source.List;
                    Rebuild();
                }
                finally
                {
                    binding = false;
                }
                CheckActiveRow();
                InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
            }
        }

        public UltraGridRow ActiveRow
        {
            get { return noActiveRow || Inner.CurrentRow == null ? null : RowAt(Inner.CurrentRow.Index); }
            set
            {
                noActiveRow = value == null;
                if (value == null)
                {
                    Inner.CurrentCell = null;
                    Inner.ClearSelection();
                }
                else
                {
                    foreach (DataGridViewCell cell in value.InnerRow.Cells)
                    {
                        if (cell.Visible)
                        {
                            Inner.CurrentCell = cell;
                            break;
                        }
                    }
                    value.Selected = true;
                }
                CheckActiveRow();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal UltraGridRow RowAt(int index)
        {
            return index >= 0 && index < rows.Count ? rows[index] : null;
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            Inner.ContextMenuStrip = ContextMenuStrip;
            base.OnContextMenuStripChanged(e);
        }

        private void Rebuild()
        {
            DisplayLayout.Bands[0].SyncColumns();
            rows.Clear();
            for (int i = 0; i < Inner.Rows.Count; i++)
            {
                rows.Add(new UltraGridRow(this, i));
            }
            if (noActiveRow)
            {
                Inner.ClearSelection();
            }
        }

        private void CheckActiveRow()
        {
            if (binding)
            {
                return;
            }
            UltraGridRow row = ActiveRow;
            if (row != reportedRow)
            {
                reportedRow = row;
                AfterRowActivate?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnInnerBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (!binding)
            {
                Rebuild();
                CheckActiveRow();
            }
        }

        private void OnInnerSelectionChanged(object sender, EventArgs e)
        {
            if (noActiveRow && Inner.SelectedRows.Count > 0)
            {
                Inner.ClearSelection();
            }
        }

        private void OnInnerCellDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DoubleClickRow?.Invoke(this, new DoubleClickRowEventArgs(RowAt(e.RowIndex)));
            }
        }

        private void OnInnerCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            UltraGridBand band = DisplayLayout.Bands[0];
            UltraGridColumn column = band.ColumnFor(Inner.Columns[e.ColumnIndex]);
            if (column == null || e.RowIndex < 0 || e.DesiredType != typeof(string))
            {
                return;
            }
            if (e.Value == null || e.Value == DBNull.Value)
            {
                string text = column.NullText ?? band.Override.NullText ?? DisplayLayout.Override.NullText;
                if (text != null)
                {
                    e.Value = text;
                    e.FormattingApplied = true;
                }
            }
            else if (column.Format != null && e.Value is IFormattable formattable)
            {
                e.Value = formattable.ToString(column.Format, column.FormatInfo);
                e.FormattingApplied = true;
            }
        }

        private sealed class InnerGrid : DataGridView
        {
            private readonly UltraGrid owner;

            public InnerGrid(UltraGrid owner)
            {
                this.owner = owner;
            }

            protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
            {
                if (e.RowIndex >= 0 && e.Button == MouseButtons.Left)
                {
                    owner.noActiveRow = false;
                }
                base.OnCellMouseDown(e);
                owner.CheckActiveRow();
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                owner.noActiveRow = false;
                base.OnKeyDown(e);
                owner.CheckActiveRow();
            }
        }
    }
}
