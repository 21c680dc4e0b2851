/*
 * Runs the main plugin form end to end against a freshly seeded database. It covers opening
 * through the host, the warehouse gate, choosing suppliers, product tiles with paging and
 * categories, searching one or all suppliers, and following tile and ad links. Each test starts
 * the database, sometimes with extra SQL, then does all form work inside Ui so it runs on the
 * shared STA thread. Controls are found by name, and private state is read by reflection. Choose
 * and Search change a lookup and then pump 200 ms, since the form reloads its products in
 * reaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PluginInterface;
using Xunit;
using static Sto_Order_Buy.Tests.Orion;

namespace Sto_Order_Buy.Tests
{
    public class MainTests
    {
        [Fact]
        public void Opens_through_the_host_and_lists_the_suppliers()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = OpenMain();
                OrionLUE partner = (OrionLUE)main.Controls.Find("luePartner", true)[0];
                // Supplier names come from the lookup's drop-down table, not from the grid view,
                // so any view filter does not affect them.
                string[] names = partner.DropDownDataSet.Tables[0].Rows.Cast<DataRow>().Select(r => r[partner.DisplayColumn].ToString()).ToArray();
                Assert.Empty(Messages);
                Assert.Contains(names, n => n.Contains("Номин"));
                main.Close();
            });
        }

        /// <summary>
        /// Searches the whole control tree of the form by name. Indexing [0] throws when no control
        /// has that name.
        /// </summary>
        static T C<T>(PMain main, string name) where T : Control { return (T)main.Controls.Find(name, true)[0]; }
        /// <summary>
        /// Sorts tiles in reading order using the key Top * 10000 + Left. A tile at Top 120, Left
        /// 250 sorts at 1200250, ahead of one at Top 240, Left 0 at 2400000.
        /// </summary>
        static _ProductCell[] Tiles(PMain main) { return Field<Panel>(C<_ProductGrid>(main, "pGrid"), "pProductContainer").Controls.OfType<_ProductCell>().OrderBy(c => c.Top * 10000 + c.Left).ToArray(); }
        /// <summary>
        /// Group numbers of every row in the product table, which can include rows not on the
        /// current page.
        /// </summary>
        static string[] Shown(PMain main) { return C<_ProductGrid>(main, "pGrid").dtProducts.Rows.Cast<DataRow>().Select(r => r["group_num"].ToString()).ToArray(); }
        static void Choose(PMain main, object partner_id) { C<OrionLUE>(main, "luePartner").ChosenValue = partner_id; Pump(200); }
        /// <summary>
        /// Sets the search text and sends Return to the private key handler, as pressing Enter in
        /// the box would.
        /// </summary>
        static void Search(PMain main, string text)
        {
            OrionLUE prod = C<OrionLUE>(main, "lueProd");
            prod.DisplayText = text;
            Call(prod, "TheTextEditor_KeyDown", prod.TheTextEditor, new KeyEventArgs(Keys.Return));
            Pump(200);
        }

        [Fact]
        public void Opened_by_the_host_with_an_unknown_supplier_chooses_the_first()
        {
            // Supplier 2 is deleted and the host passes 99, which matches no supplier. The form
            // must fall back to supplier 1, with no message box.
            StartDb("DELETE FROM partner WHERE partner_id = 2");
            Ui(() =>
            {
                PMain main = OpenMain(new object[] { 99 });
                Assert.True(Until(() => Tiles(main).Length > 0));
                Assert.Equal(1, C<OrionLUE>(main, "luePartner").ChosenValue);
                Assert.Empty(Messages);
                main.Close();
            });
        }

        [Fact]
        public void Open_reads_the_warehouse_shows_the_big_ad_and_the_AMAR_gate_stays()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = OpenMain();
                // The warehouse is read on open. Until a supplier is chosen, the big ad panel
                // shows instead of the product grid, and the ad table has rows.
                Assert.Equal("ACTIVE", Field<string>(main, "warehouse_state"));
                Assert.True(C<Control>(main, "reclamPanel").Visible);
                Assert.False(C<Control>(main, "pGrid").Visible);
                Assert.True(Field<DataSet>(main, "DS").Tables["dtReclam"].Rows.Count > 0);
                main.Close();
            });
            // Setting the warehouse's first boolean field turns on the gate. Opening then shows a
            // message mentioning AMAR and leaves the form's DialogResult at Cancel.
            StartDb("UPDATE trade_warehouse SET trade_warehouse_bool_field1 = 1");
            Ui(() =>
            {
                PMain main = OpenMain();
                Assert.Contains(Messages, m => m.Contains("AMAR"));
                Assert.Equal(DialogResult.Cancel, main.DialogResult);
                main.Close();
            });
        }

        [Fact]
        public void Choosing_a_supplier_shows_its_tiles_in_pages_categories_and_products()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = OpenMain();
                // A 20x10 PNG is stored as the photo of product P1-009 before the supplier is
                // chosen, so that product's tile must get a background image.
                Bitmap png = new Bitmap(20, 10);
                MemoryStream ms = new MemoryStream();
                png.Save(ms, ImageFormat.Png);
                SqlCommand cmd = new SqlCommand("INSERT INTO product_photo (product_net_id, guid, ext, title, bin) VALUES (N'P1-009', N'g1', N'.png', N'x', @bin)", FormPlugin.conn_Orion);
                cmd.Parameters.Add("@bin", SqlDbType.VarBinary, -1).Value = ms.ToArray();
                cmd.ExecuteNonQuery();
                Choose(main, 1);
                _ProductCell[] tiles = Tiles(main);
                // Supplier 1 fills a first page of 20 tiles, shows its registration text and 4
                // categories, and offers 22 products in the search list.
                Assert.Equal(20, tiles.Length);
                Assert.Equal("Reg. no: 2345678", C<TextEdit>(main, "txtPartnerInfo").Text);
                Assert.Equal(4, ((DataTable)C<DevExpress.XtraGrid.GridControl>(main, "gridControl1").DataSource).Rows.Count);
                Assert.Equal(22, C<OrionLUE>(main, "lueProd").DropDownDataSet.Tables[0].Rows.Count);
                _ProductCell airag = tiles.Single(t => t.group_num == "P1-009");
                Assert.NotNull(airag.pPhoto.BackgroundImage);
                Assert.Equal("Номин Трейд ХХК", airag.tbPartner.Text);
                Assert.True(airag.lbHyamdarsanPrice.Visible);
                // P1-009's price label shows no percentage, while P1-003's shows -10%.
                Assert.DoesNotContain("%", airag.lbHyamdarsanPrice.Text);
                Assert.Contains("-10%", tiles.Single(t => t.group_num == "P1-003").lbHyamdarsanPrice.Text);
                // 22 products at 20 per page make two pages. Page 2 holds 2 tiles, a further Next
                // stays on page 2, and two Prev presses return to the 20 tiles of page 1.
                Control grid = C<_ProductGrid>(main, "pGrid");
                ((Button)grid.Controls.Find("nextPageButton", true)[0]).PerformClick();
                Assert.Equal(2, Tiles(main).Length);
                ((Button)grid.Controls.Find("nextPageButton", true)[0]).PerformClick();
                Assert.Equal(2, Tiles(main).Length);
                ((Button)grid.Controls.Find("prevPageButton", true)[0]).PerformClick();
                ((Button)grid.Controls.Find("prevPageButton", true)[0]).PerformClick();
                Assert.Equal(20, Tiles(main).Length);
                // reloaded while page 2 shows, its page numbers shifted to 2-11 (211 products): page 1 and numbers 1-10 only
                _ProductGrid pGrid = (_ProductGrid)grid;
                // 211 copies of the first product row, renamed X0 to X210, make 11 pages at 20 per
                // page: ten full pages and 11 tiles on the last.
                DataTable many = pGrid.dtProducts.Clone();
                for (int i = 0; i < 211; i++) many.Rows.Add(pGrid.dtProducts.Rows[0].ItemArray)["group_num"] = "X" + i;
                pGrid.ClearGrid();
                pGrid.ClearPageNavigation();
                pGrid.dtProducts = many;
                pGrid.LoadThings(true);
                ((Button)grid.Controls.Find("nextPageButton", true)[0]).PerformClick();
                // Next shows page 2, which starts at X20.
                Assert.Equal("X20", Tiles(main)[0].group_num);
                pGrid.LoadThings(true);
                Assert.Equal(Enumerable.Range(0, 20).Select(i => "X" + i), Tiles(main).Select(t => t.group_num));
                // Label names are sorted by length and then by text, so lbPageNunmber10 comes
                // after lbPageNunmber9 rather than after lbPageNunmber1.
                Assert.Equal(Enumerable.Range(1, 10).Select(i => "lbPageNunmber" + i), Field<Control>(pGrid, "paNavigationContainer").Controls.Cast<Control>().Where(c => c.Name.StartsWith("lbPage")).Select(c => c.Name).OrderBy(n => n.Length).ThenBy(n => n));
                // Clearing the supplier with DBNull brings back the ad panel and hides the
                // categories.
                Choose(main, DBNull.Value);
                Assert.True(C<Control>(main, "reclamPanel").Visible);
                Assert.False(C<Control>(main, "pnlCateg").Visible);
                main.Close();
            });
        }

        [Fact]
        public void A_category_click_shows_only_its_products_also_from_the_host_cache()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = OpenMain();
                Choose(main, 1);
                DevExpress.XtraGrid.Views.Grid.GridView cats = Field<DevExpress.XtraGrid.Views.Grid.GridView>(main, "dataGridView1");
                // Focusing the second category row narrows the products to six.
                cats.FocusedRowHandle = 1;
                Pump(200);
                Assert.Equal(new[] { "P1-001", "P1-002", "P1-003", "P1-004", "P1-005", "P1-006" }, Shown(main).OrderBy(x => x).ToArray());
                // Loads products, photos and categories from the stored procedure into the static
                // cache with a current date. The category table loses its id column and parent_id
                // becomes category_parentid, to take the shape the cache is read in.
                DataSet ds = new DataSet();
                SqlDataAdapter a = new SqlDataAdapter("dbo.spAMAR_Buy_Products_cx", FormPlugin.conn_Orion);
                a.SelectCommand.CommandType = CommandType.StoredProcedure;
                a.SelectCommand.Parameters.Add("@current_orion_partner_id", SqlDbType.Int).Value = 1;
                a.SelectCommand.Parameters.Add("@sub_partner_cs", SqlDbType.VarChar, 50).Value = "cx";
                a.SelectCommand.Parameters.Add("@auth_orion_partner_id", SqlDbType.Int).Value = 1;
                a.Fill(ds);
                ds.Tables[2].Columns.Remove("id");
                ds.Tables[2].Columns["parent_id"].ColumnName = "category_parentid";
                AdsPanel.AdsPanel.dt_AMAR_Prods = ds.Tables[0];
                AdsPanel.AdsPanel.dt_AMAR_Photos = ds.Tables[1];
                AdsPanel.AdsPanel.dt_AMAR_Categs = ds.Tables[2];
                AdsPanel.AdsPanel.AMAR_Supp_ProdInfo_UpdatedDate = DateTime.Now;
                try
                {
                    // Clearing and re-choosing supplier 1 reloads it while the cache is filled.
                    // The third category row must then be id 12 with 7 products.
                    Choose(main, DBNull.Value);
                    Choose(main, 1);
                    cats.FocusedRowHandle = 2;
                    Pump(200);
                    Assert.Equal(12, Field<int>(main, "cur_chosen_category_id"));
                    Assert.Equal(7, Shown(main).Length);
                }
                finally
                {
                    // Empties the static cache even if the asserts fail, so later tests read from
                    // the database again.
                    AdsPanel.AdsPanel.AMAR_Supp_ProdInfo_UpdatedDate = null;
                    AdsPanel.AdsPanel.dt_AMAR_Prods = AdsPanel.AdsPanel.dt_AMAR_Photos = AdsPanel.AdsPanel.dt_AMAR_Categs = null;
                }
                main.Close();
            });
        }

        [Fact]
        public void Search_in_one_supplier_or_in_all_and_its_rules()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = OpenMain();
                // This first search finds products of both supplier 1 and supplier 2.
                Search(main, "0000012");
                Assert.Equal(new[] { "P1-003", "P1-004", "P2-003", "P2-004" }, Shown(main).OrderBy(x => x).ToArray());
                // With supplier 2 chosen, a search run by the browse button covers only that
                // supplier's products.
                Choose(main, 2);
                C<OrionLUE>(main, "lueProd").DisplayText = "шүдний";
                C<OrionLUE>(main, "lueProd").btBrowse.PerformClick();
                Assert.Equal(new[] { "P2-004" }, Shown(main));
                // A one-character search is refused with the two-character message and leaves the
                // previous result shown.
                Search(main, "x");
                Assert.Contains(Messages, m => m.Contains("at least Two"));
                Assert.Equal(new[] { "P2-004" }, Shown(main));
                // An empty search brings back a list of 4.
                Search(main, "");
                Assert.Equal(4, Shown(main).Length);
                // Choosing -1 makes the search span every supplier again.
                Choose(main, -1);
                Search(main, "0000012");
                Assert.Equal(new[] { "P1-003", "P1-004", "P2-003", "P2-004" }, Shown(main).OrderBy(x => x).ToArray());
                main.Close();
            });
        }

        [Fact]
        public void A_search_that_finds_nothing_opens_the_suggested_supplier()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = OpenMain();
                // Supplier 2 is searched for a product found only under supplier 1. The box then
                // switches to supplier 1 and shows that product; the switch is polled for up to 20
                // s.
                Choose(main, 2);
                Search(main, "Кола");
                Assert.True(Until(() => 1.Equals(C<OrionLUE>(main, "luePartner").ChosenValue), 20000));
                Pump(300);
                Assert.Equal(new[] { "P1-003" }, Shown(main));
                main.Close();
            });
        }

        [Fact]
        public void The_partner_link_of_a_tile_opens_its_supplier_with_the_product()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = OpenMain();
                Search(main, "0000012");
                _ProductCell tile = Tiles(main).First(t => t.group_num == "P2-004");
                // Invokes the tile's private link handler with null event args. The form switches
                // to the tile's supplier and shows just that product.
                Call(tile, "tbPartner_LinkClicked", tile.tbPartner, null);
                Pump(300);
                Assert.Equal(2, C<OrionLUE>(main, "luePartner").ChosenValue);
                Assert.Equal(new[] { "P2-004" }, Shown(main));
                main.Close();
            });
        }

        [Fact]
        public void The_small_ad_rotates_and_opens_its_supplier_the_web_link_opens_only_http()
        {
            // Two blank images in a new temp folder become the small ads, through file URLs built
            // from each ad id. Supplier 2 gets an ftp web address.
            string dir = Path.Combine(Path.GetTempPath(), "i5_ads_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            new Bitmap(60, 30).Save(Path.Combine(dir, "1.png"), ImageFormat.Png);
            new Bitmap(60, 30).Save(Path.Combine(dir, "2.png"), ImageFormat.Png);
            StartDb("UPDATE reclam SET image_path = N'file://" + dir + "/' + CAST(reclam_id AS nvarchar(10)) + N'.png' WHERE adver_kind = N'SMALL'",
                "UPDATE partner SET web_url = N'ftp://tsever-ger.example.com' WHERE partner_id = 2");
            Ui(() =>
            {
                PMain main = OpenMain();
                Choose(main, 2);
                // Clicking the info box of supplier 2, whose address is not http, must not throw.
                Assert.Null(Record.Exception(() => Call(C<TextEdit>(main, "txtPartnerInfo"), "OnClick", EventArgs.Empty)));
                Choose(main, 1);
                Exception browser = Record.Exception(() => Call(C<TextEdit>(main, "txtPartnerInfo"), "OnClick", EventArgs.Empty));
                Assert.True(browser == null || browser.InnerException is System.ComponentModel.Win32Exception); // Process.Start of the https address: no browser here
                // The ad rotation first shows image 0 and then moves to index 1 by itself within
                // 30 s.
                Assert.True(Until(() => Field<Image>(main, "_background") != null && Field<int>(main, "intChosenImageIndex") == 0));
                Assert.True(Until(() => Field<int>(main, "intChosenImageIndex") == 1, 30000));
                DataRow ad = Field<DataSet>(main, "DS").Tables["dtReclam"].Rows[Field<int>(main, "intChosenImageIndex")];
                // Clicking the ad panel chooses the ad's supplier and puts its product name in the
                // product box.
                Call(C<Panel>(main, "pnlReclamImg"), "OnClick", EventArgs.Empty);
                Pump(300);
                Assert.Equal(ad["orion_partner_id"], C<OrionLUE>(main, "luePartner").ChosenValue);
                Assert.Equal(ad["product_name"], C<OrionLUE>(main, "lueProd").DisplayText);
                main.Close();
            });
        }
    }
}
