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
                string[] names = partner.DropDownDataSet.Tables[0].Rows.Cast<DataRow>().Select(r => r[partner.DisplayColumn].ToString()).ToArray();
                Assert.Empty(Messages);
                Assert.Contains(names, n => n.Contains("Номин"));
                main.Close();
            });
        }

        static T C<T>(PMain main, string name) where T : Control { return (T)main.Controls.Find(name, true)[0]; }
        static _ProductCell[] Tiles(PMain main) { return Field<Panel>(C<_ProductGrid>(main, "pGrid"), "pProductContainer").Controls.OfType<_ProductCell>().OrderBy(c => c.Top * 10000 + c.Left).ToArray(); }
        static string[] Shown(PMain main) { return C<_ProductGrid>(main, "pGrid").dtProducts.Rows.Cast<DataRow>().Select(r => r["group_num"].ToString()).ToArray(); }
        static void Choose(PMain main, object partner_id) { C<OrionLUE>(main, "luePartner").ChosenValue = partner_id; Pump(200); }
        static void Search(PMain main, string text)
        {
            OrionLUE prod = C<OrionLUE>(main, "lueProd");
            prod.DisplayText = text;
            Call(prod, "TheTextEditor_KeyDown", prod.TheTextEditor, new KeyEventArgs(Keys.Return));
            Pump(200);
        }

        [Fact]
        public void Open_reads_the_warehouse_shows_the_big_ad_and_the_AMAR_gate_stays()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = OpenMain();
                Assert.Equal("ACTIVE", Field<string>(main, "warehouse_state"));
                Assert.True(C<Control>(main, "reclamPanel").Visible);
                Assert.False(C<Control>(main, "pGrid").Visible);
                Assert.True(Field<DataSet>(main, "DS").Tables["dtReclam"].Rows.Count > 0);
                main.Close();
            });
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
                Bitmap png = new Bitmap(20, 10);
                MemoryStream ms = new MemoryStream();
                png.Save(ms, ImageFormat.Png);
                SqlCommand cmd = new SqlCommand("INSERT INTO product_photo (product_net_id, guid, ext, title, bin) VALUES (N'P1-009', N'g1', N'.png', N'x', @bin)", FormPlugin.conn_Orion);
                cmd.Parameters.Add("@bin", SqlDbType.VarBinary, -1).Value = ms.ToArray();
                cmd.ExecuteNonQuery();
                Choose(main, 1);
                _ProductCell[] tiles = Tiles(main);
                Assert.Equal(20, tiles.Length);
                Assert.Equal("Reg. no: 2345678", C<TextEdit>(main, "txtPartnerInfo").Text);
                Assert.Equal(4, ((DataTable)C<DevExpress.XtraGrid.GridControl>(main, "gridControl1").DataSource).Rows.Count);
                Assert.Equal(22, C<OrionLUE>(main, "lueProd").DropDownDataSet.Tables[0].Rows.Count);
                _ProductCell airag = tiles.Single(t => t.group_num == "P1-009");
                Assert.NotNull(airag.pPhoto.BackgroundImage);
                Assert.Equal("Номин Трейд ХХК", airag.tbPartner.Text);
                Assert.True(airag.lbHyamdarsanPrice.Visible);
                Assert.DoesNotContain("%", airag.lbHyamdarsanPrice.Text);
                Assert.Contains("-10%", tiles.Single(t => t.group_num == "P1-003").lbHyamdarsanPrice.Text);
                Control grid = C<_ProductGrid>(main, "pGrid");
                ((Button)grid.Controls.Find("nextPageButton", true)[0]).PerformClick();
                Assert.Equal(2, Tiles(main).Length);
                ((Button)grid.Controls.Find("nextPageButton", true)[0]).PerformClick();
                Assert.Equal(2, Tiles(main).Length);
                ((Button)grid.Controls.Find("prevPageButton", true)[0]).PerformClick();
                ((Button)grid.Controls.Find("prevPageButton", true)[0]).PerformClick();
                Assert.Equal(20, Tiles(main).Length);
                Choose(main, DBNull.Value);
                Assert.True(C<Control>(main, "reclamPanel").Visible);
                Assert.False(C<Control>(main, "pnlCateg").Visible);
                main.Close();
            });
        }
    }
}
