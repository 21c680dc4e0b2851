/*
 * Implements a lookup editor user control: a text box with drop-down, browse and close buttons,
 * whose list is a DevExpress grid shown in a borderless popup form. Rows come either from a SQL
 * query (LoadDropDownList) or from a caller's table (SetDatasourceFromOutside); both paths store
 * the rows under tTableDropDown in DropDownDataSet and bind them to the grid. Typing filters the
 * grid with a LIKE expression over the match columns and highlights the typed text, and Enter,
 * arrow navigation or a click picks the focused row, taking the value from ValueColumn and the
 * text from DisplayColumn. eDropState_init opens a new popup each time, drop_state tracks it, and
 * eDropState_close shuts it; leaving the control or a polled mouse click outside both the popup
 * and the control also closes it. Columns, DisplayColumn, ValueColumn and the data should be set
 * before the list is opened, because filtering, lookups and popup sizing all read them.
 */
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Runtime.InteropServices;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Collections.Generic;

namespace Sto_Order_Buy
{
    public partial class OrionLUE : UserControl
    {
        // 事件 Delegates
        public delegate void OnValueChanged(object new_value);
        public delegate void OnDisplayTextChanged(string new_text);
        public delegate void OnError(string errmsg);
        public delegate void OnTextKeyDown(KeyEventArgs e);
        public delegate void OnTextEnter();
        public delegate void OnDropDownButton_Click();
        public delegate void OnDropDownList_Click();
        public delegate void OnBrowseButton_Click();
        public delegate void OnCloseButton_Click();
        public delegate void topmost();
        public delegate void OnDBChanged();
        
        // 通知 註冊 事件狀態
        public event OnValueChanged onValueChanged = null;       // 選定值改變 觸發事件
        public event OnDisplayTextChanged onDisplayTextChanged = null;  // 顯示文字改變 (此時 selected value 可能已經改變)
        public event OnError onError = null;                     // 錯誤模式
        public event OnTextKeyDown onTextKeyDown = null;         // 當 Edit 按界面被按下
        public event OnTextEnter onTextEnter = null;             // 當 Edit Enter 時
        public event OnDropDownButton_Click onDropDownButton_Click = null;       // 當 DropDown 按鈕被使用(按下) 
        public event OnDropDownList_Click onDropDownList_Click = null;           // 當 下拉清單內容被成功選用
        public event OnBrowseButton_Click onBrowseButton_Click = null;           // 當 Browse 按鈕被使用(按下)
        public event OnCloseButton_Click onCloseButton_Click = null;             // 當 Close 按鈕被使用(按下)

        public event topmost _topmost = null;   // 開啟瀏覽模組之前通知擁有者
        public event OnDBChanged onDBChanged = null;

        
        // 成員變數： public
        public System.Data.DataSet DropDownDataSet = new DataSet();  // 使用此變數來存 Drop down 清單
        /// <summary>
        /// Name of the table inside DropDownDataSet that holds the list rows. LoadDropDownList,
        /// SetDatasourceFromOutside, RowStyle, UpdateFilterColumns and the browse path all find the
        /// table by this name, so change it before any data is loaded.
        /// </summary>
        public string tTableDropDown = "LUE_Default";
        /// <summary>
        /// If still null when the list first opens, eDropState_init loads it from the shared
        /// resource manager; it is then passed to every DropDownForm for its bottom strip.
        /// </summary>
        public Image corner_grip_img;                   // 右下角調整大小標記
        public Image close_img;                         // 右上Close Form 圖示

        
        // 成員變數： private
        private string m_db_query = string.Empty;  // 可下拉清單的DB 指令
        /// <summary>
        /// Must name a column that is both in the data table and a grid column, or EditValueChanged
        /// reports an error and GetDisplayText returns empty text.
        /// </summary>
        private string m_display_clmn = string.Empty;   // 下拉清單的欄位名稱
        private string m_emphasize_clmn = string.Empty;   // 下拉時被指定設為特別醒目的那個欄位
        private string m_emphasize_val = string.Empty;   // 上述的指定內容
        private Color m_emphasize_back_color = Color.White;    // 被特別指定的那個資料列中的背景顏色
        private Color m_emphasize_text_color = Color.Black;    // 被特別指定的那個資料列中的文字顏色
        private Font m_emphasize_font = null;  // 被特別指定的那個資料列中的置換字體

        /// <summary>
        /// Comma-separated column names. UpdateFilterColumns keeps each trimmed name only if it
        /// exists both as a grid column and in the data table, then adds it to the match list used
        /// for filtering and highlighting.
        /// </summary>
        private string m_filtersel_clmns = string.Empty;   // 當用戶輸入文字時，篩選下拉清單用
        
        private string m_value_clmn = string.Empty; // 選定後，它的值應該來源自這欄
        /// <summary>
        /// Read only by GetColumnValue to choose how the lookup expression is built; GetDisplayText
        /// uses the data table column's actual type instead.
        /// </summary>
        private Type m_value_type = typeof(string); // 它的值應該轉換成此一類型
        /// <summary>
        /// Starts as DBNull, so until something is chosen, lookups search for the row whose value
        /// column is null.
        /// </summary>
        private object m_value = System.DBNull.Value;     // storing for current choice's priamry key
        /// <summary>
        /// Columns that typed text is matched against, both in the LIKE filter and in the yellow
        /// highlight. UpdateFilterColumns clears and rebuilds it.
        /// </summary>
        private List<string> m_match_columns = new List<string>();
        private bool m_b_choose_on_enter = true;   // 當用戶在Text Editor按 Enter 則選擇 t/f
        /// <summary>
        /// Set true by a key press in the editor and by choosing a row. While true,
        /// EditValueChanged filters the list and the ChosenValue setter skips SelectAll; the setter
        /// resets it to false.
        /// </summary>
        private bool m_1st_valuechanged = false;
        /// <summary>
        /// Used once, on the first popup, to size its height: 12 rows of 18 px plus one header row
        /// give 13 × 18 = 234 px.
        /// </summary>
        private int m_dropdown_rows = 12;           // 下拉清單預設顯示的列數
        private string m_grid_columns = string.Empty;   // 下拉清單的欄位定義

        private string m_browse_module_name;    // 當用戶按下 Browser 按鈕時，要執行的 Win Form 類別名稱
        private bool m_show_dropdown_mouseclick = false;    // 滑鼠在控制項上點擊時，即自動彈出下拉清單
        private bool m_show_dropdown_button = true;    // 是否顯示 Drop Down 按鈕
        private bool m_show_browser_button = true;    // 是否顯示 Browser 瀏覽其它選項表格用
        private bool m_show_close_button = true;    // 是否顯示 Close 按鈕
        private bool m_filter_by_contains = true;       // if true: behave like SQL contains ; if false: behave like SQL starts with
        /// <summary>
        /// Becomes the popup form's MinimumSize, and its height is the floor applied to the
        /// computed first-popup height.
        /// </summary>
        private Size m_pd_minsz = new Size(250, 100);   // 下拉框框之最小容許尺寸
        /// <summary>
        /// Saved from the popup's actual size by eDropState_close, so a size the user resized to is
        /// reused the next time the list opens.
        /// </summary>
        private Size m_pd_currsz = new Size(250, 100);  // 下拉框框之目前尺寸
        /// <summary>
        /// Cleared around programmatic text writes so that EditValueChanged returns early and
        /// neither filters nor raises onDisplayTextChanged.
        /// </summary>
        private bool m_1st_load_pop_state = true;       // false 時暫停處理文字改變事件
        /// <summary>
        /// Cleared after the first popup, so the row-based height is computed only once.
        /// </summary>
        private bool m_1st_popup = true;                // 首次下拉時計算下拉框框尺寸
        /// <summary>
        /// Closing and Dropping are set only briefly, around popup_form.Close and popup_form.Show;
        /// other code tests only for Closed or Dropped.
        /// </summary>
        public eDropState drop_state = eDropState.Closed;
        /// <summary>
        /// Caret position recorded on Up/Down in KeyDown and read again in KeyUp.
        /// </summary>
        private int last_typed_char_pos = -1; // 於編輯框中打字；所記當前打字位置
        private Color m_ddgrid_focusedrow_back_color = Color.Blue;    // 下拉清單中焦點資料列的背景顏色
        private Color m_ddgrid_focusedrow_text_color = Color.White;    // 下拉清單中焦點資料列的文字顏色
        /// <summary>
        /// Row under the mouse as recorded by MouseMove; RowStyle paints it light blue unless it is
        /// the focused row.
        /// </summary>
        private int current_RowHandle = -1;
        private int preview_RowHandle = -1;
        /// <summary>
        /// Set only by DropDown_Columns (sum of the column widths plus 20, or 200) and used as the
        /// popup width on the first opening.
        /// </summary>
        private int m_popup_width;            // 下拉框框寬度
        private int m_popup_height;           // 下拉框框高度
        /// <summary>
        /// Matches the 18 px bottom strip of DropDownForm and is added to the grid height when the
        /// first popup is sized.
        /// </summary>
        private int m_caption_height = 18;    // 下拉框框底部列高度
        /// <summary>
        /// True after Up/Down and cleared by any text change. When true, Enter chooses the focused
        /// row even if IsChooseValueOnEnterKey is false.
        /// </summary>
        private bool m_navigated_by_arrow = false;

