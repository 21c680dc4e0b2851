// Stand-in for DevExpress WinForms editors (not available here): XtraEditors built on the nearest WinForms controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Vertical }
    public enum ImageLocation { Default, MiddleCenter, MiddleLeft }

    static class Tips
    {
        internal static readonly System.Windows.Forms.ToolTip Tip = new System.Windows.Forms.ToolTip();
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }
        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>
    /// Markup in Text is always parsed here, and only bold and a colour written as font-weight:bold
    /// or color:… inside a tag are rendered. A DevExpress LabelControl treats Text as plain unless
    /// AllowHtmlString is turned on, and this stub has no such property.
    /// </summary>
    public class LabelControl : Label
    {
        const TextFormatFlags Flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix;
        static readonly Regex HtmlTag = new Regex("<[^>]*>");
        LabelAutoSizeMode mode;

        public LabelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); TextAlign = Appearance.TextOptions.HAlignment == HorzAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.TopLeft; Invalidate(); };
        }
        public AppearanceObject Appearance { get; private set; }
        public LabelAutoSizeMode AutoSizeMode { get { return mode; } set { mode = value; Fit(); } }

        // Simple HTML (<span style="font-weight:bold; color:Red">…</span>, entities) as runs of text; a closing tag ends the style.
        static List<Tuple<string, bool, Color>> Runs(string s)
        {
            var runs = new List<Tuple<string, bool, Color>>();
            bool b = false; Color c = Color.Empty; int pos = 0;
            foreach (Match m in HtmlTag.Matches(s))
            {
                if (m.Index > pos) runs.Add(Tuple.Create(WebUtility.HtmlDecode(s.Substring(pos, m.Index - pos)), b, c));
                pos = m.Index + m.Length;
                string a = m.Value.Replace(" ", "").ToLower();
                b = a.Contains("font-weight:bold");
                var cm = Regex.Match(a, @"color:([#\w]+)");
                c = cm.Success ? ColorTranslator.FromHtml(cm.Groups[1].Value) : Color.Empty;
            }
            if (pos < s.Length) runs.Add(Tuple.Create(WebUtility.HtmlDecode(s.Substring(pos)), b, c));
            return runs;
        }

        static bool Styled(List<Tuple<string, bool, Color>> runs) { return runs.Exists(r => r.Item2 || !r.Item3.IsEmpty); }

        Size Measure(int w)
        {
            var runs = Runs(Text);
            string plain = string.Concat(runs.ConvertAll(r => r.Item1));
            if (mode == LabelAutoSizeMode.Vertical)
                return new Size(w, TextRenderer.MeasureText(plain, Font, new Size(Math.Max(1, w - Padding.Horizontal), int.MaxValue), Flags | TextFormatFlags.WordBreak).Height + Padding.Vertical);
            Size z = TextRenderer.MeasureText(plain, Font, Size.Empty, Flags);
            if (Styled(runs))
                using (var bold = new Font(Font, FontStyle.Bold))
                    z.Width = runs.Sum(r => TextRenderer.MeasureText(r.Item1, r.Item2 ? bold : Font, Size.Empty, Flags).Width);
            return new Size(z.Width + Padding.Horizontal, Math.Max(z.Height, Font.Height) + Padding.Vertical);
        }

        void Fit() { SetBounds(Left, Top, Width, Height); }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (mode != LabelAutoSizeMode.None)
            {
                Size z = Measure(width);
                if (mode == LabelAutoSizeMode.Default) width = z.Width;
                height = z.Height;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void OnTextChanged(EventArgs e) { Fit(); base.OnTextChanged(e); Invalidate(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Fit(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            var runs = Runs(Text);
            Rectangle r = new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
            bool center = TextAlign == ContentAlignment.MiddleCenter;
            if (!Styled(runs))
            {
                TextFormatFlags f = Flags | (mode == LabelAutoSizeMode.Vertical ? TextFormatFlags.WordBreak : 0)
                    | (center ? TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter : 0);
                TextRenderer.DrawText(e.Graphics, string.Concat(runs.ConvertAll(t => t.Item1)), Font, r, ForeColor, f);
                return;
            }
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                var widths = runs.ConvertAll(t => TextRenderer.MeasureText(e.Graphics, t.Item1, t.Item2 ? bold : Font, Size.Empty, Flags).Width);
                int x = r.X + (center ? (r.Width - widths.Sum()) / 2 : 0);
                for (int i = 0; i < runs.Count; i++)
                {
                    TextRenderer.DrawText(e.Graphics, runs[i].Item1, runs[i].Item2 ? bold : Font, new Rectangle(x, r.Y, widths[i], r.Height),
                        runs[i].Item3.IsEmpty ? ForeColor : runs[i].Item3, Flags | (center ? TextFormatFlags.VerticalCenter : 0));
                    x += widths[i];
                }
            }
        }
    }

    public class TextEdit : TextBox
    {
        object editValue;
        bool setting;

        public TextEdit()
        {
            Properties = CreateProperties();
            Properties.Changed += (s, e) => ApplyProperties();
            ApplyProperties();
        }
        protected virtual RepositoryItemTextEdit CreateProperties() { return new RepositoryItemTextEdit(); }
        public RepositoryItemTextEdit Properties { get; private set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set { setting = true; try { Text = Display(value); } finally { setting = false; } SetValue(value); }
        }

        void SetValue(object v)
        {
            bool changed = !Equals(v, editValue);
            editValue = v;
            if (changed && EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }

        protected virtual string Display(object v) { return v == null || v is DBNull ? "" : v.ToString(); }
        protected virtual object Parse(string text) { return text; }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!setting) SetValue(Parse(Text));
            base.OnTextChanged(e);
            Invalidate();
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set { if (Properties == null) base.BackColor = value; else Properties.Appearance.BackColor = value; }
        }

        public string ToolTip { get { return Tips.Tip.GetToolTip(this); } set { Tips.Tip.SetToolTip(this, value); } }

        void ApplyProperties()
        {
            var p = Properties;
            AppearanceObject a = p.Appearance, r = p.ReadOnly ? p.AppearanceReadOnly : a;
            ReadOnly = p.ReadOnly;
            BorderStyle = p.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : p.BorderStyle == BorderStyles.Default ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
            base.BackColor = !r.BackColor.IsEmpty ? r.BackColor : !a.BackColor.IsEmpty ? a.BackColor : SystemColors.Window;
            ForeColor = !r.ForeColor.IsEmpty ? r.ForeColor : !a.ForeColor.IsEmpty ? a.ForeColor : SystemColors.WindowText;
            if ((r.Font ?? a.Font) != null) Font = r.Font ?? a.Font;
            HorzAlignment h = a.TextOptions.HAlignment;
            TextAlign = h == HorzAlignment.Center ? HorizontalAlignment.Center : h == HorzAlignment.Default && this is CalcEdit ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            var memo = p as RepositoryItemMemoEdit;
            if (memo != null) ScrollBars = memo.ScrollBars;
            Invalidate();
        }

        // Grey NullText / NullValuePrompt while the editor is empty.
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg != 0x000F || Text.Length > 0 || Focused) return;
            var p = Properties;
            string prompt = editValue == null || editValue is DBNull ? (string.IsNullOrEmpty(p.NullValuePrompt) ? p.NullText : p.NullValuePrompt)
                : p.NullValuePromptShowForEmptyValue ? p.NullValuePrompt : null;
            if (string.IsNullOrEmpty(prompt)) return;
            using (var g = CreateGraphics())
                TextRenderer.DrawText(g, prompt, Font, ClientRectangle, SystemColors.GrayText, TextFormatFlags.NoPadding | TextFormatFlags.Left);
        }

        protected override void OnEnter(EventArgs e) { base.OnEnter(e); Invalidate(); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); Invalidate(); }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = true; WordWrap = true; AcceptsReturn = true; }
        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemMemoEdit(); }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
        public object GetViewInfo() { return new MemoEditViewInfo(this); }
    }

    /// <summary>
    /// This is a plain text box that opens no calculator popup and accepts only digits, minus and
    /// the decimal separator as typed characters. ShowDropDown, Mask, EditFormat and
    /// AllowMouseWheel in its properties are stored but never read, whereas DevExpress CalcEdit
    /// offers a popup calculator.
    /// </summary>
    public class CalcEdit : TextEdit
    {
        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemCalcEdit(); }
        public new RepositoryItemCalcEdit Properties { get { return (RepositoryItemCalcEdit)base.Properties; } }

        public decimal Value
        {
            get { object v = EditValue; return v == null || v is DBNull ? 0m : Convert.ToDecimal(v); }
            set { EditValue = value; }
        }

        protected override string Display(object v) { return Properties.DisplayFormat.Format(v); }

        protected override object Parse(string text)
        {
            var nf = NumberFormatInfo.CurrentInfo;
            text = Regex.Replace(text.Replace(nf.NumberGroupSeparator, ""), "[^0-9\\-" + Regex.Escape(nf.NumberDecimalSeparator) + "]", "");
            decimal d;
            return decimal.TryParse(text, NumberStyles.Number, nf, out d) ? d : 0m;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '-'
                && e.KeyChar.ToString() != NumberFormatInfo.CurrentInfo.NumberDecimalSeparator) e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e) { base.OnLeave(e); EditValue = EditValue; }
    }

    public class LookUpEdit : ComboBox
    {
        object editValue, builtSource;
        string builtMembers;
        DataTable table;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            FlatStyle = FlatStyle.Flat;
            Properties = new RepositoryItemLookUpEdit();
            Properties.Changed += (s, e) => ApplyProperties();
        }
        public RepositoryItemLookUpEdit Properties { get; private set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                bool changed = !Equals(editValue, value);
                editValue = value;
                Sync();
                if (changed && EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            }
        }

        void ApplyProperties()
        {
            var p = Properties;
            p.Appearance.ApplyTo(this);
            if (p.PopupWidth > 0) DropDownWidth = Math.Max(Width, p.PopupWidth);
            string members = p.DisplayMember + "|" + p.ValueMember;
            if (p.DataSource == builtSource && members == builtMembers) return;
            builtSource = p.DataSource; builtMembers = members;
            // Only a DataTable fills the list. Any other DataSource, such as a list of objects or
            // a BindingSource, leaves it empty, so EditValue never matches a row. DevExpress
            // LookUpEdit accepts those sources too.
            table = p.DataSource as DataTable;
            Items.Clear();
            if (table != null && table.Columns.Contains(p.DisplayMember))
                foreach (DataRow r in table.Rows) Items.Add(r[p.DisplayMember].ToString());
            Sync();
        }

        static bool Same(object a, object b)
        {
            return Equals(a, b) || a != null && b != null && !(a is DBNull) && !(b is DBNull) && a.ToString() == b.ToString();
        }

        void Sync()
        {
            int index = -1;
            if (table != null && table.Columns.Contains(Properties.ValueMember))
                for (int i = 0; i < table.Rows.Count && index < 0; i++)
                    if (Same(table.Rows[i][Properties.ValueMember], editValue)) index = i;
            if (index < Items.Count) SelectedIndex = index;
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            if (SelectedIndex >= 0 && table != null) EditValue = table.Rows[SelectedIndex][Properties.ValueMember];
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit();
            Properties.Changed += (s, e) => { Text = Properties.Caption; Properties.Appearance.ApplyTo(this); };
        }
        public RepositoryItemCheckEdit Properties { get; private set; }
    }

    public class SimpleButton : Button
    {
        BorderStyles style;
        ImageLocation location;

        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel();
        }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public string ToolTip { get { return Tips.Tip.GetToolTip(this); } set { Tips.Tip.SetToolTip(this, value); } }

        public BorderStyles ButtonStyle
        {
            get { return style; }
            set
            {
                style = value;
                FlatStyle = value == BorderStyles.Default ? FlatStyle.Standard : FlatStyle.Flat;
                FlatAppearance.BorderSize = value == BorderStyles.NoBorder ? 0 : 1;
            }
        }

        public ImageLocation ImageLocation
        {
            get { return location; }
            set
            {
                location = value;
                ImageAlign = value == ImageLocation.MiddleLeft ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
                TextImageRelation = value == ImageLocation.MiddleLeft ? TextImageRelation.ImageBeforeText : TextImageRelation.Overlay;
            }
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;

        public PanelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel();
            BorderStyle = BorderStyles.Default;
        }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// ShowCaption and CaptionLocation are stored but never read, so no caption is drawn, and
    /// ShowCaption starts false. A DevExpress GroupControl shows its caption bar by default.
    /// </summary>
    public class GroupControl : PanelControl
    {
        public bool ShowCaption { get; set; }
        public Locations CaptionLocation { get; set; }
    }

    public class PictureEdit : PictureBox
    {
        object editValue;

        public PictureEdit()
        {
            Properties = new RepositoryItemPictureEdit();
            Properties.Changed += (s, e) => Fit();
            Fit();
        }
        public RepositoryItemPictureEdit Properties { get; private set; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                var bytes = value as byte[];
                Image = bytes != null ? Image.FromStream(new MemoryStream(bytes)) : value as Image;
                Fit();
            }
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); Fit(); }

        // Squeeze: natural size, shrunk proportionally when larger than the control.
        void Fit()
        {
            if (Properties == null) return;
            BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
            bool squeeze = Properties.SizeMode == PictureSizeMode.Squeeze;
            bool larger = Image != null && (Image.Width > ClientSize.Width || Image.Height > ClientSize.Height);
            SizeMode = !squeeze ? PictureBoxSizeMode.Normal : larger ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.CenterImage;
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat }
    public enum ShowDropDown { SingleClick, Never }
    public enum CameraMenuItemVisibility { Auto }
    public enum PictureSizeMode { Clip, Squeeze }
    public enum ButtonPredefines { Combo }

    /// <summary>
    /// The kind is ignored and the Buttons list is never read, so no button is added to the editor,
    /// whereas DevExpress draws each editor button.
    /// </summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { }
    }

    /// <summary>
    /// Both constructors ignore their arguments and the Columns list is never read, so the
    /// drop-down shows only the DisplayMember text. DevExpress shows these columns in the lookup
    /// popup.
    /// </summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) { }
        public LookUpColumnInfo(string fieldName, int width, string caption) { }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public string EditMask { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        BorderStyles borderStyle;
        bool readOnly;
        string nullText = "";

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceReadOnly = new AppearanceObject();
            Appearance.Changed += Raise;
            AppearanceReadOnly.Changed += Raise;
            LookAndFeel = new UserLookAndFeel();
        }
        internal event EventHandler Changed;
        void Raise(object sender, EventArgs e) { if (Changed != null) Changed(this, EventArgs.Empty); }
        protected void Set<T>(ref T field, T value) { field = value; Raise(this, EventArgs.Empty); }

        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceReadOnly { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public BorderStyles BorderStyle { get { return borderStyle; } set { Set(ref borderStyle, value); } }
        public bool ReadOnly { get { return readOnly; } set { Set(ref readOnly, value); } }
        public string NullText { get { return nullText; } set { Set(ref nullText, value); } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        string prompt = "";
        bool promptForEmpty;
        public string NullValuePrompt { get { return prompt; } set { Set(ref prompt, value); } }
        public bool NullValuePromptShowForEmptyValue { get { return promptForEmpty; } set { Set(ref promptForEmpty, value); } }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        ScrollBars scrollBars = ScrollBars.Vertical;
        public ScrollBars ScrollBars { get { return scrollBars; } set { Set(ref scrollBars, value); } }
    }

    public class RepositoryItemCalcEdit : RepositoryItemTextEdit
    {
        public RepositoryItemCalcEdit() { DisplayFormat = new FormatInfo(); EditFormat = new FormatInfo(); Mask = new MaskProperties(); }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public MaskProperties Mask { get; private set; }
        public bool AllowMouseWheel { get; set; }
        public ShowDropDown ShowDropDown { get; set; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItem
    {
        object dataSource;
        string displayMember, valueMember;
        int popupWidth;
        public RepositoryItemLookUpEdit() { Buttons = new List<EditorButton>(); Columns = new List<LookUpColumnInfo>(); }
        public List<EditorButton> Buttons { get; private set; }
        public List<LookUpColumnInfo> Columns { get; private set; }
        public object DataSource { get { return dataSource; } set { Set(ref dataSource, value); } }
        public string DisplayMember { get { return displayMember; } set { Set(ref displayMember, value); } }
        public string ValueMember { get { return valueMember; } set { Set(ref valueMember, value); } }
        public int PopupWidth { get { return popupWidth; } set { Set(ref popupWidth, value); } }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption;
        public string Caption { get { return caption; } set { Set(ref caption, value); } }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        PictureSizeMode sizeMode;
        /// <summary>
        /// This is stored but never read. DevExpress PictureEdit uses it to show or hide a camera
        /// item in its context menu.
        /// </summary>
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
        public PictureSizeMode SizeMode { get { return sizeMode; } set { Set(ref sizeMode, value); } }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public interface IHeightAdaptable
    {
        int CalcHeight(GraphicsCache cache, int width);
    }

    public class MemoEditViewInfo : IHeightAdaptable
    {
        readonly MemoEdit memo;
        internal MemoEditViewInfo(MemoEdit memo) { this.memo = memo; }
        public Rectangle MaskBoxRect { get { return memo.ClientRectangle; } }
        public Rectangle ClientRect { get { return memo.ClientRectangle; } }
        public ObjectPainter BorderPainter { get { return new ObjectPainter((memo.Height - memo.ClientSize.Height) / 2); } }

        public int CalcHeight(GraphicsCache cache, int width)
        {
            return TextRenderer.MeasureText(cache.Graphics, memo.Text + " ", memo.Font, new Size(Math.Max(1, width), int.MaxValue),
                TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl).Height;
        }
    }
}
