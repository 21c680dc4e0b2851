/*
 * Shows an order's basket as a scrolling stack of product cells, keeps a running total in
 * tbTuluhDun, and writes quantity changes, line removals and order cancellation to SQL Server.
 * Inputs arrive through paramList on Load and results leave through resultList when the form
 * closes. After the form is shown, a timer waits a few ticks, then runs LoadBasket under the
 * shared loading form and passes ShowProducts as the success action, which builds cells from the
 * product and product_photo tables of ds_product. Each database write runs as a process delegate
 * handed to ShowLoading together with an action delegate that updates local rows and the total.
 * Paying checks the total, quantity bounds and stock freshness before opening the confirmation
 * dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PluginInterface;
using System.Data.SqlClient;
using System.Drawing;
using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace Sto_Order_Buy
{
    public partial class FBasket : PluginInterface.FormPlugin
    {
        /// <summary>
        /// Holds the "product" table, one row per basket line keyed by net_id, and the
        /// "product_photo" table; every handler below reads them through tableName_p and
        /// tableName_pp.
        /// </summary>
        DataSet ds_product = new DataSet();
        private string tableName_pp = "product_photo";
        private string tableName_p = "product";
        /// <summary>
        /// Stays -1 unless Load receives a paramList.
        /// </summary>
        public int order_id = -1;
        public int orion_partner_id_seller = -1;
        public decimal amt_hurgelt_start = 0;
        public bool has_loading_error = false;
        /// <summary>
        /// Sent back as resultList[0] on close; set from the confirmation dialog after payment and
        /// cleared by CloseCancelled.
        /// </summary>
        public string current_state_code = string.Empty;

        /// <summary>
        /// cy counts timer ticks before the load starts; x1st is the left edge of every cell and dy
        /// the vertical gap between cells.
        /// </summary>
        private int cy;
        private int x1st = 15;
        private int dy = 10;
        public FBasket()
        {
            InitializeComponent();
        }

     private void FBasket_Load(object sender, EventArgs e)
        {
            // With no paramList, resultList is left as it is and the ids keep their defaults.
            if (paramList != null)
            {
                // Defaults are set first so a form closed without any action still returns an
                // empty state and false.
                resultList = new object[] { string.Empty, false };
                // Expected order is order id, seller partner id, then minimum order amount;
                // Convert throws if an entry is missing or not numeric.
                this.order_id = Convert.ToInt32(paramList[0]);
                this.orion_partner_id_seller = Convert.ToInt32(paramList[1]);
                this.amt_hurgelt_start = Convert.ToDecimal(paramList[2]);
            }
        }

     private void FBasket_FormClosed(object sender, FormClosedEventArgs e)
     {
         // The product table may not exist yet if the form closes before the load finishes, and
         // DisposeAllProducts indexes it directly.
         if (ds_product.Tables.IndexOf(tableName_p) >= 0)
         {
             DisposeAllProducts();
         }
         if (resultList != null)
         {
             resultList[0] = current_state_code;
             resultList[1] = this.IsDBChanged;
         }
     }

     private void FBasket_Shown(object sender, EventArgs e)
     {
         // The load is deferred to timer ticks instead of running inside Shown.
         this.timer1.Start();
     }

     private void timer1_Tick(object sender, EventArgs e)
     {
         cy++;
         // Waits for at least five ticks, no other loading form open and a created window handle;
         // with the default 100 ms interval that is at least about half a second.
         if (cy >= 5 && FormPlugin.fLoadingForm == null && this.IsHandleCreated)
         {
             // Stopped before ShowLoading so later ticks cannot start a second load.
             timer1.Stop();

             PluginInterface.FLoadingForm.TheProcess P_LoadBasket = delegate (ref string errMsg, ref string errLog)
             {
                 errMsg = string.Empty;
                 errLog = string.Empty;

                 // Reopens the shared conn_Orion_2 when needed; if that fails, errMsg is set and
                 // LoadBasket is skipped.
                 if (!FormPlugin.conn_Orion_2.State.Equals(ConnectionState.Open))
                 {
                     if (!FormPlugin.OpenConnOrion_2())
                     {
                         errMsg = "Endures Open Connection Orion";
                         return;
                     }
                 }
                 LoadBasket(ref errMsg, ref errLog);
             };

             PluginInterface.FLoadingForm.TheActionIfSucceed A_Success = delegate ()
             {
                 ShowProducts();
             };

             PluginInterface.FormPlugin.ShowLoading(P_LoadBasket, A_Success, "Энэ цонх хэсэг ачаалж байна");
         }
     }

        private void ShowProducts()
        {
            int currH = 0;

            // The total is rebuilt from zero by summing one column of every row whose value is not
            // in FormPlugin.NULL.
            tbTuluhDun.Value = 0;
            int count = 0;

            foreach (DataRow dr in ds_product.Tables[tableName_p].Rows)
            {
                if (!FormPlugin.NULL.Contains(dr[ResourceStrings.co(929550122)]))
                {
                    tbTuluhDun.Value += Convert.ToDecimal(dr[ResourceStrings.co(929550122)]);
                }

                _ProductCellLong pr = new _ProductCellLong();
                pr.partner_id_seller = Convert.ToInt32(dr["seller_partner_id"]);
                pr.db_name_seller = dr["db_name"].ToString();
                pr.wh_id_seller = Convert.ToInt32(dr["wh_id"]);
                // The cell's Name is the net_id, which is how DeleteProduct and DisposeAllProducts
                // later find it with Controls.Find.
                pr.Name = dr["net_id"].ToString();
                pr.group_num = dr["net_id"].ToString();
                // Every photo row is scanned for each product and copied when its product_net_id
                // matches the net_id as text.
                foreach (DataRow drp in ds_product.Tables[this.tableName_pp].Rows)
                {
                    if (drp["product_net_id"].ToString() == dr["net_id"].ToString())
                    {
                        DataRow r = pr.dtPhotos.NewRow();
                        r["file_name"] = drp["file_name"];
                        r["ext"] = drp["ext"];
                        r["bin"] = drp["bin"];
                        pr.dtPhotos.Rows.Add(r);
                    }
                }
                pr.lbName.Text = dr["product_name"].ToString().Trim();

                {
                    decimal price = 0, pprice = 0, qty = 0;
                    // Null price or quantity fields stay 0; a null max_order_qty leaves the cell's
                    // own default.
                    if (!IsNullValue(dr["price_amount"]))
                        price = Convert.ToDecimal(dr["price_amount"]);

                    if (!IsNullValue(dr["selling_price"]))
                        pprice = Convert.ToDecimal(dr["selling_price"]);

                    if (!IsNullValue(dr["preorder_qty"]))
                        qty = Convert.ToDecimal(dr["preorder_qty"]);

                    if (!IsNullValue(dr["max_order_qty"]))
                        pr.max_order_qty = Convert.ToDecimal(dr["max_order_qty"]);

                    pr.price = price;
                    pr.price_zarsan = pprice;
                    pr.qty = qty;

                    // The list price label is shown only when it differs from the selling price.
                    if (price == pprice)
                    {
                        pr.lbPrice.Text = string.Empty;
                    }
                    else
                    {
                        pr.lbPrice.Text = string.Format("{0:#,###.00}₮/ш", price);
                    }

                    pr.lbPriceZarsan.Text = string.Format("{0:#,###.00}₮/ш", pprice);
                    pr.tbQty.EditValue = qty;
                    // Line total is selling price times quantity, e.g. 1500 × 3 gives
                    // "4,500.00₮/ш*".
                    pr.lbTotalPriceZarsan.Text = string.Format("{0:#,###.00}₮/ш", pprice * qty) + "*";

                    pr.Parent = this.panelBody;
                    // Both cell events route back here so deletes and quantity edits update the
                    // total and the database.
                    pr._deleteFromBasket_Click += new _ProductCellLong._DeleteFromBasket(DeleteProduct);
                    pr._qtyChanged += new _ProductCellLong._QtyChanged(pr__QtyChanged);
                    pr.Left = x1st;
                    // Cells stack downward: with Height 100 and dy 10, the third cell (count 2)
                    // sits at 2×100 + 3×10 = 230.
                    pr.Top = (count * pr.Height) + ((count + 1) * dy);
                    count++;
                    // currH ends as dy plus (Height + dy) per cell, e.g. two cells of 100 give 10
                    // + 110 + 110 = 230.
                    if (currH == 0) { currH = dy; }
                    currH += pr.Height + dy;
                    pr.LoadThings();
                }
            }

            // When the cells do not fill panelBody, panel2 grows by the leftover height, and the
            // fill-docked panelBody shrinks by the same amount; an empty basket leaves currH at 0
            // and changes nothing.
            if (panelBody.Height > currH && currH > 0)
            {
                panel2.Height += panelBody.Height - currH;
            }
        }

        private void DisposeAllProducts()
        {
            // Only cells whose rows are still in the table are found; a cell already removed by
            // DeleteProduct has been disposed there.
            foreach (DataRow dr in ds_product.Tables[tableName_p].Rows)
            {
                Control[] ctrls = this.panelBody.Controls.Find(dr["net_id"].ToString(), false);

                if (ctrls.Length > 0)
                {
                    // If any step throws, for example because an Image is null, the catch still
                    // disposes the cell itself.
                    try
                    {
                        _ProductCellLong prod = (_ProductCellLong)ctrls[0];
                        prod.pPhoto.Image.Dispose();
                        prod.pPhoto.Dispose();
                        prod.btDelete.Image.Dispose();
                        prod.btDelete.Dispose();
                        prod.Dispose();
                    }
                    catch
                    {
                        ctrls[0].Dispose();
                    }
                }
            }
        }

        private void DeleteProduct(string net_id)
        {
            // Any answer other than Yes leaves the basket unchanged.
            if (MessageBox.Show("Энэ бараагаа сагснаас устгахдаа итгэлтэй байна уу?", "Асуултын цонх", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            PluginInterface.FLoadingForm.TheProcess P_Delete_Click = delegate (ref string errMsg, ref string errLog)
            {
                errMsg = string.Empty;
                errLog = string.Empty;

                if (!FormPlugin.conn_Orion_2.State.Equals(ConnectionState.Open))
                {
                    if (!FormPlugin.OpenConnOrion_2())
                    {
                        errMsg = "Endures Open Connection Orion";
                        return;
                    }
                }

                // The line is not deleted: when it exists for this order, its description is set
                // to '*PDD_0' and the input user and time are stamped.
                string sqlCns = @"select no, isnull(before_check_order,0) before_check_order, isnull(state_crazy,0) state_crazy from orders where order_guid=@order_id "
                        + " if exists (select sp.id from sales_product sp join orders od on od.order_guid=sp.order_guid where sp.product_net_id=@net_id and sp.order_guid=@order_id) "
                            + "begin "
                                + "update sales_product set description='*PDD_0', inputby=@inputby, inputon=GETDATE() where product_net_id=@net_id and order_guid=@order_id "
                            + "end ";

                SqlCommand cmd_Sql = new SqlCommand(sqlCns, conn_Orion_2);
                cmd_Sql.Parameters.Add("@order_id", SqlDbType.NVarChar).Value = order_id.ToString();
                cmd_Sql.Parameters.Add("@net_id", SqlDbType.NVarChar).Value = net_id ?? string.Empty;
                cmd_Sql.Parameters.Add("@inputby", SqlDbType.NVarChar).Value = string.Empty + FormPlugin.USERNAME;

                try
                {
                    cmd_Sql.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // On a SQL error the message goes to errLog while errMsg is left empty.
                    cmd_Sql.Parameters.Clear();
                    cmd_Sql.Dispose();

                    errMsg = string.Empty;
                    errLog = ex.Message;

                    return;
                }
                cmd_Sql.Parameters.Clear();
                cmd_Sql.Dispose();
            };

            PluginInterface.FLoadingForm.TheActionIfSucceed A_Delete_Click = delegate ()
            {
                this.IsDBChanged = true;
                // Reads the cell's price and quantity before disposing it, so the subtraction uses
                // the values shown.
                _ProductCellLong pr = (_ProductCellLong)panelBody.Controls.Find(net_id, false)[0];
                tbTuluhDun.Value -= pr.price_zarsan * pr.qty;
                // The matching row is removed so later totals and payment checks skip this line.
                ds_product.Tables[tableName_p].Rows.Remove(ds_product.Tables[tableName_p].Select("net_id = '" + net_id + "'")[0]);
                pr.Dispose();
            };

            PluginInterface.FormPlugin.ShowLoading(P_Delete_Click, A_Delete_Click, "Энэ цонх хэсэг ачаалж байна");
            // Moves focus to a label after the operation.
            labelControl1.Select();
        }

        private void pr__QtyChanged(string str_net_id, decimal oldQty, decimal qty, decimal price)
        {
            // The total changes at once by the difference, e.g. quantity 2 to 5 at 1000 adds 3000.
            tbTuluhDun.Value += (qty - oldQty) * price;

            PluginInterface.FLoadingForm.TheProcess A_Qty_Change = delegate (ref string errMsg, ref string errLog)
            {
                errMsg = string.Empty;
                errLog = string.Empty;

                if (!FormPlugin.conn_Orion_2.State.Equals(ConnectionState.Open))
                {
                    if (!FormPlugin.OpenConnOrion_2())
                    {
                        errMsg = "Endures Open Connection Orion";
                        return;
                    }
                }

                // Only an existing line for this order and net_id is updated; no row is inserted.
                string sqlCns = "IF EXISTS (SELECT id FROM sales_product WHERE order_guid=@order_id AND product_net_id=@net_id) "
                + " UPDATE sales_product SET preorder_qty=@qty, inputby=@inputby, inputon=GETDATE() WHERE product_net_id=@net_id AND order_guid=@order_id ";

                SqlCommand cmd_Sql = new SqlCommand(sqlCns, conn_Orion_2);
                cmd_Sql.Parameters.Add("@order_id", SqlDbType.NVarChar).Value = order_id.ToString();
                cmd_Sql.Parameters.Add("@net_id", SqlDbType.NVarChar).Value = str_net_id ?? string.Empty;
                cmd_Sql.Parameters.Add("@qty", SqlDbType.Decimal).Value = qty;
                cmd_Sql.Parameters.Add("@inputby", SqlDbType.NVarChar).Value = string.Empty + FormPlugin.USERNAME;

                try
                {
                    cmd_Sql.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    cmd_Sql.Parameters.Clear();
                    cmd_Sql.Dispose();


                    errMsg = string.Empty;
                    errLog = ex.Message;

                    return;
                }
                cmd_Sql.Parameters.Clear();
                cmd_Sql.Dispose();
            };

            PluginInterface.FLoadingForm.TheActionIfSucceed A_Qty_Change_Succeed = delegate ()
            {
                this.IsDBChanged = true;
                // Stores the new quantity in the row so the payment checks see it.
                ds_product.Tables[tableName_p].Select("net_id = '" + str_net_id + "'")[0]["preorder_qty"] = qty;
            };

            PluginInterface.FormPlugin.ShowLoading(A_Qty_Change, A_Qty_Change_Succeed, "Энэ цонх хэсэг ачаалж байна");
            labelControl1.Select();
        }

        private void btPay_Click(object sender, EventArgs e)
        {
            // Moves focus away from any cell's quantity editor before the checks run.
            tbTuluhDun.Select();

            tbTuluhDun.SelectAll();
            // Minimum amount check: a total of 40000 against a start amount of 50000 stops payment
            // with a formatted message.
            if (tbTuluhDun.Value < amt_hurgelt_start)
            {
                FormPlugin.SetOrShowErrMsg(string.Format(ResourceStrings.co(929547138), amt_hurgelt_start) + ResourceStrings.co(929547253));
                return;
            }

            foreach (DataRow dr in ds_product.Tables[this.tableName_p].Rows)
            {
                if (!IsNullValue(dr["preorder_qty"]))
                {
                    // A negative quantity on any line blocks payment.
                    if (Convert.ToDecimal(dr["preorder_qty"]) < 0)
                    {
                        FormPlugin.SetOrShowErrMsg("Захиалгын тоо хэмжээ 0-ээс бага байхгүй ! ");
                        return;
                    }
                }
            }

            foreach (DataRow dr in ds_product.Tables[this.tableName_p].Rows)
            {
                if (!IsNullValue(dr["max_order_qty"]))
                {
                    // The maximum applies only when it is above 0; max 10 with quantity 12 stops,
                    // while null or 0 means no limit.
                    if (Convert.ToDecimal(dr["max_order_qty"]) > 0 && !IsNullValue(dr["preorder_qty"]) && Convert.ToDecimal(dr["preorder_qty"]) > Convert.ToDecimal(dr["max_order_qty"]))
                    {
                        FormPlugin.SetOrShowErrMsg("Сагс дотор '" + dr["product_name"].ToString() + "' бараа сонгож авах хамгийн их тоо " + string.Format("{0:N0}", dr["max_order_qty"]) + " байна ! Тоог засаад дахин оролдоно уу.");
                        return;
                    }
                }
            }

            //Uldegdel shalgah
            List<DataRow> drs = new List<DataRow>();
            // Collects lines that need a stock recheck: disabled, removed, or last checked more
            // than ten minutes ago.
            foreach (DataRow dr in ds_product.Tables[tableName_p].Rows)
            {
                if (!FormPlugin.NULL.Contains(dr["disabled"]) && Convert.ToBoolean(dr["disabled"]))
                {
                    drs.Add(dr);
                }
                else if (!FormPlugin.NULL.Contains(dr["removed"]) && Convert.ToBoolean(dr["removed"]))
                {
                    drs.Add(dr);
                }
                else
                {
                    DateTime searchedDate = DateTime.Now;

                    // A null searched_date counts as now, so such a line is not treated as stale.
                    if (!FormPlugin.NULL.Contains(dr["searched_date"]))
                    {
                        searchedDate = Convert.ToDateTime(dr["searched_date"]);
                    }

                    if ((DateTime.Now - searchedDate).TotalMinutes > 10)
                    {
                        drs.Add(dr);
                    }
                }
            }
            if (drs.Count > 0)
            {
                // Reset before the check; it is read after ShowLoading returns, and true stops
                // payment.
                has_error = false;
                PluginInterface.FormPlugin.ShowLoading(CheckBasketStock, "Уучлаарай манай сагсанд үлдэгдэл шалгаж байгаа тул хэсэг хугацаа зарцуулагдлаа.");
                if (has_error) return;
            }

            // The dialog receives this form's connection, ids, state and total, and its lend
            // amount starts equal to the total.
            FConfirmOrder fConfirm = new FConfirmOrder();
            fConfirm.Owner = this;
            fConfirm.Conn = this.Conn;
            fConfirm.order_id = order_id;
            fConfirm.orion_partner_id_seller = this.orion_partner_id_seller;
            fConfirm.current_state_code = this.current_state_code;
            fConfirm.tbTuluhDun.Value = tbTuluhDun.Value;
            fConfirm.tbLendAmount.Value = tbTuluhDun.Value;

            if (fConfirm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only an OK result with a state other than "BSK" adopts the new state and closes
                // this form with OK; otherwise the basket stays open, and fConfirm is disposed on
                // every path.
                if (fConfirm.current_state_code != "BSK")
                {
                    this.current_state_code = fConfirm.current_state_code;
                    this.IsDBChanged = true;
                    fConfirm.Dispose();
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                    fConfirm.Dispose();
            }
            else
                fConfirm.Dispose();
        }

        private void bk_Delete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Захиалгаа цуцлахдаа итгэлтэй байна уу?", "Асуултын цонх", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                return;

            // CancelOrder runs as the process and CloseCancelled as the follow-up action.
            FormPlugin.ShowLoading(CancelOrder, CloseCancelled, "Энэ цонх хэсэг ачаалж байна");
        }

        /// <summary>
        /// Checks only null and DBNull, unlike the FormPlugin.NULL lookups used elsewhere.
        /// </summary>
        private bool IsNullValue(object value)
        {
            if (value == null || value == DBNull.Value)
                return true;
            return false;
        }

        private void CancelOrder()
        {
            // Uses conn_Orion, opening it when it is null or closed, unlike the other writes,
            // which use conn_Orion_2.
            if (FormPlugin.conn_Orion == null || FormPlugin.conn_Orion.State != ConnectionState.Open)
            {
                FormPlugin.SetProcessMsg("Уншиж байна...");
                if (!FormPlugin.OpenConnOrion())
                {
                    return;
                }
            }

            // Cancelling clears the order's no and sets state_code to 'CNCL'.
            string sqlCns = @"UPDATE orders SET no=NULL, state_code='CNCL' WHERE order_guid=@order_id ";
            SqlCommand cmd_Sql = new SqlCommand(sqlCns, FormPlugin.conn_Orion);

            cmd_Sql.Parameters.Add("@order_id", SqlDbType.Int).Value = order_id;

            try
            {
                cmd_Sql.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                cmd_Sql.Parameters.Clear();
                cmd_Sql.Dispose();

                // Errors are shown directly here instead of being returned through errMsg.
                FormPlugin.SetOrShowErrMsg("Захиалга цуцлахад алдаа гарлаа:" + ex.Message);
                return;
            }
            cmd_Sql.Parameters.Clear();
            cmd_Sql.Dispose();

            // Marked only after the update succeeds, so resultList[1] reports the change.
            IsDBChanged = true;
        }

        private void CloseCancelled()
        {
            // An empty state goes back through resultList[0], and setting DialogResult closes the
            // modal form.
            current_state_code = string.Empty;
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