        /// <summary>
        /// Win32 call that returns the cursor position in screen coordinates, which are compared
        /// with the popup and control bounds.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool GetCursorPos(ref Point lpPoint);
        /// <summary>
        /// Win32 call used to poll the left mouse button state every timer tick.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern short GetKeyState(ushort nVirtKey);

        public OrionLUE()
        {
            // InitializeComponent assigns the grid, view and editor through the DropDown_grid,
            // DropDown_view and TheTextEditor properties, which fill the designer's m_ fields.
            InitializeComponent();
            // DisplayColumn is still empty here, so this seeds one empty name. UpdateFilterColumns
            // replaces the list once columns or data are set.
            if (m_match_columns.Count == 0)
                m_match_columns.Add(DisplayColumn);
        }

        // properties: public
        public string DB_Query
        {
            get { return m_db_query; }
            set { m_db_query = value; }
        }
        public string DisplayColumn
        {
            get { return m_display_clmn; }
            set { m_display_clmn = value; }
        }
        public string EmphasizeColumn
        {
            get { return m_emphasize_clmn; }
            set { m_emphasize_clmn = value; }
        }
        public string EmphasizeValue
        {
            get { return m_emphasize_val; }
            set { m_emphasize_val = value; }
        }
        public Color EmphasizeTextColor
        {
            get { return m_emphasize_text_color; }
            set { m_emphasize_text_color = value; }
        }
        public Color EmphasizeBackColor
        {
            get { return m_emphasize_back_color; }
            set { m_emphasize_back_color = value; }
        }
        public Font EmphasizeFont
        {
            get { return m_emphasize_font; }
            set { m_emphasize_font = value; }
        }
        public string AdditionalFilterColumns
        {
            get { return m_filtersel_clmns; }
            // Rebuilds the match list immediately, so names that are not yet in the grid or the
            // data are dropped until the next UpdateFilterColumns.
            set { m_filtersel_clmns = value; UpdateFilterColumns(); /* auto-sync to the column filtering individually */ }
        }
        
        // valueColumn
        public string ValueColumn
        {
            get { return m_value_clmn; }
            set { m_value_clmn = value; }
        }
        public Type ValueColumnType
        {
            get { return m_value_type; }
            set { m_value_type = value; }
        }

        /// <summary>
        /// Assigning a value raises onValueChanged, looks up its display text (which also focuses
        /// that row in the grid), and writes the text without triggering filtering.
        /// </summary>
        public object ChosenValue
        {
            get { return m_value; }
            set
            {
                object v = value;       // new value assigned
                // Select-all applies only when the user has not typed since the last assignment,
                // so replacing a typed entry does not reselect its text.
                bool select_all = (m_1st_valuechanged == false);
                object ov = m_value;    // old value
                m_value = v;
                if (m_1st_valuechanged)
                    m_1st_valuechanged = false;

                // Compares object references, so the event depends on whether old and new are the
                // same instance rather than on equality of the boxed values.
                if (ov != v && onValueChanged != null)
                    onValueChanged(m_value);

                // Also moves the grid's focused row to the matching row; an unknown value yields
                // empty text, which then clears the editor.
                string txt = GetDisplayText(v);

                if (txt != TheTextEditor.Text)
                {
                    // Suppresses EditValueChanged while the text is written, so assigning a value
                    // neither filters the list nor raises onDisplayTextChanged twice.
                    m_1st_load_pop_state = false;
                    if (txt != string.Empty)
                    {
                        TheTextEditor.Text = txt;
                    }
                    else
                    {
                        TheTextEditor.Text = string.Empty;
                    }
                    m_1st_load_pop_state = true;

                    // onDisplayTextChanged is raised only when the shown text actually changed; an
                    // assignment that leaves the text unchanged raises only onValueChanged.
                    if (select_all == true)
                    {
                        TheTextEditor.SelectAll();  // 首次選定此物件時 反白所有文字 => 便於用戶一次直接取代內容
                    }
                    if (this.onDisplayTextChanged != null)
                        this.onDisplayTextChanged(TheTextEditor.Text);  // text is changed
                }
            }
        }


        public string DisplayText
        {
            get { return TheTextEditor.Text; }
            set
            {
                TheTextEditor.Text = value;
                // After writing the text, focuses the first grid row whose DisplayColumn equals it
                // exactly. The text is escaped into a quoted Select expression such as [col] =
                // 'ABC'. Nothing changes when there is no data source or no match, and ChosenValue
                // is not updated here.
                if (DropDown_grid.DataSource != null)
                {
                    DataTable dt = (DataTable)DropDown_grid.DataSource;
                    DataRow[] rows;

                    // 試找出有與 m_value 吻合的那一列，將之置為目前的 current 資料列
                    rows = dt.Select(DisplayColumn + " = '" + PluginInterface.FormPlugin.EscapeEqualOperator(TheTextEditor.Text) + "'");

                    if (rows.Length > 0)
                    {
                        DropDown_view.FocusedRowHandle = DropDown_view.GetRowHandle(dt.Rows.IndexOf(rows[0]));
                    }
                }
            }
            
        }

        public bool IsChooseValueOnEnterKey
        {
            get { return m_b_choose_on_enter; }
            set { m_b_choose_on_enter = value; }
        }

        ///////////////////////////////////////////////////////////////////////
        // properties: public

        public bool IsReadOnly
        {
            get { return TheTextEditor.Properties.ReadOnly; }
            set 
            { 
                // Read-only mode also disables all three buttons, and eDropState_init refuses to
                // open the list.
                TheTextEditor.Properties.ReadOnly = value;
                btDropDown.Enabled = !value;
                btBrowse.Enabled = !value;
                btClose.Enabled = !value;
            }
        }

        // text editor's font
        public Font EditorFont
        {
            get { return TheTextEditor.Font; }
            set 
            {
                // The width is captured before the font changes and restored if the editor resized
                // itself, so a larger font overflows the box instead of widening the control.
                int neww = TheTextEditor.Width;
                TheTextEditor.Font = value; 
                if (neww != TheTextEditor.Width)       // 若設定值會讓 OrionLUE 控制項變得更寬 => 設回原寬度，以造成文字更加溢出
                    TheTextEditor.Width = neww;
            }
        }

        // border color
        public Color BorderColor
        {
            get { return PanelControl2.Appearance.BorderColor; }
            set { PanelControl2.Appearance.BorderColor = value; }
        }

        // grid's view
        public DevExpress.XtraGrid.Views.Grid.GridView DropDown_view
        {
            // Backing property for the designer's m_gridview field; InitializeComponent configures
            // the view through it.
            get { return m_gridview; }
            set { m_gridview = value; }
        }

        // grid's data source
        public DevExpress.XtraGrid.GridControl DropDown_grid
        {
            // Backing property for the designer's m_griddata field. The same grid instance is
            // moved into each popup form when the list opens.
            get { return m_griddata; }
            set { m_griddata = value; }
        }

        // pre-defined height
        public int DropDown_Rows { get { return m_dropdown_rows; } set { m_dropdown_rows = value; } }

