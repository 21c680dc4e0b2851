// Stand-in for DevExpress WinForms (not available here): appearance, formatting, drawing and look-and-feel helpers.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center }
    public enum VertAlignment { Default, Center }
    public enum WordWrap { Default, NoWrap }
    public enum FormatType { None, Numeric, Custom }
    public enum DefaultBoolean { Default, False }
    public enum Locations { Default, Right }

    public class AppearanceObject
    {
        Color back, fore;
        Font font;
        public event EventHandler Changed;
        public AppearanceObject() { Options = new AppearanceOptions(); TextOptions = new TextOptions(this); }
        /// <summary>
        /// The Use flags are only stored, and nothing in these stubs reads them, so any colour or
        /// font that is set takes effect. In DevExpress, setting BackColor, ForeColor or Font also
        /// turns on the matching Use flag, and the flags decide whether the value is applied.
        /// </summary>
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public Color BackColor { get { return back; } set { back = value; OnChanged(); } }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get { return fore; } set { fore = value; OnChanged(); } }
        public Color BorderColor { get; set; }
        public Font Font { get { return font; } set { font = value; OnChanged(); } }
        internal void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        public void FillRectangle(GraphicsCache cache, Rectangle r)
        {
            using (var b = new SolidBrush(back.IsEmpty ? SystemColors.Window : back)) cache.Graphics.FillRectangle(b, r);
        }

        internal void CopyTo(AppearanceObject a)
        {
            if (!back.IsEmpty) a.back = back;
            if (!fore.IsEmpty) a.fore = fore;
            if (font != null) a.font = font;
            if (TextOptions.HAlignment != HorzAlignment.Default) a.TextOptions.HAlignment = TextOptions.HAlignment;
        }

        // Applies the colours and font that were given to a WinForms control.
        internal void ApplyTo(Control c)
        {
            if (!back.IsEmpty) c.BackColor = back;
            if (!fore.IsEmpty) c.ForeColor = fore;
            if (font != null) c.Font = font;
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        readonly AppearanceObject owner;
        HorzAlignment h;
        internal TextOptions(AppearanceObject owner) { this.owner = owner; }
        public HorzAlignment HAlignment { get { return h; } set { h = value; owner.OnChanged(); } }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    public class FormatInfo
    {
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }

        internal string Format(object v)
        {
            if (v == null || v is DBNull) return "";
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return v.ToString();
            if (FormatString.Contains("{")) return string.Format(FormatString, v);
            var f = v as IFormattable;
            return f != null ? f.ToString(FormatString, null) : v.ToString();
        }
    }

    public class XPaint
    {
        const TextFormatFlags Flags = TextFormatFlags.NoPadding | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix;

        public void DrawMultiColorString(GraphicsCache cache, Rectangle bounds, string text, string matchedText, AppearanceObject appearance,
            Color foreColor, Color backColor, bool containsString, int startIndex)
        {
            Graphics g = cache.Graphics;
            Font font = appearance.Font ?? Control.DefaultFont;
            Color fore = appearance.ForeColor.IsEmpty ? SystemColors.WindowText : appearance.ForeColor;
            int len = Math.Min(matchedText.Length, text.Length - startIndex);
            string[] parts = { text.Substring(0, startIndex), text.Substring(startIndex, len), text.Substring(startIndex + len) };
            int x = bounds.X + 2;
            for (int i = 0; i < 3; i++)
            {
                int w = parts[i].Length == 0 ? 0 : TextRenderer.MeasureText(g, parts[i], font, bounds.Size, Flags).Width;
                var r = new Rectangle(x, bounds.Y, w, bounds.Height);
                if (i == 1)
                    using (var b = new SolidBrush(backColor)) g.FillRectangle(b, r);
                TextRenderer.DrawText(g, parts[i], font, r, i == 1 ? foreColor : fore, Flags);
                x += w;
            }
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics g) { Graphics = g; Paint = new XPaint(); }
        public Graphics Graphics { get; private set; }
        public XPaint Paint { get; private set; }
        public void Dispose() { Graphics.Dispose(); }
    }

    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
    }

    public class ObjectPainter
    {
        readonly int border;
        internal ObjectPainter(int border) { this.border = border; }
        public Rectangle CalcBoundsByClientRectangle(ObjectInfoArgs e)
        {
            Rectangle r = e.Bounds;
            r.Inflate(border, border);
            return r;
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Default, Flat }

    /// <summary>
    /// SkinName, Style and UseDefaultLookAndFeel are only stored, and no stub control here reads
    /// them. DevExpress paints its controls with the chosen skin or style.
    /// </summary>
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Count }

    public class CurrencyDataController
    {
        public static bool DisableThreadingProblemsDetection { get; set; }
    }
}
