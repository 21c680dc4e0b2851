/*
 * Drives the supplier and product lookup boxes of the main plugin form, and checks how the
 * drop-down opens, filters, highlights, picks, resizes and closes. The tests work through the
 * lookup's private key handler, text changes, grid window messages and popup controls. Every test
 * except the culture one goes through WithMain, which starts a fresh database, opens the main form
 * on the shared UI thread, reads the two lookup fields by reflection and hands them to the test.
 * Each helper pumps messages after acting, so the lookup's reactions have run before the
 * assertions read its state.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using static Sto_Order_Buy.Tests.Orion;

namespace Sto_Order_Buy.Tests
{
    // OrionLUE as PMain uses it: luePartner (suppliers) and lueProd (product search)
    public class LookupTests
    {
        /// <summary>
        /// Calls the private KeyDown handler directly, so no real focus or keyboard input is
        /// needed, then pumps 50 ms so that anything the handler queued has run.
        /// </summary>
        static void Key(OrionLUE l, Keys k) { Call(l, "TheTextEditor_KeyDown", l.TheTextEditor, new KeyEventArgs(k)); Pump(50); }
        /// <summary>
        /// A D0 key press comes before the text change, as a typed character would. The lookup's
        /// reaction to the new text then gets 50 ms of pumping.
        /// </summary>
        static void Type(OrionLUE l, string s) { Key(l, Keys.D0); l.TheTextEditor.Text = s; Pump(50); }
        static Form Popup(OrionLUE l) { return Field<Form>(l, "popup_form"); }
        /// <summary>
        /// Reads one column from each row the grid view currently shows, in view order. The result
        /// therefore reflects the active filter, not the whole drop-down table.
        /// </summary>
        static string[] Rows(OrionLUE l, string col) { return Enumerable.Range(0, l.DropDown_view.RowCount).Select(i => l.DropDown_view.GetDataRow(i)[col].ToString()).ToArray(); }
        /// <summary>
        /// Display text of the focused row.
        /// </summary>
        static string Focused(OrionLUE l) { return l.DropDown_view.GetFocusedDataRow()[l.DisplayColumn].ToString(); }

        /// <summary>
        /// The form is closed in finally even when the test fails, so it does not stay open on the
        /// shared UI thread into the next test.
        /// </summary>
        static void WithMain(Action<PMain, OrionLUE, OrionLUE> test)
        {
            StartDb();
            Ui(() =>
            {
                PMain main = OpenMain();
                try { test(main, Field<OrionLUE>(main, "luePartner"), Field<OrionLUE>(main, "lueProd")); }
                finally { main.Close(); }
            });
        }

        [Fact]
        public void Typing_opens_the_drop_down_filters_and_highlights()
        {
            WithMain((main, partner, prod) =>
            {
                // Two typed characters both open the drop-down and filter it. The popup form must
                // take the size the lookup records as current, and that size must not be below its
                // minimum height.
                Type(prod, "ус");
                Assert.Equal(OrionLUE.eDropState.Dropped, prod.drop_state);
                Assert.Equal(prod.PopupCurrentSize, Popup(prod).Size);
                Assert.Equal(500, prod.PopupCurrentSize.Width);   // columns 100+250+50+80, +20
                Assert.True(prod.PopupCurrentSize.Height >= prod.PopupMinSize.Height);
                string[] names = Rows(prod, "branch_name");
                Assert.NotEmpty(names);
                // The default rule is contains: each remaining name holds the typed text anywhere,
                // ignoring case.
                Assert.All(names, n => Assert.Contains("ус", n.ToLower()));
                GridControl grid = prod.DropDown_grid;
                // The grid is drawn to a bitmap and scanned for pure yellow pixels, which is how
                // the highlight of the matched text is detected. Index i maps to x = i % width and
                // y = i / width; with a width of 500, i = 1203 is pixel (203, 2).
                using (Bitmap b = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
                    Assert.Contains(Enumerable.Range(0, b.Width * b.Height), i => b.GetPixel(i % b.Width, i / b.Width).ToArgb() == Color.Yellow.ToArgb());
                }
            });
        }

        [Fact]
        public void Filter_rules_contains_or_starts_with_on_display_and_additional_columns()
        {
            WithMain((main, partner, prod) =>
            {
                // Listing pack_barcode as an additional filter column lets a barcode that appears
                // in no display name still match.
                prod.AdditionalFilterColumns = "pack_barcode";
                Type(prod, "8652000000121");   // in the additional column only
                Assert.Equal(new[] { "8652000000121" }, Rows(prod, "pack_barcode"));
                Type(prod, "0.5л");
                Assert.Contains("Ус 0.5л", Rows(prod, "branch_name"));
                // With contains off, matching is by prefix. "0.5" begins no name, so the view is
                // empty, while "Ус" keeps only names that start with it.
                prod.IsFilterByContains = false;
                Type(prod, "0.5");
                Assert.Empty(Rows(prod, "branch_name"));
                Type(prod, "Ус");
                Assert.All(Rows(prod, "branch_name"), n => Assert.StartsWith("Ус", n));
                // Clearing the text removes the filter, so the view again shows every row of the
                // drop-down table.
                prod.TheTextEditor.Text = "";
                Pump(50);
                Assert.Equal(prod.DropDownDataSet.Tables[prod.tTableDropDown].Rows.Count, prod.DropDown_view.RowCount);
            });
        }

        [Fact]
        public void Arrows_move_Enter_and_click_pick_Escape_closes()
        {
            WithMain((main, partner, prod) =>
            {
                object picked = null;
                // The handler records any picked value, so an Escape (no pick) can be told apart
                // from a Return (pick).
                partner.onValueChanged += v => picked = v;
                Key(partner, Keys.Down);                      // opens
                // After the opening Down, two Downs and one Up leave focus one row below where the
                // list opened.
                Key(partner, Keys.Down); Key(partner, Keys.Down); Key(partner, Keys.Up);
                DataRow row = partner.DropDown_view.GetFocusedDataRow();
                Key(partner, Keys.Escape);
                Assert.Equal(OrionLUE.eDropState.Closed, partner.drop_state);
                Assert.Null(picked);
                // After Escape, reopening and moving one row down reaches the same row as before.
                // Opening therefore starts from the same place, not from where Escape left the
                // focus.
                Key(partner, Keys.Down); Key(partner, Keys.Down);
                Assert.Same(row, partner.DropDown_view.GetFocusedDataRow());
                // Return picks the focused row. ChosenValue and the event carry its branch_code,
                // and the box shows its branch_name. The form's private lastSuppId is polled with
                // Until, since it may be set after the pick returns.
                Key(partner, Keys.Return);
                Assert.Equal(OrionLUE.eDropState.Closed, partner.drop_state);
                Assert.Equal(row["branch_code"], partner.ChosenValue);
                Assert.Equal(row["branch_code"], picked);
                Assert.Equal(row["branch_name"].ToString(), partner.DisplayText);
                Until(() => Field<int>(main, "lastSuppId") == Convert.ToInt32(row["branch_code"]));

                Type(prod, "ус");
                bool clicked = false;
                prod.onDropDownList_Click += () => clicked = true;
                GridControl grid = prod.DropDown_grid;
                // Second cell of the second row. Its row's pack_barcode is expected as the chosen
                // value, so pack_barcode is this lookup's value column.
                Rectangle cell = grid.GetCellDisplayRectangle(1, 1, false);
                string second = Rows(prod, "pack_barcode")[1];
                // Packs the point as the message lParam: y in the high 16 bits, x in the low. For
                // a cell at (10, 20) this gives (23 << 16) | 13.
                int xy = (cell.Y + 3) << 16 | (cell.X + 3);
                // Sends button-down and then button-up straight to the grid's window procedure.
                // The down message carries 1 as wParam and the up message 0.
                foreach (int msg in new[] { 0x201, 0x202 })
                {
                    Message m = Message.Create(grid.Handle, msg, (IntPtr)(msg == 0x201 ? 1 : 0), (IntPtr)xy);
                    Call(grid, "WndProc", m);
                }
                Pump(100);
                Assert.True(clicked);
                Assert.Equal(OrionLUE.eDropState.Closed, prod.drop_state);
                Assert.Equal(second, prod.ChosenValue);
            });
        }

        [Fact]
        public void Corner_grip_resizes_close_icon_closes_and_leaving_the_box_closes()
        {
            WithMain((main, partner, prod) =>
            {
                Key(partner, Keys.Down);
                Form popup = Popup(partner);
                Size before = popup.Size;
                // The grip reads the screen cursor, not the event coordinates, which are all zero.
                // Moving the cursor from (300, 300) to (260, 240) is a change of -40 across and
                // -60 down, and the popup shrinks by exactly that.
                Control grip = Field<Control>(popup, "corner_grip");
                Cursor.Position = new Point(300, 300);
                Call(grip, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Cursor.Position = new Point(260, 240);
                Call(grip, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                Call(grip, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal(new Size(before.Width - 40, before.Height - 60), popup.Size);

                // After Escape and reopening, the popup keeps the dragged size instead of
                // returning to its earlier one.
                Key(partner, Keys.Escape);
                Key(partner, Keys.Down);
                Assert.Equal(new Size(before.Width - 40, before.Height - 60), Popup(partner).Size);   // size kept
                // Clicking the close panel closes the drop-down and disposes the popup form
                // itself.
                Call(Field<Control>(Popup(partner), "panel_close"), "OnClick", EventArgs.Empty);
                Pump(100);
                Assert.Equal(OrionLUE.eDropState.Closed, partner.drop_state);
                Assert.True(popup.IsDisposed);

                // Moving focus to the product box while the supplier list is open must close that
                // list.
                partner.TheTextEditor.Select();
                Key(partner, Keys.Down);
                prod.TheTextEditor.Select();
                Pump(100);
                Assert.Equal(OrionLUE.eDropState.Closed, partner.drop_state);
            });
        }

        [Fact]
        public void Browse_button_runs_the_search_close_button_closes_the_drop_down()
        {
            WithMain((main, partner, prod) =>
            {
                // Browse with one typed character closes the drop-down and raises the
                // two-character message. The box is only caught on a tick of the WatchMessageBoxes
                // timer, hence the wait for it.
                Type(prod, "у");
                Call(prod.btBrowse, "OnClick", EventArgs.Empty);
                Assert.Equal(OrionLUE.eDropState.Closed, prod.drop_state);
                Until(() => Messages.Count > 0, 3000);
                Assert.Contains("Please input at least Two characters to search", Messages);

                Key(partner, Keys.Down);
                Call(partner.btClose, "OnClick", EventArgs.Empty);
                Assert.Equal(OrionLUE.eDropState.Closed, partner.drop_state);
            });
        }

        [Fact]
        public void Choosing_a_date_or_decimal_value_shows_its_text_in_a_comma_culture()
        {
            Ui(() =>
            {
                // The thread switches to German culture, where decimals use a comma, and is
                // restored in finally because every test shares the UI thread.
                System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try
                {
                    // Runs once with two dates and once with two decimals. The value column's type
                    // is taken from the first value.
                    foreach (object[] values in new[] { new object[] { new DateTime(2024, 1, 2), new DateTime(2024, 3, 4, 5, 6, 7) }, new object[] { 1.5m, 2.25m } })
                    {
                        // A standalone lookup, not part of the main form. Setting ChosenValue to
                        // the second value must find that row and show "second" under this
                        // culture.
                        OrionLUE l = new OrionLUE { ValueColumn = "v", DisplayColumn = "name" };
                        DataTable dt = new DataTable();
                        dt.Columns.Add("v", values[0].GetType());
                        dt.Columns.Add("name");
                        dt.Rows.Add(values[0], "first");
                        dt.Rows.Add(values[1], "second");
                        l.SetDatasourceFromOutside(dt);
                        l.ChosenValue = values[1];
                        Assert.Equal("second", l.TheTextEditor.Text);
                        l.Dispose();
                    }
                }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
            });
        }

        [Fact]
        public void Setting_DisplayText_focuses_the_row_with_that_text()
        {
            WithMain((main, partner, prod) =>
            {
                // Setting DisplayText focuses the row whose display column holds that text.
                prod.DisplayText = "Сүү 1л";
                Assert.Equal("Сүү 1л", Focused(prod));
                partner.DisplayText = "Цэвэр Гэр ХХК";   // value column branch_code is a number
                Assert.Equal("Цэвэр Гэр ХХК", Focused(partner));
            });
        }
    }
}