        // pre-defined columns
        // format: ddd|<width>|header_chinese|format;
        public string DropDown_Columns
        {
            get { return m_grid_columns; }
            set
            {
                // Format per column is field|width|caption|format, with columns separated by ';'.
                // For example, "代號|100|代號;名稱|200|名稱" gives two columns of width 100 and 200.
                // Setting this replaces every existing grid column, including those made by the
                // designer.
                m_grid_columns = value;
                string[] cols = m_grid_columns.Split(new char[] { ';' });
                GridColumn col;
                string[] one_col;
                DropDown_view.Columns.Clear();
                int totalwidth=0;
                for (int idx = 0; idx < cols.Length; idx++)
                {
                    if (cols[idx].Trim().Length == 0)
                        continue;

                    // 若傳進來的 col 定義空白則略過不設定
                    one_col = cols[idx].Trim().Split(new char[] { '|' });
                    if (one_col.Length == 0)
                        continue;

                    col = new GridColumn();
                    col.Name = one_col[0].Trim();       // name
                    col.FieldName = one_col[0].Trim();  // db column
                    // A non-numeric width makes Convert.ToInt32 throw. Columns without a width
                    // keep the grid default and add nothing to the total.
                    if (one_col.Length > 1) col.Width = Convert.ToInt32(one_col[1]);        // column width
                    if (one_col.Length > 1) totalwidth += Convert.ToInt32(one_col[1]);        // column width
                    if (one_col.Length > 2) col.Caption = one_col[2].Trim();                // column header text
                    if (one_col.Length > 3)
                    {
                        // A fourth part makes the column use the custom display format given by
                        // that format string.
                        col.DisplayFormat.FormatType = FormatType.Custom;    // column format
                        col.DisplayFormat.FormatString = one_col[3].Trim();    // column format
                    }
                    col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                    col.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap; 
                    col.AppearanceHeader.Options.UseTextOptions = true;
                    col.Visible = true;
                    // VisibleIndex is the position in the raw ';' list, so skipped blank entries
                    // leave gaps in the order numbers.
                    col.VisibleIndex = idx;
                    DropDown_view.Columns.Add(col);
                }
                // With widths 100 and 200 the popup is 300 + 20 = 320 px wide. If no widths are
                // given, it falls back to 200.
                m_popup_width = (totalwidth != 0) ? totalwidth + 20 : 200;   // 調整寬度

                DropDown_grid.Width = m_popup_width;  // 調整下拉清單寬度 根據前面 欄位指定而計算
                // The match list depends on which grid columns exist, so it is rebuilt after the
                // columns change.
                UpdateFilterColumns();
            }
        }

        // 當滑鼠在控制項上點擊時，即跳出下拉選單
        public bool IsShowDropDownOnMouseClick { get { return m_show_dropdown_mouseclick; } set { m_show_dropdown_mouseclick = value; } }

        public bool IsShowDropDownButton
        {
            get { return m_show_dropdown_button; }
            set {
                // The layout is redone only when visibility really changes. The same pattern is
                // used for the browse and close buttons below.
                bool o = m_show_dropdown_button;
                m_show_dropdown_button = value;
                if (o != m_show_dropdown_button)
                {
                    btDropDown.Visible = m_show_dropdown_button;
                    PanelControl2_adjust();
                }
            }
        }

        public bool IsShowBrowseButton
        {
            get { return m_show_browser_button; }
            set
            {
                bool o = m_show_browser_button;
                m_show_browser_button = value;
                if (o != m_show_browser_button)
                {
                    btBrowse.Visible = m_show_browser_button;
                    PanelControl2_adjust();
                }
            }
        }


        public bool IsShowCloseButton
        {
            get { return m_show_close_button; }
            set
            {
                bool o = m_show_close_button;
                m_show_close_button = value;
                if (o != m_show_close_button)
                {
                    btClose.Visible = m_show_close_button;
                    PanelControl2_adjust();
                }
            }
        }

        public string BrowseModuleName { get { return m_browse_module_name; } set { m_browse_module_name = value; } }

        public bool IsFilterByContains { get { return m_filter_by_contains; } set { m_filter_by_contains = value; } }

        public string NullValuePrompt
        {
            get { return TheTextEditor.Properties.NullText; }
            set {
                // A non-empty prompt is copied to NullValuePrompt and shown while the editor is
                // empty; an empty prompt turns the placeholder off.
                TheTextEditor.Properties.NullText = value;
                if (TheTextEditor.Properties.NullText == string.Empty)
                {
                    TheTextEditor.Properties.NullValuePrompt = string.Empty;    // OP: 被插入臨時性文字
                    TheTextEditor.Properties.NullValuePromptShowForEmptyValue = false;                                  
                }
                else
                {
                    TheTextEditor.Properties.NullValuePrompt = TheTextEditor.Properties.NullText;    // OP: 被插入臨時性文字
                    TheTextEditor.Properties.NullValuePromptShowForEmptyValue = true;                                  
                }
            }
        }

        // 設定下拉框框之最小容許高度
        public Size PopupMinSize { get { return m_pd_minsz; } set { m_pd_minsz = value; } }

        // 設定下拉框框之目前大小
        public Size PopupCurrentSize { get { return m_pd_currsz; } set { m_pd_currsz = value; } }

        // 顯示下拉框框之欄位標題
        public bool PopupShowHeader { get { return DropDown_view.OptionsView.ShowColumnHeaders; } set { DropDown_view.OptionsView.ShowColumnHeaders = value; } }

        public DevExpress.XtraEditors.TextEdit TheTextEditor { get { return m_texteditor; } set { m_texteditor = value; } }

        // 依可見按鈕重新排列按鈕區與文字編輯框
        private void PanelControl2_adjust()
        {
            // Packs the visible buttons left to right in 20 px slots with 1 px gaps, then gives
            // the editor the rest of PanelControl3's width. With all three buttons visible, their
            // lefts are 0, 21 and 42 and the panel is 3 × 20 + 2 = 62 px wide; in the 232 px panel
            // the editor then gets 232 − 62 − 1 = 169 px.
            int visible_count = 0;
            foreach (DevExpress.XtraEditors.SimpleButton bt in new DevExpress.XtraEditors.SimpleButton[] { btDropDown, btBrowse, btClose })
            {
                if (bt.Visible)
                {
                    visible_count++;
                    bt.Left = (visible_count - 1) * 20 + (visible_count - 1);
                }
            }
            // With no visible buttons the panel collapses to zero width and the editor fills the
            // whole panel without the 1 px gap.
            if (visible_count > 0)
                PanelControl1.Width = visible_count * 20 + visible_count - 1;
            else
                PanelControl1.Width = 0;
            // The button panel stays right-aligned, so hiding a button widens the editor rather
            // than leaving a hole.
            PanelControl1.Left = PanelControl3.Width - PanelControl1.Width;
            if (visible_count > 0)
                TheTextEditor.Width = PanelControl3.Width - PanelControl1.Width - 1;
            else
                TheTextEditor.Width = PanelControl3.Width;
        }

