/*
 * Tests the order confirmation dialog on its own. Confirm seeds one basket order (seller 1, buyer
 * 1234567, two of P1-013 at 52,000) and applies the test's extra SQL. It then sets the form up in
 * the BSK state with 104,000 to pay and shows it modally over PMain. The steps are posted with
 * BeginInvoke from Shown and wait for loading to end, so they run inside the dialog's loop. The
 * dialog result and any captured exception come back after it closes, and the helpers read and
 * write private editors by reflection, pumping briefly so handlers run before asserts.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PluginInterface;
using Xunit;
using static Sto_Order_Buy.Tests.Orion;

namespace Sto_Order_Buy.Tests
{
    public class ConfirmTests
    {
        /// <summary>
        /// The seeded order is later read as order_guid 1. Its one line is 2 × 52,000 = 104,000,
        /// the amount Confirm puts into both tbTuluhDun and tbLendAmount.
        /// </summary>
        const string Order = "INSERT INTO orders (partner_id_seller, buyer_regno) VALUES (1, N'1234567')\nINSERT INTO sales_product (order_guid, product_net_id, price, preorder_qty) VALUES (1, N'P1-013', 52000, 2)";

        // opens FConfirmOrder as FBasket.btPay_Click does and runs the steps inside its modal loop
        static DialogResult Confirm(Action<FConfirmOrder> steps, params string[] sql)
        {
            // The order insert runs before the test's own statements, so extra SQL such as DELETE
            // FROM sales_product acts on it.
            StartDb(new[] { Order }.Concat(sql).ToArray());
            DialogResult result = DialogResult.None;
            Exception error = null;
            Ui(() =>
            {
                PMain main = OpenMain();
                // order_id 1 and seller 1 match the seeded order, and BSK is its state before
                // confirmation.
                FConfirmOrder f = new FConfirmOrder { Conn = main.Conn, order_id = 1, orion_partner_id_seller = 1, current_state_code = "BSK" };
                f.tbTuluhDun.Value = 104000;
                f.tbLendAmount.Value = 104000;
                f.Shown += delegate
                {
                    // BeginInvoke defers the steps until Shown has returned and the modal loop is
                    // running. They wait up to 30000 for the private isLoading to turn false, then
                    // pump 300 more.
                    f.BeginInvoke(new MethodInvoker(() =>
                    {
                        try { Assert.True(Until(() => !Field<bool>(f, "isLoading"), 30000)); Pump(300); steps(f); }
                        catch (Exception ex) { error = ex; }
                        // A form still visible with no result is closed so ShowDialog returns.
                        // Closing a modal form that way gives Cancel.
                        if (f.Visible && f.DialogResult == DialogResult.None) f.Close();
                    }));
                };
                result = f.ShowDialog(main);
                main.Close();
            });
            // The captured failure is rethrown outside Ui, wrapped so the original stays as
            // InnerException.
            if (error != null) throw new Exception(error.Message, error);
            return result;
        }

        /// <summary>
        /// EditValue is read by reflection, so one helper fits any editor type.
        /// </summary>
        static object V(FConfirmOrder f, string n) { object c = Field<object>(f, n); return c.GetType().GetProperty("EditValue").GetValue(c); }
        static T C<T>(FConfirmOrder f, string name) { return Field<T>(f, name); }

        /// <summary>
        /// Click presses a Button and pumps 200. Tick sets a CheckBox, which raises CheckedChanged
        /// when the value changes, and pumps 100. Set writes EditValue the same way V reads it.
        /// </summary>
        static void Click(FConfirmOrder f, string name) { C<Button>(f, name).PerformClick(); Pump(200); }
        static void Tick(FConfirmOrder f, string name, bool on) { C<CheckBox>(f, name).Checked = on; Pump(100); }
        static void Set(FConfirmOrder f, string name, object v) { object c = Field<object>(f, name); c.GetType().GetProperty("EditValue").SetValue(c, v); Pump(100); }
        /// <summary>
        /// BackColor.Name gives a known colour's name, such as White, or the ARGB in hex for other
        /// colours, such as ffffffc0.
        /// </summary>
        static string Color(FConfirmOrder f, string name) { return C<Control>(f, name).BackColor.Name; }

        [Fact]
        public void Opens_with_the_buyer_warehouse_company_and_qpay()
        {
            Confirm(f =>
            {
                Assert.Empty(Messages);
                // tbCode shows the order's buyer_regno.
                Assert.Equal("1234567", V(f, "tbCode"));
                Assert.Equal("Худалдан авагч ХХК", V(f, "tbUserFirstname"));
                Assert.Equal("УБ99112233", V(f, "tbUserRegno"));
                Assert.Equal(1, Convert.ToInt32(V(f, "lueBuyerWarehouse")));
                Assert.Equal("TU01", V(f, "GridList_DefaultSuulgals"));
                Assert.Equal("KT01", V(f, "GridList_Warehouse"));
                // A data source that is not a DataTable gives -1, so the check fails instead of
                // throwing.
                Assert.Equal(2, C<LookUpEdit>(f, "GridList_Warehouse").Properties.DataSource is DataTable t ? t.Rows.Count : -1);
                // The bank account comes from the extra UPDATE passed below.
                Assert.Equal("5000111222", C<Control>(f, "tbOptionBankAccountInput").Text);
                Assert.Equal("77112233", V(f, "tbCompanyPhone"));
                Assert.Equal("Ундаа 10% хямдралтай", V(f, "tbComAds"));
                Assert.True(C<bool>(f, "is_qpay_ready"));
                Assert.True(C<Control>(f, "btnRefreshQR").Visible);
            }, "UPDATE company_info SET bank_account = N'5000111222'");
        }

        [Fact]
        public void Another_warehouse_fills_its_payer_kontragent_and_address()
        {
            Confirm(f =>
            {
                // Choosing warehouse 2 refills the regno, payer, kontragent (now a single row),
                // phone and address.
                Set(f, "lueBuyerWarehouse", 2);
                Assert.Equal("УБ88112233", V(f, "tbUserRegno"));
                Assert.Equal("TU02", V(f, "GridList_DefaultSuulgals"));
                Assert.Equal("KT03", V(f, "GridList_Warehouse"));
                Assert.Equal(1, ((DataTable)C<LookUpEdit>(f, "GridList_Warehouse").Properties.DataSource).Rows.Count);
                Assert.Equal("88112233", V(f, "tbSuulgaPhone"));
                Assert.Contains("БГД", (string)V(f, "tbSuulgaAddress"));
                Set(f, "tbUserRegno", "123");
                Set(f, "GridList_Warehouse", DBNull.Value);
                Set(f, "tbSuulgaAddress", "");
                // Each bad value colours its field ffffffc0. The name prefix makes a failing
                // assert say which field it was.
                foreach (string n in new[] { "tbUserRegno", "GridList_Warehouse", "tbSuulgaAddress" }) Assert.Equal(n + " ffffffc0", n + " " + Color(f, n));
                // An eight-digit regno turns the field White again, where 123 did not.
                Set(f, "tbUserRegno", "12345678");
                Assert.Equal("White", Color(f, "tbUserRegno"));
            });
        }
        [Fact]
        public void Invalid_fields_are_listed_and_nothing_is_sent()
        {
            Confirm(f =>
            {
                Set(f, "lueBuyerWarehouse", DBNull.Value);
                // With no warehouse chosen, the click stops at that single message.
                Click(f, "btnPreOrder_Pay_Confirm");
                Assert.Equal("Худалдан авагчийн агуулахаа сонгоно уу!", Messages.Last());
                Set(f, "lueBuyerWarehouse", 1);
                Set(f, "tbUserFirstname", "ХХК");
                Set(f, "tbUserRegno", "1234567");
                Set(f, "GridList_DefaultSuulgals", DBNull.Value);
                Set(f, "GridList_Warehouse", DBNull.Value);
                Set(f, "tbSuulgaAddress", " ");
                Tick(f, "ckbUseCustomConfirmOption", true);
                Click(f, "btnPreOrder_Pay_Confirm");
                // The second click reports all eight problems in one message, each line starting
                // with a dash and ending in a newline. The form stays open and the order stays
                // BSK.
                Assert.Equal("- Худалдан авагчийн нэрийг зөв оруулна уу!\n- Регистрийн дугаарыг зөв оруулна уу!\n- Төлбөр үлдээгч сонгоно уу!\n- Контрагент сонгоно уу!\n- Хүргэлтийн хаягаа оруулна уу!\n"
                    + "- Дансны дугаарыг оруулна уу!\n- Банкны нэрийг оруулна уу!\n- Данс эзэмшигчийн нэрийг оруулна уу!\n", Messages.Last());
                Assert.True(f.Visible);
                Assert.Equal("BSK", Scalar("SELECT state_code FROM orders WHERE order_guid = 1"));
            });
        }

        [Fact]
        public void Valid_fields_save_the_buyer_and_confirm_the_order()
        {
            FConfirmOrder form = null;
            DialogResult r = Confirm(f =>
            {
                form = f;
                Set(f, "tbSuulgaPhone", "99001122");
                Click(f, "btnPreOrder_Pay_Confirm");
            });
            // A valid click returns OK with state CNF. The typed phone is stored on trade
            // warehouse 1 and on the order, together with the default kontragent KT01.
            Assert.Equal(DialogResult.OK, r);
            Assert.Equal("CNF", form.current_state_code);
            Assert.Equal("99001122", Scalar("SELECT phone FROM trade_warehouse WHERE trade_warehouse_id = 1"));
            Assert.Equal("99001122", Scalar("SELECT phone FROM orders WHERE order_guid = 1"));
            Assert.Equal("KT01", Scalar("SELECT kontragent_code FROM orders WHERE order_guid = 1"));
        }

        [Fact]
        public void An_order_left_in_the_basket_state_is_not_confirmed()
        {
            FConfirmOrder form = null;
            // The extra SQL removes the order's lines, so the click leaves it BSK and shows the
            // not-confirmed message. The Cancel may be the form's own result or the one produced
            // when Confirm closes it.
            DialogResult r = Confirm(f => { form = f; Click(f, "btnPreOrder_Pay_Confirm"); }, "DELETE FROM sales_product");
            Assert.Equal(DialogResult.Cancel, r);
            Assert.Equal("BSK", form.current_state_code);
            Assert.Equal("Захиалга баталгаажсангүй! Дахин оролдоно уу.", Messages.Last());
        }

        [Fact]
        public void Custom_option_panel_slides_and_caption_memo_grows()
        {
            Confirm(f =>
            {
                Control frame = C<Control>(f, "panelFrameHeight_HideFrame"), opt = C<Control>(f, "panelCustomOption_Frame");
                // Heights are polled with Until rather than read once. The frame is 27 while the
                // hidden-option panel shows, and opt.Top + 173 while the option panel is open.
                Assert.True(Until(() => frame.Height == 27 && C<Control>(f, "panelCustomOption_HideFrame").Visible));
                Tick(f, "ckbUseCustomConfirmOption", true);
                // Ticking the custom option leaves ckbOptionForCustomer unticked.
                Assert.False(C<CheckBox>(f, "ckbOptionForCustomer").Checked);
                Assert.True(Until(() => opt.Visible && frame.Height == opt.Top + 173));
                Tick(f, "ckbUseCustomConfirmOption", false);
                Assert.True(Until(() => !opt.Visible && frame.Height == 27));
                Control memo = C<Control>(f, "tbCaption_Suulgachiin_Mesej");
                int h = memo.Height;
                // Six lines of text must grow the caption memo by more than 40.
                memo.Text = string.Join(Environment.NewLine, Enumerable.Repeat("Номин Трейд ХХК", 6));
                Assert.True(Until(() => memo.Height > h + 40));
            });
        }

        [Fact]
        public void QPay_shows_the_invoice_stops_when_unticked_and_is_cancelled_on_close()
        {
            Confirm(f =>
            {
                FQPay_staffs.UQPay q = C<FQPay_staffs.UQPay>(f, "uQPay1");
                Tick(f, "cbPayWithQPay", true);
                Click(f, "btnRefreshQR");
                Assert.True(q.Visible);
                Assert.Equal(FQPay_staffs.UQPay.QPay_Status.qp_request_initailized, q.Current_Status);
                // The first child's text includes the 104,000.00 to pay, and the new invoice row
                // is not cancelled.
                Assert.Contains("104,000.00", q.Controls[0].Text);
                Assert.Equal(0, Convert.ToInt32(Scalar("SELECT is_canceled FROM qpay_invoice")));
                Tick(f, "cbPayWithQPay", false);
                // Unticking cancels the request and hides the control.
                Assert.Equal(FQPay_staffs.UQPay.QPay_Status.qp_cancelled, q.Current_Status);
                Assert.False(q.Visible);
                for (int i = 0; i < 2; i++)
                {
                    Tick(f, "cbPayWithQPay", true);
                    Click(f, "btnRefreshQR");
                    Assert.Equal(FQPay_staffs.UQPay.QPay_Status.qp_request_initailized, q.Current_Status);
                    Tick(f, "cbPayWithQPay", false);
                }
                // After three requests, q.ds still holds two tables.
                Assert.Equal(2, q.ds.Tables.Count);
            });
            // Once the dialog has closed, the invoice reads as cancelled and the order is still
            // BSK.
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT is_canceled FROM qpay_invoice")));
            Assert.Equal("BSK", Scalar("SELECT state_code FROM orders"));
        }

        [Fact]
        public void A_paid_QPay_invoice_confirms_the_order_with_its_payment()
        {
            DialogResult r = Confirm(f =>
            {
                Tick(f, "cbPayWithQPay", true);
                Click(f, "btnRefreshQR");
                // SetPaid reports the invoice paid. With no click on confirm, the dialog ends with
                // OK, shows the paid message, and stores qpay_amount 104,000 with state CNF.
                C<FQPay_staffs.UQPay>(f, "uQPay1").SetPaid("paid in test");
                Pump(300);
            });
            Assert.Equal(DialogResult.OK, r);
            Assert.Contains("Төлбөр амжилттай төлөгдлөө.", Messages);
            Assert.Equal(104000m, Convert.ToDecimal(Scalar("SELECT qpay_amount FROM orders")));
            Assert.Equal("CNF", Scalar("SELECT state_code FROM orders"));
        }
    }
}
