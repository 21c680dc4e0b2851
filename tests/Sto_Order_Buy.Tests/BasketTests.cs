/*
 * Drives the order plug-in's main window through its basket flow on the database that StartDb
 * prepares. Each test runs its body through Ui, opens PMain with a supplier chosen and adds
 * product tiles. It then checks the Messages list, rows in sales_product and orders, and the order
 * cost label. The basket and the confirmation open modally, so a test first arms a WinForms timer
 * with InBasket or InConfirm and only then opens them; the tick finds the open form and runs the
 * step inside its message loop. InBasket's timer and the failed exception are static and shared,
 * so each InBasket must be followed by Open, which disposes that timer and rethrows the step's
 * failure.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PluginInterface;
using Xunit;
using static Sto_Order_Buy.Tests.Orion;

namespace Sto_Order_Buy.Tests
{
    public class BasketTests
    {
        /// <summary>
        /// Sets the partner lookup to id, then waits at most 30000 until a tile named P{id}-001 is
        /// found and no loading window is open. For id 1 that is tile P1-001, and for id 2 it is
        /// P2-001.
        /// </summary>
        static PMain Supplier(int id)
        {
            PMain main = OpenMain();
            Field<OrionLUE>(main, "luePartner").ChosenValue = id;
            Until(() => Tile(main, "P" + id + "-001") != null && FormPlugin.fLoadingForm == null, 30000);
            return main;
        }

        /// <summary>
        /// Searches every nested child by control Name (Find with true), so a tile is looked up by
        /// its product net id. Gives null when no such tile has been built yet.
        /// </summary>
        static _ProductCell Tile(PMain main, string net_id)
        {
            return main.Controls.Find(net_id, true).OfType<_ProductCell>().FirstOrDefault();
        }

        /// <summary>
        /// Types the quantity as text into one tile and presses its add button. It then pumps for
        /// 200 so the click's work is done before the caller checks. A net id with no tile throws
        /// NullReferenceException at the first line.
        /// </summary>
        static void Add(PMain main, string net_id, string qty)
        {
            _ProductCell c = Tile(main, net_id);
            c.tbZahialahQty.Text = qty;
            c.btAddToBasket.PerformClick();
            Pump(200);
        }

        // runs step on the basket once it has loaded, while ShowDialog holds the UI thread
        static Timer basket;
        /// <summary>
        /// The tick does nothing until all three hold: an FBasket is open, no loading window is
        /// shown, and the basket has lines or has_loading_error set. This keeps step from seeing a
        /// half-loaded basket. The timer is stopped before step, so step runs only once.
        /// </summary>
        static void InBasket(Action<FBasket> step)
        {
            // The timer is stored in the static basket so Open can dispose it even when the basket
            // never opened and the tick never matched.
            Timer t = basket = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                FBasket b = Application.OpenForms.OfType<FBasket>().FirstOrDefault();
                if (b == null || FormPlugin.fLoadingForm != null || !(Lines(b).Any() || b.has_loading_error)) return;
                t.Stop();
                // A failure is handed to failed so Open can rethrow it after the dialog has
                // returned. The finally closes the basket so its ShowDialog gives control back to
                // Open.
                try { step(b); }
                catch (Exception ex) { failed = ex; }
                finally { b.Close(); }
            };
            t.Start();
        }

        /// <summary>
        /// The tick only waits for an FConfirmOrder with no loading window; unlike InBasket it
        /// neither catches nor closes. The step itself must end the form, for example by setting
        /// DialogResult. The timer is returned so a caller can dispose it when the confirmation
        /// never opens.
        /// </summary>
        static Timer InConfirm(Action<FConfirmOrder> step)
        {
            Timer t = new Timer { Interval = 200 };
            t.Tick += delegate
            {
                FConfirmOrder f = Application.OpenForms.OfType<FConfirmOrder>().FirstOrDefault();
                if (f == null || FormPlugin.fLoadingForm != null) return;
                t.Stop();
                step(f);
            };
            t.Start();
            return t;
        }

        /// <summary>
        /// Reads the basket's private panelBody and keeps its _ProductCellLong children that are
        /// not disposed, in the order of its Controls collection.
        /// </summary>
        static _ProductCellLong[] Lines(FBasket b)
        {
            return Field<Control>(b, "panelBody").Controls.OfType<_ProductCellLong>().Where(l => !l.IsDisposed).ToArray();
        }

        /// <summary>
        /// Scalar's value is converted to decimal, so a COUNT(*) result compares as 0m or 1m.
        /// </summary>
        static decimal Num(string sql) { return Convert.ToDecimal(Scalar(sql)); }
        static decimal Total(FBasket b) { return Field<DevExpress.XtraEditors.CalcEdit>(b, "tbTuluhDun").Value; }
        static string Cost(PMain main) { return Field<Control>(main, "l_order_cost").Text; }
        static Exception failed;
        /// <summary>
        /// Raises the basket picture's click handler by reflection, and the timer armed by InBasket
        /// does its work while that call runs. Disposing basket afterwards stops a timer whose tick
        /// never matched, so it cannot fire during a later test. The step's failure is rethrown
        /// only after that cleanup.
        /// </summary>
        static void Open(PMain main)
        {
            failed = null;
            Call(main, "basket_picture_Click", main, EventArgs.Empty);
            if (basket != null) basket.Dispose();
            basket = null;
            if (failed != null) throw failed;
        }

        // supplier 1 basket with Ус 1.5л x3 (4,500) and Бяслаг 200г x6 (51,000)
        static PMain Basket()
        {
            // Ус is 3 × 1,500 = 4,500 and Бяслаг is 6 × 8,500 = 51,000, so the basket totals
            // 55,500.
            PMain main = Supplier(1);
            Add(main, "P1-002", "3");
            Add(main, "P1-011", "6");
            // Clearing Messages means callers see only what follows. Answer Yes lets the later
            // delete and cancel questions go ahead.
            Messages.Clear();
            answer = DialogResult.Yes;
            return main;
        }

        [Fact]
        public void Add_to_basket_creates_the_order_and_shows_its_total()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = Supplier(1);
                Add(main, "P1-002", "3");
                Assert.Empty(Messages);
                // The first add creates the basket row: quantity 3 at price 1,500 gives the
                // label's 4,500.
                Assert.Equal(3m, Num("SELECT preorder_qty FROM sales_product WHERE product_net_id = 'P1-002'"));
                Assert.Equal(1500m, Num("SELECT price FROM sales_product WHERE product_net_id = 'P1-002'"));
                Assert.Equal("Order cost: 4,500₮", Cost(main));
                main.Close();
            });
        }

        [Fact]
        public void Tile_quantity_rules_and_non_Orion_partner_add_nothing()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = Supplier(1);
                // The quantities 0, 101 and 21 each trip a different rule, and the 100 and 20
                // limits are named in their messages.
                Add(main, "P1-002", "0");
                Add(main, "P1-002", "101");
                Add(main, "P1-002", "21");
                // The add handler is called directly with 99 as its first argument, past the
                // tile's checks. It must refuse with the partner message.
                Call(main, "pGrid__addedToBasket", 99, "", 1, "P1-002", "", 1m, 1500m, 1500m, -1);
                Assert.Equal(new[] { "Захиалах тоог зөв оруулна уу.", "Захиалах тоо зөвшөөрөх тооноос (100) их байна.",
                    "Захиалах тоо дээд хэмжээнээс (20) их байна.", "The partner is not Orion Partner or you only can share with sub-partner" }, Messages);
                // A count of zero shows that none of the four attempts reached the database.
                Assert.Equal(0m, Num("SELECT COUNT(*) FROM sales_product"));
                main.Close();
            });
        }

        [Fact]
        public void Other_supplier_asks_No_adds_nothing_Yes_starts_a_new_basket()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = Supplier(1);
                Add(main, "P1-002", "3");
                // Supplier 1's basket already holds a line when supplier 2 is chosen, so the next
                // add asks before changing supplier.
                Field<OrionLUE>(main, "luePartner").ChosenValue = 2;
                Until(() => Tile(main, "P2-004") != null && FormPlugin.fLoadingForm == null, 30000);
                answer = DialogResult.No;
                Add(main, "P2-004", "1");
                // With answer No the message is shown, nothing is added and the single existing
                // row stays.
                Assert.Equal(new[] { "Different Supplier - Please restart" }, Messages);
                Assert.Equal(1m, Num("SELECT COUNT(*) FROM sales_product"));
                answer = DialogResult.Yes;
                Add(main, "P2-004", "2");
                // With Yes, supplier 1's order becomes CNCL and a new BSK order for seller 2 gets
                // the line. The label shows only the new order, 9,000 for quantity 2.
                Assert.Equal("CNCL", Scalar("SELECT state_code FROM orders WHERE partner_id_seller = 1"));
                Assert.Equal(2m, Num("SELECT sp.preorder_qty FROM sales_product sp JOIN orders o ON o.order_guid = sp.order_guid WHERE o.partner_id_seller = 2 AND o.state_code = 'BSK'"));
                Assert.Equal("Order cost: 9,000₮", Cost(main));
                main.Close();
            });
        }

        [Fact]
        public void Basket_opens_with_its_lines_and_total()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = Supplier(1);
                // With nothing added, Open only shows a message, and since no InBasket was armed
                // there is no timer to dispose.
                Open(main);
                Assert.Equal(new[] { "Please click any product" }, Messages);
                main.Close();
                // A fresh window is opened with the two-line basket built by Basket().
                main = Basket();
                string seen = null;
                InBasket(b =>
                {
                    seen = b.current_state_code + " " + Total(b) + " " + string.Join(", ", Lines(b).Select(l => l.lbName.Text + " " + l.lbPriceZarsan.Text + " x" + l.tbQty.Value + " = " + l.lbTotalPriceZarsan.Text));
                });
                Open(main);
                // The total prints as 55500.00 because the decimal carries two places: 4,500 +
                // 51,000.
                Assert.Equal("BSK 55500.00 Ус 1.5л 1,500.00₮/ш x3.00 = 4,500.00₮/ш*, Бяслаг 200г 8,500.00₮/ш x6.00 = 51,000.00₮/ш*", seen);
                main.Close();
            });
        }

        [Fact]
        public void Quantity_change_updates_total_database_and_what_pay_checks()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = Basket();
                InBasket(b =>
                {
                    _ProductCellLong l = Lines(b)[0];
                    l.tbQty.EditValue = 5m;
                    Call(l, "CommitQty");
                    Assert.Equal(58500m, Total(b));
                    Assert.Equal(5m, Field<DataSet>(b, "ds_product").Tables["product"].Rows[0]["preorder_qty"]);
                });
                Open(main);
                // After the basket closes, both the database row and the cost label hold quantity
                // 5.
                Assert.Equal(5m, Num("SELECT preorder_qty FROM sales_product WHERE product_net_id = 'P1-002'"));
                Assert.Equal("Order cost: 58,500₮", Cost(main));
                main.Close();
            });
        }

        [Fact]
        public void Deleted_line_leaves_the_basket_total_and_database()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = Basket();
                InBasket(b =>
                {
                    // OnClick is invoked by reflection to act as a click on the first line's
                    // delete button. Its question is answered Yes because Basket() set answer.
                    Call(Lines(b)[0].btDelete, "OnClick", EventArgs.Empty);
                    Assert.Equal(new[] { "Энэ бараагаа сагснаас устгахдаа итгэлтэй байна уу?" }, Messages);
                    Assert.Equal(new[] { "Бяслаг 200г" }, Lines(b).Select(l => l.lbName.Text));
                    Assert.Equal(51000m, Total(b));
                    Assert.Equal(1, Field<DataSet>(b, "ds_product").Tables["product"].Rows.Count);
                });
                Open(main);
                // The row is still in sales_product, with description *PDD_0, and the cost label
                // drops to the remaining 51,000.
                Assert.Equal("*PDD_0", Scalar("SELECT description FROM sales_product WHERE product_net_id = 'P1-002'"));
                Assert.Equal("Order cost: 51,000₮", Cost(main));
                main.Close();
            });
        }

        [Fact]
        public void Cancel_order_cancels_it_closes_the_basket_and_resets_the_total()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = Basket();
                // The cancel handler asks first. After Open, order 1 is CNCL, the label has no
                // amount and my_orion_order_id is back to -1.
                InBasket(b => Call(b, "bk_Delete_Click", b, EventArgs.Empty));
                Open(main);
                Assert.Equal(new[] { "Захиалгаа цуцлахдаа итгэлтэй байна уу?" }, Messages);
                Assert.Empty(Application.OpenForms.OfType<FBasket>());
                Assert.Equal("CNCL", Scalar("SELECT state_code FROM orders WHERE order_guid = 1"));
                Assert.Equal("Order cost: ₮", Cost(main));
                Assert.Equal(-1, Field<int>(main, "my_orion_order_id"));
                main.Close();
            });
        }

        [Fact]
        public void Pay_opens_the_confirmation_with_the_total_and_its_outcome_comes_back()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = Basket();
                decimal shown = -1;
                InBasket(b =>
                {
                    // InConfirm is armed before btPay_Click because the confirmation opens modally
                    // inside the basket's own loop. Its step reads the shown amount, 55,500, sets
                    // CNF and closes the form with OK.
                    InConfirm(f =>
                    {
                        shown = f.tbTuluhDun.Value;
                        f.current_state_code = "CNF";
                        f.DialogResult = DialogResult.OK;
                    });
                    Call(b, "btPay_Click", b, EventArgs.Empty);
                });
                Open(main);
                Assert.Equal(55500m, shown);
                Assert.Contains("Your order has been sent.", Messages);
                Assert.Equal(-1, Field<int>(main, "my_orion_order_id"));
                main.Close();
            });
        }

        [Fact]
        public void Pay_rules_minimum_negative_over_max_and_stale_line_recheck()
        {
            StartDb();
            Ui(() =>
            {
                PMain main = Supplier(1);
                Add(main, "P1-002", "3");
                Add(main, "P1-011", "6");
                Add(main, "P1-001", "1");
                Messages.Clear();
                // pay changes quantities with sql before the basket loads, then runs later inside
                // the already loaded basket, so the basket's data is stale. It presses pay and
                // returns the messages joined by ';'. When a rule stops pay the confirmation never
                // opens and the armed timer is disposed; otherwise its step records FConfirmOrder
                // and cancels.
                Func<string, string, string> pay = (sql, later) =>
                {
                    string msg = null;
                    Scalar(sql);
                    InBasket(b =>
                    {
                        if (later != "") Scalar(later);
                        Messages.Clear();
                        Timer confirm = InConfirm(f => { Messages.Add("FConfirmOrder"); f.DialogResult = DialogResult.Cancel; });
                        Call(b, "btPay_Click", b, EventArgs.Empty);
                        confirm.Dispose();
                        msg = string.Join(";", Messages);
                    });
                    Open(main);
                    return msg;
                };
                // Бяслаг at quantity 1 pulls the total below the 50,000 minimum.
                Assert.Equal("50,000₮-өөс дээш дүнтэй захиалга хийнэ үү!", pay("UPDATE sales_product SET preorder_qty = 1 WHERE product_net_id = 'P1-011'", ""));
                // A quantity of -1 on P1-001 is refused even with Бяслаг raised to 7.
                Assert.Equal("Захиалгын тоо хэмжээ 0-ээс бага байхгүй ! ", pay("UPDATE sales_product SET preorder_qty = CASE WHEN product_net_id = 'P1-011' THEN 7 ELSE -1 END WHERE product_net_id IN ('P1-011', 'P1-001')", ""));
                // Ус at 25 exceeds its maximum of 20. Only the start of that message is fixed.
                Assert.StartsWith("Сагс дотор 'Ус 1.5л' бараа сонгож авах хамгийн их тоо 20", pay("UPDATE sales_product SET preorder_qty = CASE WHEN product_net_id = 'P1-002' THEN 25 ELSE 1 END WHERE product_net_id IN ('P1-002', 'P1-001')", ""));
                // Ус at 3 and a NULL quantity on P1-001 pass every rule, so only the
                // confirmation's marker is recorded.
                Assert.Equal("FConfirmOrder", pay("UPDATE sales_product SET preorder_qty = CASE WHEN product_net_id = 'P1-002' THEN 3 ELSE NULL END WHERE product_net_id IN ('P1-002', 'P1-001')", ""));
                // The Ус line is dated 70 minutes back, and its product is switched OFF only after
                // the basket has loaded. Pay still refuses it, so the check reads the product's
                // current state, not the basket's copy.
                Assert.Equal("'Ус 1.5л' бараа одоогоор захиалах боломжгүй байна. Сагсаа засаад дахин оролдоно уу.",
                    pay("UPDATE sales_product SET preorder_qty = 3, inputon = '" + DateTime.Now.AddMinutes(-70).ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE product_net_id = 'P1-002'",
                        "UPDATE product SET stat_code = 'OFF' WHERE net_id = 'P1-002'"));
                main.Close();
            });
        }
    }
}
