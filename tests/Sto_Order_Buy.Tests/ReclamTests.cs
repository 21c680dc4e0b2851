/*
 * Drives the big ad panel inside a main form opened over a seeded database, reading and writing
 * its private fields by reflection. Ads produces SQL that clears the HUGE ads and inserts four
 * rows, and writes the two bitmaps they point at. Open seeds the database with that SQL, opens the
 * form, stores the panel in the shared static field and sets its timer tick. Shown, Wide, Tall and
 * Yellow read that stored panel, so Open must run before them. Each test runs inside Ui, polls
 * with Until and closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PluginInterface;
using Xunit;
using static Sto_Order_Buy.Tests.Orion;

namespace Sto_Order_Buy.Tests
{
    // The big ad panel (_ReclamPanelHuge) inside PMain: three ads of warehouse line 1 (the second one's image is missing),
    // and one of another line.
    public class ReclamTests
    {
        static string Ads()
        {
            // The bitmaps give one image that fits at its natural 120x60 size and one that is far
            // taller than any container, so Wide and Tall can tell which ad is drawn.
            string dir = Path.Combine(Path.GetTempPath(), "reclam_tests");
            Directory.CreateDirectory(dir);
            new Bitmap(120, 60).Save(Path.Combine(dir, "wide.png"), ImageFormat.Png);
            new Bitmap(100, 3000).Save(Path.Combine(dir, "tall.png"), ImageFormat.Png);
            string row = "INSERT INTO reclam (reclam_id, partner_id, adver_kind, image_path, title, order_seq, start_date, warehouse_id) VALUES ({0}, {1}, N'HUGE', N'{2}', N'{3}', {4}, '2024-01-02 03:04:05', {5})";
            // Image paths are stored as absolute file URIs; 902 points at a file that is never
            // written.
            Func<string, string> url = f => new Uri(Path.Combine(dir, f)).AbsoluteUri;
            return "DELETE FROM reclam WHERE adver_kind = N'HUGE'" + Environment.NewLine + string.Join(Environment.NewLine,
                string.Format(row, 901, 1, url("wide.png"), "Кола 1л", 1, "NULL"),
                string.Format(row, 902, 2, url("missing.png"), "Шүдний оо 100мл", 2, "NULL"),
                string.Format(row, 903, 2, url("tall.png"), "Шингэн саван 1л", 3, "NULL"),
                string.Format(row, 904, 1, url("wide.png"), "Ус 0.5л", 4, "2"));
        }

        static _ReclamPanelHuge panel;
        static T F<T>(string name) { return Field<T>(panel, name); }
        /// <summary>
        /// GetField returns null for an unknown name, so a wrong name fails here with a
        /// NullReferenceException.
        /// </summary>
        static void Set(string name, object v) { typeof(_ReclamPanelHuge).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panel, v); }
        /// <summary>
        /// The yellow bullet marks the current ad and its Tag holds that ad's index; Single throws
        /// if no bullet or more than one is yellow.
        /// </summary>
        static int Yellow() { return (int)F<Panel>("_bottomPanel").Controls.Cast<Control>().Single(c => c.BackColor == Color.Yellow).Tag; }
        /// <summary>
        /// A selected index alone is not enough: the worker must also be idle, meaning the image
        /// load for that index has finished.
        /// </summary>
        static bool Shown(int i) { return F<int>("_selectedReclam") == i && !F<BackgroundWorker>("_reclamWorker").IsBusy; }
        /// <summary>
        /// True when the image was scaled down to the container's height.
        /// </summary>
        static bool Tall() { return F<Panel>("_panelReclam").Height == F<Panel>("_panelImageContainer").Height; }
        /// <summary>
        /// The exact natural size of wide.png, so the image was not scaled.
        /// </summary>
        static bool Wide() { return F<Panel>("_panelReclam").Width == 120 && F<Panel>("_panelReclam").Height == 60; }
        static void Click(Control c) { Call(c, "OnClick", EventArgs.Empty); }
        /// <summary>
        /// The id minus 900 gives the sequence part, e.g. 903 gives new_reclam_903_3_3456789
        /// followed by the date part.
        /// </summary>
        static string Cache(int id) { return Application.StartupPath + @"\Images_cache\new_reclam_" + id + "_" + (id - 900) + "_" + (id == 901 ? "2345678" : "3456789") + "_2024-01-02_03-04-05.png"; }

        static PMain Open(int tick)
        {
            StartDb(Ads());
            PMain main = OpenMain();
            panel = (_ReclamPanelHuge)main.Controls.Find("reclamPanel", true)[0];
            // The tick is set after the form opens; 1 makes rotation run quickly, while 100000
            // keeps it still so only clicks change the ad.
            Set("_timerTick", tick);
            return main;
        }

        [Fact]
        public void Loads_the_ads_of_the_warehouse_line_and_starts()
        {
            Ui(() =>
            {
                PMain main = Open(10);
                // 904 is left out because its warehouse_id is 2; the others come back in order_seq
                // order.
                Assert.Equal(new[] { 901, 902, 903 }, F<DataSet>("_ds").Tables["LANRORIO_Reclams"].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["id"])));
                // One bullet per loaded ad.
                Assert.Equal(3, F<Panel>("_bottomPanel").Controls.Count);
                Assert.NotNull(F<PictureBox>("_pictureBoxArrowLeft"));
                Assert.True(panel.Visible && F<Timer>("_timerReclam").Enabled);
                Assert.True(Until(() => Shown(0) && Wide()));
                Assert.Empty(Messages);
                main.Close();
            });
        }

        [Fact]
        public void Rotates_loads_in_background_caches_and_goes_on_after_a_failed_image()
        {
            // Removing the cached copies first shows that loading writes them again.
            File.Delete(Cache(901));
            File.Delete(Cache(903));
            Ui(() =>
            {
                PMain main = Open(1);
                Assert.True(Until(() => Shown(0) && Wide()));
                Assert.Equal(0, Yellow());
                Assert.True(File.Exists(Cache(901)));
                // Index 1 has no image file, so reaching index 2 shows rotation continues past a
                // failed load; the longer timeout covers that extra step.
                Assert.True(Until(() => Shown(2) && Tall(), 30000));
                Assert.Equal(2, Yellow());
                // Width follows tall.png's 100:3000 ratio, within 1 pixel; a 600-pixel container
                // gives a width of 20.
                Assert.Equal(F<Panel>("_panelImageContainer").Height * 100 / 3000, F<Panel>("_panelReclam").Width, 1.0);
                Assert.True(File.Exists(Cache(903)));
                main.Close();
            });
        }

        [Fact]
        public void Arrows_and_bullets_show_the_previous_next_or_chosen_ad()
        {
            Ui(() =>
            {
                PMain main = Open(100000);
                Assert.True(Until(() => Shown(0) && Wide()));
                Click(F<PictureBox>("_pictureBoxArrowRight"));
                Assert.True(Until(() => Shown(1)));
                Assert.Equal(1, Yellow());
                Click(F<PictureBox>("_pictureBoxArrowLeft"));
                Assert.True(Until(() => Shown(0)));
                // Going left from the first ad wraps round to the last, index 2.
                Click(F<PictureBox>("_pictureBoxArrowLeft"));
                Assert.True(Until(() => Shown(2) && Tall()));
                Assert.Equal(2, Yellow());
                // Bullets are named panelSmall followed by their index.
                Click(F<Panel>("_bottomPanel").Controls["panelSmall0"]);
                Assert.True(Until(() => Shown(0) && Wide()));
                Assert.Equal(0, Yellow());
                main.Close();
            });
        }

        [Fact]
        public void A_click_on_the_ad_opens_its_partner_and_product()
        {
            Ui(() =>
            {
                PMain main = Open(100000);
                Click(F<Panel>("_bottomPanel").Controls["panelSmall2"]);
                Assert.True(Until(() => Shown(2) && Tall()));
                // A click on the image of ad 903 must pick partner 2 and the product with that
                // ad's title.
                Click(F<Panel>("_panelReclam"));
                OrionLUE partner = (OrionLUE)main.Controls.Find("luePartner", true)[0];
                Assert.True(Until(() => FormPlugin.fLoadingForm == null && main.Controls.Find("pGrid", true)[0].Visible));
                Assert.Equal(2, Convert.ToInt32(partner.ChosenValue));
                Assert.Equal("Шингэн саван 1л", ((OrionLUE)main.Controls.Find("lueProd", true)[0]).DisplayText);
                Assert.False(panel.Visible);
                Assert.Empty(Messages);
                main.Close();
            });
        }

        [Fact]
        public void Hides_with_a_supplier_shows_again_without_and_is_released_on_close()
        {
            Ui(() =>
            {
                PMain main = Open(10);
                OrionLUE partner = (OrionLUE)main.Controls.Find("luePartner", true)[0];
                Assert.True(Until(() => Shown(0) && Wide()));
                partner.ChosenValue = 1;
                // Picking a supplier hides the panel and stops the rotation timer.
                Assert.True(Until(() => FormPlugin.fLoadingForm == null && !panel.Visible));
                Assert.False(F<Timer>("_timerReclam").Enabled);
                partner.ChosenValue = DBNull.Value;
                Assert.True(Until(() => panel.Visible));
                Assert.True(panel.Dock == DockStyle.Fill && F<Timer>("_timerReclam").Enabled);
                // The image is taken before closing so the test can check that it is disposed on
                // close; reading Width from a disposed image throws.
                Image img = F<Image>("_reclamImg");
                main.Close();
                Assert.False(F<Timer>("_timerReclam").Enabled);
                Assert.ThrowsAny<Exception>(() => img.Width);
            });
        }
    }
}