        // 取得指定值所對應的顯示文字，並將下拉清單焦點移至該資料列
        private string GetDisplayText(object value)
        {
            // Returns the DisplayColumn text for a value and focuses that row in the grid. If the
            // data source is missing, or ValueColumn or DisplayColumn is missing from it, it
            // reports through onError and returns empty text.
            string txt = string.Empty;
            if (DropDown_grid.DataSource != null)
            {
                DataTable dt = (DataTable)DropDown_grid.DataSource;
                if (dt.Columns.IndexOf(ValueColumn) < 0)
                {
                    if (onError != null) onError(ValueColumn + " is not found in the drop-down list!");
                    return string.Empty;
                }
                if (dt.Columns.IndexOf(DisplayColumn) < 0)
                {
                    if (onError != null) onError(DisplayColumn + " is not found in the drop-down list!");
                    return string.Empty;
                }
                DataRow[] rows = null;
                // Null and DBNull both select the row whose value column is null.
                if (value == null || value == System.DBNull.Value)
                {
                    rows = dt.Select(ValueColumn + " is null");
                }
                else
                {
                    // Fast path: if the focused row already carries this value (compared as
                    // strings), its text is used and no Select runs. rows stays null, so focus is
                    // left where it is.
                    object focused_value = DropDown_view.GetRowCellValue(DropDown_view.FocusedRowHandle, ValueColumn);
                    if (focused_value != null && focused_value != System.DBNull.Value && value.ToString() == focused_value.ToString())
                    {
                        object focused_text = DropDown_view.GetRowCellValue(DropDown_view.FocusedRowHandle, DisplayColumn);
                        if (focused_text != null && focused_text != System.DBNull.Value)
                            txt = focused_text.ToString();
                    }
                    else if (dt.Columns[ValueColumn].DataType == typeof(string))
                    {
                        // String columns are matched as an escaped quoted literal, e.g. [col] =
                        // 'A01'.
                        rows = dt.Select(ValueColumn + " = '" + PluginInterface.FormPlugin.EscapeEqualOperator(value.ToString()) + "'");
                    }
                    else
                    {
                        // Non-string values are written in invariant culture so a decimal 1.5
                        // becomes 1.5 rather than a comma form. DateTime values are wrapped in #
                        // as the DataTable expression syntax requires.
                        rows = dt.Select(ValueColumn + " = " + (value is DateTime ? "#" + ((DateTime)value).ToString(System.Globalization.CultureInfo.InvariantCulture) + "#" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)));
                    }
                }
                if (rows != null && rows.Length > 0)
                {
                    txt = rows[0][DisplayColumn].ToString();
                    // Only the first matching row is used, and the grid focus follows it. Later
                    // code relies on that, for example when the list opens on the current choice.
                    DropDown_view.FocusedRowHandle = DropDown_view.GetRowHandle(dt.Rows.IndexOf(rows[0]));
                }
            }
            else
            {
                if (onError != null) onError("Drop-down data source is not set!");
            }
            return txt;
        }

        
        /////////////////////////////////////////////////////////////////////////
        // Methods: Events

        private void DropDown_view_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Paints the focused row in the fixed focus colours. In match columns it also draws
            // the cell text with the first case-insensitive occurrence of the typed text
            // highlighted black on yellow.
            DevExpress.XtraGrid.Views.Grid.GridView g = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            if (!g.IsDataRow(e.RowHandle))
                return;
            // The focus colours are set before the filter checks, so the focused row keeps them
            // even when nothing is highlighted.
            if (e.RowHandle == g.FocusedRowHandle)
            {
                e.Appearance.BackColor = m_ddgrid_focusedrow_back_color;
                e.Appearance.ForeColor = m_ddgrid_focusedrow_text_color;
            }
            string filter = this.m_texteditor.Text;
            if (string.IsNullOrEmpty(filter))
                return;
            // Only columns in the match list get the highlight, which keeps it in step with the
            // columns the LIKE filter searches.
            if (!m_match_columns.Contains(e.Column.FieldName))
                return;
            
