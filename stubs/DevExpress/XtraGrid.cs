// Stand-in for DevExpress WinForms grid (not available here): GridControl/GridView over a DataGridView bound to a DataTable.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        object dataSource;
        int input;
        internal GridView view;
        internal DataView data;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            EnableHeadersVisualStyles = false;
            BackgroundColor = SystemColors.Window;
            LookAndFeel = new UserLookAndFeel();
            ViewCollection = new List<BaseView>();
        }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public List<BaseView> ViewCollection { get; private set; }
        public BaseView MainView { get { return view; } set { var v = value as GridView; if (v != null) { view = null; v.GridControl = this; } } }

        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                // Only a DataTable gives rows, wrapped in a new DataView. Any other value leaves
                // the grid empty and makes GetRowHandle return int.MinValue, while DevExpress
                // GridControl also binds lists and BindingSource objects.
                var t = value as DataTable;
                data = t == null ? null : new DataView(t);
                if (view != null) view.Bind();
            }
        }
        internal void SetRows() { base.DataSource = data; }
        internal bool UserInput { get { return input > 0; } }

        // Mouse and keyboard messages: focus changes made by the grid during them come from the user.
        protected override void WndProc(ref Message m)
        {
            bool user = m.Msg >= 0x100 && m.Msg <= 0x109 || m.Msg >= 0x200 && m.Msg <= 0x20E;
            if (user) input++;
            try { base.WndProc(ref m); } finally { if (user) input--; }
        }

        protected override bool ProcessKeyPreview(ref Message m)   // Mono handles grid keys here
        {
            input++;
            try { return base.ProcessKeyPreview(ref m); } finally { input--; }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.Enter) return base.ProcessCmdKey(ref msg, keyData);
            OnKeyDown(new KeyEventArgs(keyData));
            if (view != null) view.SyncGrid();
            return true;
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (view != null && UserInput && CurrentCell != null) view.UserFocus(CurrentCell.RowIndex);
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            if (view != null) view.SyncGrid();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (view != null) view.Apply();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (view != null) view.OnMouseMove(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            var col = e.ColumnIndex >= 0 ? Columns[e.ColumnIndex].Tag as GridColumn : null;
            if (col == null || col.DisplayFormat.FormatType == FormatType.None) return;
            e.Value = col.DisplayFormat.Format(e.Value);
            e.FormattingApplied = true;
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (!e.Handled && view != null && e.RowIndex >= 0 && e.ColumnIndex >= 0) view.PaintCell(e);
        }
    }

    public class GridSummaryItem
    {
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        /// <summary>
        /// The arguments are ignored and no footer is drawn, so these summaries never appear.
        /// DevExpress shows column summaries in the view footer when the footer is enabled.
        /// </summary>
        public GridColumnSummaryItem(DevExpress.Data.SummaryItemType summaryType, string fieldName, string displayFormat) { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public GridColumn()
        {
            Width = 75; VisibleIndex = -1;
            DisplayFormat = new FormatInfo();
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
            Summary = new List<GridSummaryItem>();
        }
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        /// <summary>
        /// Visible and VisibleIndex are independent here. Apply shows every column whose Visible is
        /// true, ordered by VisibleIndex, so a visible column left at -1 comes first. In
        /// DevExpress, a VisibleIndex of -1 means hidden and the two properties change together.
        /// </summary>
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public FormatInfo DisplayFormat { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public OptionsColumnFilter OptionsFilter { get; private set; }
        public List<GridSummaryItem> Summary { get; private set; }
    }

    public class OptionsColumn
    {
        public bool AllowMove { get; set; }
        public bool AllowSize { get; set; }
        public bool AllowShowHide { get; set; }
        public DefaultBoolean AllowMerge { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; }
        public bool AllowFilter { get; set; }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly GridView view;
        internal GridColumnCollection(GridView view) { this.view = view; }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Items.Add(c); view.Apply(); }
        public GridColumn ColumnByFieldName(string fieldName) { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, item); view.Apply(); }
        protected override void ClearItems() { base.ClearItems(); view.Apply(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, Never }

    public abstract class BaseView
    {
        public string Name { get; set; }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        internal RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance, string displayText, GraphicsCache cache, Rectangle bounds)
        {
            RowHandle = rowHandle; Column = column; Appearance = appearance; DisplayText = displayText; Cache = cache; Bounds = bounds;
        }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public string DisplayText { get; private set; }
        public GraphicsCache Cache { get; private set; }
        public Rectangle Bounds { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public enum GridMultiSelectMode { RowSelect, CellSelect }

    public class RowStyleEventArgs : EventArgs
    {
        internal RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool HighPriority { get; set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        internal RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class GridOptionsView
    {
        public GridOptionsView() { ShowColumnHeaders = true; ShowIndicator = true; ColumnAutoWidth = true; }
        public bool ShowColumnHeaders { get; set; }
        /// <summary>
        /// This defaults to false and is never read, like the other options in this class except
        /// ShowColumnHeaders, ShowIndicator and ColumnAutoWidth. DevExpress GridView shows the
        /// group panel by default.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ColumnAutoWidth { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class GridOptionsBehavior
    {
        public GridOptionsBehavior() { Editable = true; }
        public bool Editable { get; set; }
        public bool AutoPopulateColumns { get; set; }
    }

    public class GridOptionsFilter
    {
        public bool AllowFilterEditor { get; set; }
        public bool AllowFilterIncrementalSearch { get; set; }
        public bool AllowMRUFilterList { get; set; }
        public bool AllowMultiSelectInCheckedFilterPopup { get; set; }
        public bool FilterEditorUseMenuForOperandsAndOperators { get; set; }
        public bool ShowAllTableValuesInCheckedFilterPopup { get; set; }
        public bool AllowColumnMRUFilterList { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public class ViewFilter
    {
        readonly GridView view;
        internal ViewFilter(GridView view) { this.view = view; }
        public void Clear() { view.ActiveFilterString = ""; }
    }

    public class GridView : BaseView, ISupportInitialize
    {
        GridControl grid;
        int focused = -1, hot = -1;
        bool syncing;
        string filter = "";

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            OptionsView = new GridOptionsView();
            OptionsBehavior = new GridOptionsBehavior();
            OptionsFilter = new GridOptionsFilter();
            OptionsSelection = new GridOptionsSelection();
            ActiveFilter = new ViewFilter(this);
        }

        public GridControl GridControl
        {
            get { return grid; }
            set { grid = value; if (value != null && value.view == null) { value.view = this; Bind(); } }   // only the first view (or MainView) shows
        }
        public GridColumnCollection Columns { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsFilter OptionsFilter { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public ViewFilter ActiveFilter { get; private set; }
        public BorderStyles BorderStyle { get; set; }
        public int ColumnPanelRowHeight { get; set; }
        public int RowHeight { get; set; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event MouseEventHandler MouseMove;

        public void BeginInit() { }
        public void EndInit() { Apply(); }

        DataView Data { get { return grid == null ? null : grid.data; } }
        public int RowCount { get { return Data == null ? 0 : Data.Count; } }
        public bool IsDataRow(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount; }
        public DataRow GetDataRow(int rowHandle) { return IsDataRow(rowHandle) ? Data[rowHandle].Row : null; }
        public DataRow GetFocusedDataRow() { return GetDataRow(focused); }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            DataRow r = GetDataRow(rowHandle);
            return r != null && r.Table.Columns.Contains(fieldName) ? r[fieldName] : null;
        }

        int HandleOf(DataRow row)
        {
            for (int i = 0; row != null && i < RowCount; i++) if (Data[i].Row == row) return i;
            return int.MinValue;
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            var t = grid == null ? null : grid.DataSource as DataTable;
            return t != null && dataSourceIndex >= 0 && dataSourceIndex < t.Rows.Count ? HandleOf(t.Rows[dataSourceIndex]) : int.MinValue;
        }

        public int FocusedRowHandle
        {
            get { return focused; }
            set { if (value == -1 || IsDataRow(value)) SetFocus(value); }
        }

        void SetFocus(int rowHandle)
        {
            bool changed = rowHandle != focused;
            focused = rowHandle;
            SyncGrid();
            if (changed && FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs());
        }

        internal void UserFocus(int rowHandle) { if (!syncing && IsDataRow(rowHandle)) SetFocus(rowHandle); }

        // Puts the DataGridView's current cell on the focused row.
        internal void SyncGrid()
        {
            if (grid == null) return;
            syncing = true;
            try
            {
                if (focused >= 0 && focused < grid.Rows.Count && grid.ColumnCount > 0)
                {
                    if (grid.CurrentCell == null || grid.CurrentCell.RowIndex != focused) grid.CurrentCell = grid.Rows[focused].Cells[0];
                }
                else if (grid.CurrentCell != null) grid.CurrentCell = null;
            }
            catch (InvalidOperationException) { }
            finally { syncing = false; }
        }

        /// <summary>
        /// The string goes to DataView.RowFilter rather than being read as DevExpress criteria
        /// language. The only rewrite makes LIKE on a bracketed column compare the column as text,
        /// so "[Code] like '1%'" becomes "Convert([Code], 'System.String') like '1%'". Expressions
        /// that RowFilter cannot parse throw when assigned.
        /// </summary>
        public string ActiveFilterString
        {
            get { return filter; }
            set
            {
                filter = value ?? "";
                DataRow r = GetFocusedDataRow();
                ApplyFilter();
                int h = HandleOf(r);
                SetFocus(h >= 0 ? h : RowCount > 0 ? 0 : -1);
            }
        }

        public void ClearColumnsFilter() { ActiveFilterString = ""; }

        void ApplyFilter()
        {
            if (Data != null)
                Data.RowFilter = Regex.Replace(filter, @"(\[[^\]]+\])\s+like", "Convert($1, 'System.String') like", RegexOptions.IgnoreCase);
        }

        internal void Bind()
        {
            if (grid == null) return;
            Apply();
            ApplyFilter();
            syncing = true;
            try { grid.SetRows(); } finally { syncing = false; }
            focused = -2;
            SetFocus(RowCount > 0 ? 0 : -1);
        }

        // Transfers options and columns to the DataGridView.
        internal void Apply()
        {
            if (grid == null) return;
            grid.ReadOnly = !OptionsBehavior.Editable;
            grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            if (RowHeight > 0) grid.RowTemplate.Height = RowHeight;
            if (ColumnPanelRowHeight > 0)
            {
                grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                grid.ColumnHeadersHeight = ColumnPanelRowHeight;
            }
            grid.BorderStyle = BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.SelectionMode = OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect
                ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            syncing = true;
            try
            {
                grid.Columns.Clear();
                foreach (var c in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                {
                    // Columns are NotSortable, so clicking a header never sorts, while DevExpress
                    // GridView sorts on a header click by default.
                    var dgc = new DataGridViewTextBoxColumn
                    {
                        Name = c.Name ?? c.FieldName, DataPropertyName = c.FieldName, HeaderText = c.Caption ?? c.FieldName,
                        Width = c.Width, SortMode = DataGridViewColumnSortMode.NotSortable, Tag = c
                    };
                    var h = c.AppearanceHeader;
                    var st = dgc.HeaderCell.Style;
                    if (!h.BackColor.IsEmpty) st.BackColor = h.BackColor;
                    if (!h.ForeColor.IsEmpty) st.ForeColor = h.ForeColor;
                    if (h.Font != null) st.Font = h.Font;
                    st.Alignment = h.TextOptions.HAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
                    grid.Columns.Add(dgc);
                }
            }
            finally { syncing = false; }
            SyncGrid();
        }

        internal void PaintCell(DataGridViewCellPaintingEventArgs e)
        {
            var col = grid.Columns[e.ColumnIndex].Tag as GridColumn;
            var a = new AppearanceObject();
            a.BackColor = SystemColors.Window;
            a.ForeColor = SystemColors.WindowText;
            a.Font = grid.Font;
            if (col != null) col.AppearanceCell.CopyTo(a);
            var rs = new RowStyleEventArgs(e.RowIndex, a);
            if (RowStyle != null) RowStyle(this, rs);
            if ((e.State & DataGridViewElementStates.Selected) != 0 && !rs.HighPriority)
            {
                a.BackColor = SystemColors.Highlight;
                a.ForeColor = SystemColors.HighlightText;
            }
            if (RowCellStyle != null) RowCellStyle(this, new RowCellStyleEventArgs(e.RowIndex, col, a));
            var cd = new RowCellCustomDrawEventArgs(e.RowIndex, col, a, e.FormattedValue == null ? "" : e.FormattedValue.ToString(),
                new GraphicsCache(e.Graphics), e.CellBounds);
            if (CustomDrawCell != null) CustomDrawCell(this, cd);
            if (!cd.Handled)
            {
                a.FillRectangle(cd.Cache, e.CellBounds);
                var r = Rectangle.Inflate(e.CellBounds, -2, 0);
                TextRenderer.DrawText(e.Graphics, cd.DisplayText, a.Font, r, a.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine
                    | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding
                    | (a.TextOptions.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left));
            }
            e.Paint(e.CellBounds, DataGridViewPaintParts.Border);
            e.Handled = true;
        }

        internal void OnMouseMove(MouseEventArgs e)
        {
            int h = grid.HitTest(e.X, e.Y).RowIndex;
            if (h != hot)
            {
                RefreshRow(hot);
                RefreshRow(h);
                hot = h;
            }
            if (MouseMove != null) MouseMove(this, e);
        }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            var h = grid.HitTest(pt.X, pt.Y);
            return new GridHitInfo
            {
                InRow = h.RowIndex >= 0,
                InRowCell = h.RowIndex >= 0 && h.Type == DataGridViewHitTestType.Cell,
                RowHandle = h.RowIndex >= 0 ? h.RowIndex : int.MinValue
            };
        }

        public void RefreshRow(int rowHandle)
        {
            if (grid != null && rowHandle >= 0 && rowHandle < grid.Rows.Count) grid.InvalidateRow(rowHandle);
        }

        DataGridViewCell Cell(int rowHandle, GridColumn column)
        {
            var dgc = grid == null ? null : grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
            return dgc != null && rowHandle >= 0 && rowHandle < grid.Rows.Count ? grid.Rows[rowHandle].Cells[dgc.Index] : null;
        }

        public bool IsCellSelected(int rowHandle, GridColumn column) { var c = Cell(rowHandle, column); return c != null && c.Selected; }
        public void UnselectCell(int rowHandle, GridColumn column) { var c = Cell(rowHandle, column); if (c != null) c.Selected = false; }

        /// <summary>
        /// Row bounds are laid out as if every data row stacked from y 0 at one height, with no
        /// header or scroll offset. DevExpress view info holds the rows' actual on-screen bounds.
        /// </summary>
        public object GetViewInfo()
        {
            int height = RowHeight > 0 ? RowHeight : grid != null ? grid.RowTemplate.Height : 20;
            var info = new GridViewInfo();
            for (int i = 0; i < RowCount; i++) info.RowsInfo.Add(new GridRowInfo(new Rectangle(0, i * height, grid.Width, height)));
            return info;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public bool InRow { get; internal set; }
        public bool InRowCell { get; internal set; }
        public int RowHandle { get; internal set; }
    }

    public class GridRowInfo
    {
        internal GridRowInfo(Rectangle bounds) { Bounds = bounds; }
        public Rectangle Bounds { get; private set; }
    }

    public class GridViewInfo
    {
        public GridViewInfo() { RowsInfo = new List<GridRowInfo>(); }
        public List<GridRowInfo> RowsInfo { get; private set; }
    }
}