            // Only the first occurrence is highlighted. For "ab" in "Cab Lab" the highlight starts
            // at index 1.
            int start = e.DisplayText.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase);

            if (start == -1)
                return;
            
            // The background is filled first because setting Handled below stops the grid from
            // drawing the cell itself.
            e.Appearance.FillRectangle(e.Cache, e.Bounds);
            e.Cache.Paint.DrawMultiColorString(e.Cache, e.Bounds, e.DisplayText, filter, e.Appearance,
               Color.Black, Color.Yellow, false, start);            
            e.Handled = true; 
        }

        /// <summary>
        /// 鼠标移动的时候获得当前行
        /// </summary>
        private void DropDown_view_MouseMove(object sender, MouseEventArgs e)
        {
            // Tracks the hovered row for the RowStyle handler. Moves outside any row leave the
            // tracked rows unchanged.
            DevExpress.XtraGrid.Views.Grid.GridView r = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo myGridHitInfo = DropDown_view.CalcHitInfo(e.Location);
            if (myGridHitInfo.InRow == false) return;
            preview_RowHandle = current_RowHandle;
            current_RowHandle = myGridHitInfo.RowHandle;
            // Repaints the previously hovered row so that RowStyle drops its light-blue hover
            // colour.
            r.RefreshRow(preview_RowHandle);
        }

        private void DropDown_view_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // Negative handles are group or special rows, which get neither the hover nor the
            // emphasis style.
            if (e.RowHandle < 0) return;

            DevExpress.XtraGrid.Views.Grid.GridView v = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            // The hover colour never overrides the focused row, and HighPriority lets it win over
            // the view's other appearances.
            if (e.RowHandle == current_RowHandle && e.RowHandle != v.FocusedRowHandle)
            {
                e.Appearance.BackColor = Color.LightBlue;
                e.HighPriority = true;
                return;
            }
            
            // Emphasis needs the named table to exist and contain EmphasizeColumn. Values are
            // compared case-insensitively as strings, so EmphasizeValue "y" matches a cell "Y".
            if (DropDownDataSet.Tables.IndexOf(tTableDropDown) != -1 && v != null && EmphasizeColumn != string.Empty && DropDownDataSet.Tables[tTableDropDown].Columns.IndexOf(EmphasizeColumn) != -1)
                if (v.GetDataRow(e.RowHandle)[EmphasizeColumn].ToString().ToLower() == EmphasizeValue.ToLower())     // highlight the specified row
                {
                    e.Appearance.BackColor = EmphasizeBackColor;
                    e.Appearance.ForeColor = EmphasizeTextColor;
                    if (EmphasizeFont != null)
                        e.Appearance.Font = EmphasizeFont;
                }
        }


        protected override void OnLeave(EventArgs e)    // 鍵盤之 tab keydown 觸發（再次來確認是否中斷）
        {
            // Closes the list when focus leaves the control, e.g. by Tab, so no popup stays open
            // for a control that is no longer active.
            if (drop_state == eDropState.Dropped) {
                eDropState_close();  // 如果下拉框框清單開啟，則強行關閉
            }
            base.OnLeave(e);
        }

        
        void top_timer_Tick(object sender, EventArgs e)
        {
            // Runs every 100 ms while the list is open. Any change in the left-button state
            // returned by GetKeyState, which covers both press and release, triggers the
            // outside-click check.
            top_keystate = GetKeyState(0x01);   // VK_LBUTTON
            if (top_keystate != top_prev_keystate)
            {
                top_prev_keystate = top_keystate;
                topmost_active();
            }
        }
        private void topmost_active()
        {
            // Closes the list only when the cursor is outside the popup and also outside the
            // control's own screen rectangle, so clicks on the editor or its buttons leave it
            // open.
            if (drop_state == eDropState.Dropped && popup_form != null && popup_form.Visible == true)
            {
                bool outOfSpace = false;
                bool outOfArea = false;
                Point pos = new Point(0, 0);
                GetCursorPos(ref pos); // 取正在點擊滑鼠的位置
                if (pos.X < popup_form.Left | pos.Y < popup_form.Top | pos.X > popup_form.Left + popup_form.Width | pos.Y > popup_form.Top + popup_form.Height)
                    outOfSpace = true;

                if (this != null && this.Parent != null)
                {
                    // The control's bounds are in parent coordinates, so their top-left corner is
                    // converted to screen coordinates to compare with the cursor.
                    Rectangle area = new Rectangle(this.Parent.PointToScreen(new Point(this.Bounds.X, this.Bounds.Y)), (new Size(this.Width, this.Height)));
                    if (pos.X < area.Left | pos.Y < area.Top | pos.X > area.Left + area.Width | pos.Y > area.Top + area.Height)
                        outOfArea = true;
                }

                if (outOfSpace && outOfArea)
                {
                    // 滑鼠點擊於下拉列表框及控制項之外時，關閉 drop down list
                    eDropState_close();
                }
            }
        }
        private void drop_form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs whenever the popup closes, whatever closed it. It unhooks the popup and
            // parent-form handlers so the closed form receives no more Move updates, disposes it,
            // and marks the list Closed.
            if (!popup_form.IsDisposed)
            {
                popup_form.FormClosed -= new FormClosedEventHandler(drop_form_FormClosed);
                this.ParentForm.Move -= new EventHandler(parent_form_Move);
                popup_form.Dispose();
            }
            popup_form = null;
            drop_state = eDropState.Closed;
            this.Invalidate();
        }

        // 父視窗移動時，下拉框框跟著移動
        private void parent_form_Move(object sender, EventArgs e)
        {
            // Recomputes the popup's screen position from the control's new location, so the list
            // stays attached below the editor.
            popup_form.Bounds = GetDropDownBounds();
        }


        /// <summary>
        /// 文字編輯框內容改變時；依輸入文字篩選下拉清單
        /// </summary>
        private void TheTextEditor_EditValueChanged(object sender, EventArgs e)
        {
            // Any text change ends arrow navigation, so Enter again follows
            // IsChooseValueOnEnterKey alone.
            m_navigated_by_arrow = false;
            // Programmatic writes (from ChosenValue, Enter selection) clear this flag so that they
            // are not treated as typing.
            if (m_1st_load_pop_state == false)
                return;
            // onDisplayTextChanged is raised for every user edit, even before any filtering
            // happens.
            if (DropDown_view.Columns.ColumnByFieldName(DisplayColumn) != null)
            {
                if (onDisplayTextChanged != null) onDisplayTextChanged(TheTextEditor.Text);

                // Only filters after a key press in the editor, so text set by other means does
                // not narrow the list.
                if (m_1st_valuechanged)
                {
                    if (TheTextEditor.Text.Length > 0)
                    {
                        string s = string.Empty;
                        foreach (string n in m_match_columns)
                        {
                            if (s != string.Empty)
                                s += " or ";
                            // With match columns A and B, typing ab builds [A] like '%ab%' or [B]
                            // like '%ab%' when filtering by contains, or [A] like 'ab%' … when
                            // filtering by prefix.
                            s += "[" + n + "] like '" + (IsFilterByContains ? "%" : string.Empty) + PluginInterface.FormPlugin.EscapeLikeValue(TheTextEditor.Text) + "%'";
                        }
                        DropDown_view.ActiveFilterString = s;
                    }
                    else
                    {
                        // Clearing the text removes the filter so the full list shows again.
                        DropDown_view.ActiveFilter.Clear();
                    }
                }
            }
            else
            {
                if (onError != null) onError("DisplayColumn \"" + DisplayColumn + "\" is not found!");
            }
        }

        
        private void TheTextEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks that the user is working in the editor. This enables filtering in
            // EditValueChanged and stops the ChosenValue setter from selecting all text.
            m_1st_valuechanged = true;       // 用戶已在編輯框中操作
            if (e.KeyCode == Keys.Return)
            {
                // Enter picks the focused row only while the list is open and either
                // Enter-to-choose is on or the user has moved with the arrow keys.
                if (IsChooseValueOnEnterKey || m_navigated_by_arrow == true)
                {
                    if (drop_state == eDropState.Dropped)
                    {
                        #region --
                        m_1st_valuechanged = true;       // 用戶已在編輯框中操作
                        object newvalue = null;
                        DataRow r = null;
                        string newTextValue = string.Empty;
                        // The range check skips the lookup when no row is focused or the filter
                        // has left fewer rows than the focus index.
                        if (DropDown_view.FocusedRowHandle >= 0 && DropDown_view.RowCount > DropDown_view.FocusedRowHandle)
                        {
                            r = DropDown_view.GetFocusedDataRow();
                        }
                        if (r != null)
                        {
                            if (r[ValueColumn] != null)
                                newvalue = r[ValueColumn];
                            if (r[DisplayColumn] != null)
                                newTextValue = r[DisplayColumn].ToString();
                        }

                        if (((m_value == null || m_value == DBNull.Value) && (newvalue == null || newvalue == DBNull.Value)) || m_value != newvalue)
                        {
                            // The field is assigned directly rather than through ChosenValue, so
                            // no display-text lookup runs; the text is written below from the same
                            // row.
                            m_value = newvalue;

                            if (onValueChanged != null)
                            {
                                onValueChanged(m_value);
                            }
                        }
                        // A row with a null value, or no row at all, leaves the typed text as it
                        // is.
                        if (newvalue != null && newvalue != DBNull.Value)
                        {
                            // Suppresses filtering while the chosen text is written back, then
                            // selects it all so the next typing replaces it.
                            m_1st_load_pop_state = false;
                            TheTextEditor.Text = newTextValue;
                            m_1st_load_pop_state = true;
                            this.TheTextEditor.Select();
                            this.TheTextEditor.SelectAll();
                            if (onDisplayTextChanged != null) onDisplayTextChanged(TheTextEditor.Text);
                        }
                        #endregion --
                    }
                }
                // Enter always closes an open list, whether or not it chose a row.
                if (drop_state == eDropState.Dropped)
                    eDropState_close();
            }
            else
            {
                bool pdshowing = true;
                if (drop_state == eDropState.Closed)
                {
                    // Navigation, modifier and F2–F12 keys do not open the list; any other key,
                    // including letters, Up, Down and F1, opens it.
                    if (e.KeyCode != Keys.Cancel && e.KeyCode != Keys.Escape && e.KeyCode != Keys.Tab && e.KeyCode != Keys.Control
                        && e.KeyCode != Keys.ControlKey && e.KeyCode != Keys.Menu && e.KeyCode != Keys.Home
                        && e.KeyCode != Keys.Next && e.KeyCode != Keys.Prior && e.KeyCode != Keys.End
                        && e.KeyCode != Keys.LWin && e.KeyCode != Keys.RWin && e.KeyCode != Keys.ShiftKey
                        && e.KeyCode != Keys.Capital && (e.KeyCode < Keys.F2 || e.KeyCode > Keys.F12))
                    {
                        // pdshowing is cleared for the key that opened the list, so the first Down
                        // only shows the list and does not also move the focus.
                        pdshowing = false;
                        eDropState_init();
                    }
                }
                else if (e.KeyCode == Keys.Cancel || e.KeyCode == Keys.Escape)
                {
                    // Escape closes the list and, by clearing pdshowing, also stops an arrow key
                    // from moving the focus.
                    pdshowing = false;
                    eDropState_close();
                }
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    #region --
                    m_navigated_by_arrow = true;
                    TextEdit txtedit = (TextEdit)sender;
                    // Focus moves only within 0 to RowCount − 1 and only when the list was already
                    // open before this key.
                    if (e.KeyCode == Keys.Down && pdshowing == true && DropDown_view.RowCount > DropDown_view.FocusedRowHandle + 1)
                    {
                        DropDown_view.FocusedRowHandle++;
                    }
                    if (e.KeyCode == Keys.Up && pdshowing == true && (DropDown_view.FocusedRowHandle - 1) >= 0)
                    {
                        DropDown_view.FocusedRowHandle--;
                    }
                    // Records the selection end. Down puts the caret one to the left and Up one to
                    // the right: for "abc" with the caret at 3, Down selects (2, 0) and Up selects
                    // (4, 0). KeyUp then repositions the caret at the text edges.
                    last_typed_char_pos = txtedit.SelectionStart + txtedit.SelectionLength;
                    if (e.KeyCode == Keys.Down)
                    {
                        if (last_typed_char_pos > 0)
                        {
                            // When the caret is already at 0 this step is skipped, and KeyUp
                            // places the caret at position 0 instead.
                            txtedit.Select(last_typed_char_pos - 1, 0);
                            txtedit.Focus();
                            txtedit.ScrollToCaret();
                        }
                    }
                    if (e.KeyCode == Keys.Up)
                    {
                        txtedit.Select(last_typed_char_pos + 1, 0);
                        txtedit.Focus();
                        txtedit.ScrollToCaret();
                    }
                    #endregion --
                }
            }
            // Subscribers see every key after the internal handling, including the keys that
            // opened, closed or chose from the list.
            if (onTextKeyDown != null)
                onTextKeyDown(e);
        }

        private void TheTextEditor_KeyUp(object sender, KeyEventArgs e)
        {
                // Finishes the caret handling from KeyDown: after Down from position 0 the caret
                // is kept at the start, and after Up from the end of the text it is kept at the
                // end.
                if (e.KeyCode == Keys.Down)
                {
                    if (last_typed_char_pos == 0)
                    {
                        TextEdit txtedit = (TextEdit)sender;
                        txtedit.Select(0, 0);
                        txtedit.Focus();
                        txtedit.ScrollToCaret();
                    }
                }
                if (e.KeyCode == Keys.Up)
                {
                    TextEdit txtedit = (TextEdit)sender;
                    if (last_typed_char_pos == txtedit.Text.Length)
                    {
                        txtedit.Select(txtedit.Text.Length, 0);
                        txtedit.Focus();
                        txtedit.ScrollToCaret();
                    }
                }
        }
        
        private void TheTextEditor_Enter(object sender, EventArgs e)
        {
            if (onTextEnter != null)
                onTextEnter();
        }
        
        private void TheTextEditor_MouseUp(object sender, MouseEventArgs e)
        {
            // 只有、單單當滑鼠按著控制項上方時 （能觸發下面程式時）亦能彈出下拉選單
            if (IsShowDropDownOnMouseClick && drop_state == eDropState.Closed)
                eDropState_init();
        }
        
        private void btDropDown_Click(object sender, EventArgs e)
        {
            // The button toggles the list, then selects all editor text so that typing replaces
            // it.
            if (drop_state == eDropState.Closed)
                eDropState_init();
            else
                eDropState_close();
            TheTextEditor.Select();
            TheTextEditor.SelectAll();
            if (onDropDownButton_Click != null)
                onDropDownButton_Click();
        }
        
        private void btBrowse_Click(object sender, EventArgs e)
        {
            // The browse button always closes an open list first, so the list and the browse
            // module are never shown together.
            if (drop_state == eDropState.Dropped)
                eDropState_close();
            TheTextEditor.Select();
            TheTextEditor.SelectAll();
            // A subscribed onBrowseButton_Click replaces the built-in behaviour entirely, so
            // BrowseModuleName is not used in that case.
            if (onBrowseButton_Click != null)
            {
                // 有指定外部函數
                onBrowseButton_Click();
            }
            else
            {
                // 未指定外部函數：開啟 BrowseModuleName 所指定的模組
                Object[] module_params = new Object[] { GetColumnValue("單別"), PluginInterface.FormPlugin.UserID };
                // Owners are told just before the browse module is shown.
                if (this._topmost != null) this._topmost();
                // The module gets the current row's 單別 value and the user ID. resultList[0] is
                // read as a row ID and resultList[1] as a flag that the list data changed.
                Object[] module_result = PluginInterface.FormPlugin.ShowModule(this.BrowseModuleName, module_params).resultList;
                if (module_result == null)
                {
                    PluginInterface.FormPlugin.SetOrShowErrMsg("模組 " + this.BrowseModuleName + " 未被執行或未傳回任何值");
                }
                else
                {
                    // When the module reports that the data changed, the list is reloaded first,
                    // so a record just added can be found by the ID lookup below.
                    if (module_result.Length > 1 && !PluginInterface.FormPlugin.NULL.Contains(module_result[1]) && Convert.ToBoolean(module_result[1])) // 若是屬於 master 模組的情況
                    {
                        if (DB_Query.Trim() != string.Empty)
                            LoadDropDownList();                            // 首先，調用另一個副程式來產生下拉選單資料
                        if (this.onDBChanged != null)                           // 然後，通知 OrionLUE 的擁有者/referer，下拉選單資料已產生
                            this.onDBChanged();
                    }
                    // now return value for the selected user ..
                    if (module_result.Length > 0 && !PluginInterface.FormPlugin.NULL.Contains(module_result[0]))
                    {
                        // 更改選定值成指定的值
                        int id = Convert.ToInt32(module_result[0]);    // PDID
                        // Finds the returned ID in the PDID column of the list table, then assigns
                        // that row's value through ChosenValue so events fire and the text
                        // updates. If no row matches, the current choice is kept.
                        DataRow[] dr = DropDownDataSet.Tables[tTableDropDown].Select("PDID=" + id.ToString());
                        if (dr.Length > 0)
                        {
                            ChosenValue = dr[0][ValueColumn];
                        }
                    }
                }
            }
        }
        
        private void btClose_Click(object sender, EventArgs e)
        {
            // Closes the list and refocuses the editor without changing the chosen value; what
            // else happens is left to onCloseButton_Click.
            if (drop_state == eDropState.Dropped)
                eDropState_close();
            TheTextEditor.Select();
            TheTextEditor.SelectAll();
            if (onCloseButton_Click != null)
                onCloseButton_Click();
        }

        
        // 前進鍵：目的在防止焦點在Grid任轉換（比如在特定欄位按 tab 鍵）
        private void DropGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter inside the grid follows the same rule as in the editor: choose when
            // Enter-to-choose is on or the user navigated by arrows, otherwise just close the
            // list.
            if (e.KeyCode == Keys.Return)
            {
                if (IsChooseValueOnEnterKey || m_navigated_by_arrow == true)
                    DropDown_mouseclick();
                else
                {
                    if (drop_state == eDropState.Dropped)
                        eDropState_close();
                }
            }
        }

        // 處理單擊下拉清單選項
        private void DropGrid_MouseClick(object sender, MouseEventArgs e)
        {
            GridHitInfo hitInfo = DropDown_view.CalcHitInfo(e.Location);
            // Only clicks on data cells choose a row; headers, empty space and group rows are
            // ignored.
            if (hitInfo.InRowCell && hitInfo.RowHandle >= 0)
            {
                DropDown_mouseclick();
                if (onDropDownList_Click != null)
                    onDropDownList_Click();
            }
        }

        // 下拉清單選項被選定時的動作
        private void DropDown_mouseclick()
        {
            // Marks a user choice so that the ChosenValue setter below does not select all text.
            m_1st_valuechanged = true;
            object newvalue = null;
            DataRow r = null;
            // Reads the focused row only while the list is open and that row is inside the visible
            // row range.
            if (drop_state == eDropState.Dropped && DropDown_view.FocusedRowHandle >= 0 && DropDown_view.RowCount > DropDown_view.FocusedRowHandle)
            {
                r = DropDown_view.GetFocusedDataRow();
            }
            if (r != null)
            {
                if (r[ValueColumn] != null)
                    newvalue = r[ValueColumn];
                // The text is written here with filtering enabled, so EditValueChanged raises
                // onDisplayTextChanged. The ChosenValue setter then finds the text already equal
                // and does not raise it again.
                if (r[DisplayColumn] != null)
                    TheTextEditor.Text = r[DisplayColumn].ToString();
            }
            // Closing also clears the column filter that was applied by writing the text just
            // above.
            if (drop_state == eDropState.Dropped)
                eDropState_close();  // 關閉下拉式表列
            // With no usable row the value becomes null, and the setter then shows the text of the
            // row whose value column is null, or clears the editor.
            ChosenValue = newvalue;     // 在執行改變處理時，自動可觸發通知: 進行繫接該控制項的相關値之改變
        }


        private void eDropState_init()
        {
            #region --
            // 下拉框框已存在或控制項為唯讀時不處理
            if (popup_form != null && !popup_form.IsDisposed) return;
            // Only one popup may exist at a time, and a read-only control never opens it.
            if (IsReadOnly) return;

            if (close_img == null)
            {
                close_img = (Image)PluginInterface._static.rm.GetObject("clsClose");
            }
            if (corner_grip_img == null)
            { 
                corner_grip_img = (Image)PluginInterface._static.rm.GetObject("corner_grip");
            }

            // On the first opening the height is computed from the first row's height, e.g. (12
            // rows + 1 header) × 18 px = 234 px, then raised to the minimum height if lower. The
            // 18 px caption strip is added on top.
            if (m_1st_popup == true)
            {
                if (       
                    DropDownDataSet != null && 
                    DropDownDataSet.Tables.IndexOf(tTableDropDown) != -1 && 
                    DropDownDataSet.Tables[tTableDropDown].Rows.Count > 0
                    )
                {
                    // Reading RowsInfo[0] needs at least one row, which the row-count check above
                    // guarantees; with no rows the height keeps its previous value and the minimum
                    // applies.
                    int s = ((DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo)DropDown_view.GetViewInfo()).RowsInfo[0].Bounds.Height;
                    m_popup_height = (DropDown_Rows + (PopupShowHeader ? 1 : 0)) * s;
                }
                if (m_popup_height < PopupMinSize.Height)
                    m_popup_height = PopupMinSize.Height;
                PopupCurrentSize = new Size(m_popup_width, m_popup_height + m_caption_height);
            }
            
            // Later openings reuse PopupCurrentSize, which eDropState_close saves from the last
            // popup.
            m_1st_popup = false;
            // A new form is built each time and takes over the shared grid control, which its
            // OnClosing hands back before the form is disposed.
            popup_form = new DropDownForm(DropDown_grid, 
                corner_grip_img, 
                close_img, 
                PopupMinSize
                );
            popup_form.Bounds = GetDropDownBounds();
            // A single timer is created on first use, with a 100 ms interval, and then restarted
            // on each opening to watch for outside clicks.
            if (top_timer == null) {
                top_timer = new System.Windows.Forms.Timer();
                top_timer.Interval = 100;
                top_timer.Tick += new System.EventHandler(top_timer_Tick);
            }
            if (top_timer.Enabled == false)
                top_timer.Start();
            
            popup_form.FormClosed += new FormClosedEventHandler(drop_form_FormClosed);
            // This subscription is removed again in drop_form_FormClosed, so opening and closing
            // repeatedly does not pile up handlers.
            this.ParentForm.Move += new EventHandler(parent_form_Move);           // To move with the parent form
            
            drop_state = eDropState.Dropping;
            // By default the popup is owned by the form that contains this control; setting
            // popup_owner_form lets a different window own it.
            if (popup_owner_form == null) {
                popup_form.Owner = this.ParentForm;    // <-- Popup 會被抑制在 parentForm. 
            } else {
                popup_form.Owner = popup_owner_form;
            }
            popup_form.Show();
            drop_state = eDropState.Dropped;
            // Once the list is shown, GetDisplayText is called for the current value only for its
            // side effect of focusing that row; its returned text is ignored.
            this.Invalidate();

            // 下拉表開啟時，先將焦點移到目前選定值所在的資料列
            GetDisplayText(ChosenValue);

            #endregion --
        }
        
        public bool LoadDropDownList()
        {
            // Uses the plugin's shared connection; the overload below accepts any other
            // SqlConnection.
            return LoadDropDownList(PluginInterface.FormPlugin.DBRes.conn);
        }
        
        public bool LoadDropDownList(SqlConnection conn_Inner)
        {
            #region --
            // --------------------------------------------------------
            // load the listbox rows from the database
            // --------------------------------------------------------
            if (DB_Query.Trim() == string.Empty)
            {
                // An empty or blank query is reported through onError, and the method returns
                // false without changing the list.
                if (onError != null)
                    onError("Query is not available! Please check.");
                return false;
            }

            // The connection is passed straight to the adapter; Fill opens and closes it if it is
            // closed.
            SqlDataAdapter da = new SqlDataAdapter(DB_Query, conn_Inner);
            {
                // A 300-second command timeout allows slow list queries to finish.
                da.SelectCommand.CommandTimeout = 300;
                da.SelectCommand.CommandType = CommandType.Text;   
                // fill up the DropDown's datasource table
                if (DropDownDataSet.Tables.IndexOf(tTableDropDown) != -1)
                    DropDownDataSet.Tables.Remove(tTableDropDown);
                // The old table is removed before filling, so Fill creates a fresh table named
                // tTableDropDown with the query's schema.
                try
                {
                    da.Fill(DropDownDataSet, tTableDropDown);
                }
                catch (Exception e)
                {
                    da.Dispose();
                    // The error message includes at most the first 20 characters of the query.
                    if (onError != null)
                        onError("Drop-down Query Executed Fail! <- " + e.Message + "\r\nQuery statement: " + DB_Query.Substring(0, Math.Min(20, DB_Query.Length)));
                    return false;
                }
                da.Dispose();
                // The grid is bound only after a successful fill. The match list is not rebuilt
                // here, so AdditionalFilterColumns or UpdateFilterColumns needs calling if it
                // depends on the new columns.
                DropDown_grid.DataSource = DropDownDataSet.Tables[tTableDropDown];
            }
            return true;
            #endregion --
        }
        
        public object GetColumnValue(string field_name)    // 取目前被選取列的某一欄值
        {
            #region --
            // Returns the named field of the row whose value matches ChosenValue, or null when
            // there is no data, no choice, no match or no such field.
            if (DropDown_grid.DataSource == null) return null;
            if (ChosenValue == null) return null;
            DataTable dt = (DataTable)DropDown_grid.DataSource;
            DataRow[] rows = null;
            try
            {
                // The expression form follows ValueColumnType, not the table's real column type,
                // so the two must agree for a match.
                if (ValueColumnType == typeof(string))
                {
                    rows = dt.Select(ValueColumn + " = '" + PluginInterface.FormPlugin.EscapeEqualOperator(ChosenValue.ToString()) + "'");  // 試找出與選定值相同者
                }

                // Numbers go in unquoted via ToString, so with ValueColumnType int and ChosenValue
                // 7 the expression is <ValueColumn> = 7.
                if (ValueColumnType == typeof(int) || ValueColumnType == typeof(decimal) || ValueColumnType == typeof(float) || ValueColumnType == typeof(double))
                {
                    rows = dt.Select(ValueColumn + " = " + ChosenValue.ToString());  // 試找出與選定值相同者
                }

                if (ValueColumnType == typeof(bool) || ValueColumnType == typeof(bool))
                {
                    rows = dt.Select(ValueColumn + " = " + ChosenValue.ToString());  // 試找出與選定值相同者
                }

                // DateTime values are matched through LINQ on the typed field, which avoids
                // building a date literal in the expression.
                if (ValueColumnType == typeof(DateTime))
                {
                    if (ChosenValue != null && ChosenValue != System.DBNull.Value)
                    {
                        var query = from q in dt.AsEnumerable()
                                    where
                                    (q.Field<DateTime>(ValueColumn) == (DateTime)ChosenValue)
                                    select q;
                        if (query.Count() > 0)
                        {
                            // The array is sized to the match count but only its first slot is
                            // filled, and only that first element is read below.
                            rows = new DataRow[query.Count( )];
                            rows[0] = query.ElementAt(0);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (onError != null)
                    onError("OrionLUE_GetColumnValue >> fieldname =" + field_name + ";" + e.Message);
                return null;
            }
            // Exceptions from Select or the LINQ query are reported through onError and give null.
            if(rows != null && rows.Length > 0 && dt.Columns.IndexOf(field_name) != -1)
                return rows[0][field_name];
            #endregion --
            return null;
        }

        public void SetDatasourceFromOutside(DataTable dt)
        {
            // Replaces any previous list table with the caller's table. That table must not
            // already belong to another DataSet, or Tables.Add throws.
            if (DropDownDataSet.Tables.IndexOf(tTableDropDown) != -1)
            {
                DropDownDataSet.Tables.Remove(tTableDropDown);
            }
            // The table is renamed so that every lookup by tTableDropDown finds it.
            dt.TableName = tTableDropDown;
            DropDownDataSet.Tables.Add(dt);
            this.DropDown_grid.DataSource = dt;

            // The match list is rebuilt because it checks column names against this new table.
            UpdateFilterColumns();
        }
        
        public void UpdateFilterColumns()
        {
            #region --
            // Rebuilds the match list: first DisplayColumn, then each AdditionalFilterColumns
            // name, keeping only names that are both a grid column FieldName and a column of the
            // list table.
            m_match_columns.Clear();
            bool colexist = false;
            bool dsexist = false;
            // column exist?
            foreach (GridColumn gcol in DropDown_view.Columns)
            {
                if (gcol.FieldName == DisplayColumn)
                {
                    colexist = true;
                    break;
                }
            }

            // With no tables in the data set, no name can pass the data check, so the list stays
            // empty.
            if (DropDownDataSet != null && DropDownDataSet.Tables.Count > 0)
                foreach (DataColumn dcol in DropDownDataSet.Tables[tTableDropDown].Columns)
                {
                    if (dcol.ColumnName == DisplayColumn)
                    {
                        dsexist = true;
                        break;
                    }
                }
            // For example, if DisplayColumn is a grid column but is not yet loaded in the data, it
            // is left out until the next rebuild after loading.
            if (colexist && dsexist)
                m_match_columns.Add(DisplayColumn);

            if (m_filtersel_clmns != string.Empty)
            {
                foreach (string sname in m_filtersel_clmns.Split(new char[] { ',' }))
                {
                    colexist = false;
                    dsexist = false; 
                    // column exist?
                    foreach (GridColumn gcol in DropDown_view.Columns)
                    {
                        if (gcol.FieldName == sname.Trim())
                        {
                            colexist = true;
                            break;
                        }
                    }

                    if (DropDownDataSet != null && DropDownDataSet.Tables.Count > 0)
                        foreach (DataColumn dcol in DropDownDataSet.Tables[tTableDropDown].Columns)
                        {
                            if (dcol.ColumnName == sname.Trim())
                            {
                                dsexist = true;
                                break;
                            }
                        }
                    // Names are trimmed, so "A, B" matches columns A and B.
                    if (colexist && dsexist)
                        m_match_columns.Add(sname.Trim());
                }
            }
            #endregion --
        }
        /////////////////////////////////////////////////////////////////////////
        // Methods: user defined

        private void eDropState_close()
        {
            // Does nothing when no popup exists, so it is harmless to call twice.
            if (popup_form != null)
            {
                // The filter is cleared so that the next opening shows all rows.
                DropDown_view.ClearColumnsFilter();
                // Saves the popup's current size, including any resize by the user, for the next
                // opening.
                PopupCurrentSize = new Size(popup_form.Width, popup_form.Height);
                drop_state = eDropState.Closing;
                // Close raises FormClosed, whose handler disposes the form and sets drop_state
                // back to Closed.
                popup_form.Close();
                popup_form = null;
                // With the list closed there is nothing to watch, so the timer stops until the
                // next opening.
                if (top_timer != null && top_timer.Enabled == true)
                    top_timer.Stop();
            }
        }

        // 取文字編輯器當前位置
        protected virtual Rectangle GetDropDownBounds()
        {
            // Places the popup directly below the control in screen coordinates, then keeps it
            // inside the screen's working area. If the work area ends at 1920 and the popup is 320
            // px wide at X 1800, it moves to X 1600.
            Rectangle dropDownBounds = new Rectangle(
                this.Parent.PointToScreen(new Point(this.Bounds.X, this.Bounds.Bottom)),
                new Size(PopupCurrentSize.Width, PopupCurrentSize.Height));
            // Uses the working area of the screen containing the popup rectangle, which excludes
            // the taskbar.
            Rectangle workingArea = Screen.GetWorkingArea(dropDownBounds);
            if (dropDownBounds.X < workingArea.X)
                dropDownBounds.X = workingArea.X;
            if (dropDownBounds.Y < workingArea.Y)
                dropDownBounds.Y = workingArea.Y;

            // Shifting happens only if the popup fits on the screen at all; a popup wider than the
            // work area keeps its X.
            if (dropDownBounds.Right > workingArea.Right && workingArea.Width > dropDownBounds.Width)
                dropDownBounds.X = workingArea.Right - dropDownBounds.Width;

            // A popup that runs past the bottom moves up, e.g. Y 1000 with height 252 and a bottom
            // edge of 1040 becomes 788, even if it then covers the control.
            if (dropDownBounds.Bottom > workingArea.Bottom && workingArea.Height > dropDownBounds.Height)
                dropDownBounds.Y = workingArea.Bottom - dropDownBounds.Height;

            return dropDownBounds;
        } 

        internal sealed partial class DropDownForm : Form
        {
            /// <summary>
            /// Builds a borderless form with the given grid filling it above an 18 px bottom strip.
            /// The strip holds a close panel at the left and a resize grip at the right.
            /// </summary>
            public DropDownForm(Control grid, Image corner_img, Image close_img, Size minsz)
            {
                #region --
                this.drop_panel = new Panel();
                this.drop_panel.Height = 18;
                this.drop_panel.BorderStyle = BorderStyle.FixedSingle;
                this.drop_panel.Name = "drop_panel";
                this.drop_panel.Parent = this;
                this.drop_panel.Dock = DockStyle.Bottom;

                // The grip is anchored top-right so it follows the strip's right edge when the
                // form is resized; its mouse handlers drive the resizing.
                this.corner_grip = new Panel();
                this.corner_grip.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                this.corner_grip.BackgroundImage = corner_img;
                this.corner_grip.Cursor = Cursors.SizeNWSE;
                this.corner_grip.Name = "corner_grip";
                this.corner_grip.Width = 16;
                this.corner_grip.Height = 16;
                this.corner_grip.Parent = this.drop_panel;
                this.corner_grip.Top = 1;
                this.corner_grip.Left = this.drop_panel.Width - this.corner_grip.Width - 1;
                this.corner_grip.MouseDown += new MouseEventHandler(this.corner_grip_MouseDown);
                this.corner_grip.MouseMove += new MouseEventHandler(this.corner_grip_MouseMove);
                this.corner_grip.MouseUp += new MouseEventHandler(this.corner_grip_MouseUp);

                // Clicking the close panel calls the same handler as pressing on the resize grip.
                this.panel_close = new Panel();
                this.panel_close.BackgroundImage = close_img;
                this.panel_close.Cursor = Cursors.Hand;
                this.panel_close.Location = new System.Drawing.Point(1, 1);
                this.panel_close.Name = "panel_close";
                this.panel_close.Size = new System.Drawing.Size(16, 16);
                this.panel_close.Parent = this.drop_panel;
                this.panel_close.Click += new EventHandler(this.corner_grip_MouseDown);


                // Borderless, manually positioned and absent from the taskbar, so the form behaves
                // as a drop-down under the editor.
                this.FormBorderStyle = FormBorderStyle.None;
                this.grid_ctrl = grid;
                // Adding the grid here takes it out of its previous container. Fill docking and
                // BringToFront make it take the space above the docked strip.
                this.Controls.Add(this.grid_ctrl);
                this.grid_ctrl.Location = new Point(0, 0);
                this.grid_ctrl.BringToFront();
                this.grid_ctrl.Dock = DockStyle.Fill;

                // Manual start position lets the Bounds set by GetDropDownBounds take effect when
                // the form is shown.
                this.StartPosition = FormStartPosition.Manual;
                this.ShowInTaskbar = false;
                this.MinimumSize = minsz;
                #endregion --
            }

            protected override void OnClosing(CancelEventArgs e)
            {
                #region --
                // Takes the shared grid out of the form before closing, so disposing the form does
                // not dispose the grid that the next popup reuses.
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl == this.grid_ctrl)
                    {
                        this.Controls.Remove(this.grid_ctrl);
                        break;
                    }
                }
                // Closing selects the owner form, so focus returns to the window that holds the
                // editor.
                base.Owner.Select();
                base.OnClosing(e);
                #endregion --
            }

            protected override void OnShown(EventArgs e)
            {
                #region --
                // Adds a 2 px separator just above the bottom strip, anchored so that it stretches
                // with the form.
                Panel panel = new Panel();
                panel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                panel.Width = this.Width - 2;
                panel.Height = 2;
                panel.Parent = this;
                panel.Left = 1;
                panel.Top = (this.drop_panel.Top) - 1;
                panel.BringToFront();
                // Gives activation back to the owner form right after the popup appears, so
                // keyboard input keeps going to the editor while the list is shown.
                Owner.Activate();
                base.OnShown(e);
                #endregion --
            }
            private Control grid_ctrl;
            private Panel drop_panel;
            private Panel corner_grip;
            private Panel panel_close;
            private bool m_resizing;
        }
        #region -- 
        /// <summary>
        /// States of the drop-down list, kept in drop_state.
        /// </summary>
        public enum eDropState
        {
            Closed = 0,
            Closing,
            Dropping,
            Dropped
        }; // 下拉清單的狀態

        /// <summary>
        /// Last left-button state seen by the timer; a tick acts only when the newly read state
        /// differs from it.
        /// </summary>
        private int top_prev_keystate = 0;
        private int top_keystate = 0;
        /// <summary>
        /// Created on the first popup and reused afterwards; it runs only while a list is open.
        /// </summary>
        private System.Windows.Forms.Timer top_timer = null;
        /// <summary>
        /// Optional owner for the popup; when null, the form containing this control owns it.
        /// </summary>
        public Form popup_owner_form = null;
        /// <summary>
        /// The open popup, or null when the list is closed. eDropState_init uses it to avoid
        /// opening a second popup.
        /// </summary>
        private DropDownForm popup_form;
        #endregion --


    }
}
