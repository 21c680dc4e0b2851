// The other halves of PMain's nested load/show contexts (missing from the first commit).
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using PluginInterface;

namespace Sto_Order_Buy
{
    partial class PMain
    {
        partial class SearchContext
        {
            public void LoadProducts()
            {
                // A partner counts as chosen only when ChosenValue is not null-like and converts
                // to 0 or more. For example, -1 falls through to the all-supplier keyword search,
                // and that path also sets is_all_supp for ShowProducts.
                if (!FormPlugin.NULL.Contains(owner.luePartner.ChosenValue) && Convert.ToInt32(owner.luePartner.ChosenValue) > -1)
                {
                    owner.FilterProdData(is_partner_category_change);
                }
                else
                {
                    is_all_supp = true;
                    owner.FilterAllSuppByKeyword();
                }
            }
            /// <summary>
            /// Hides the category panel and its splitter in all-supplier mode. The grid is rebound
            /// only on a partner category change whose table exists in DS. The product writing, the
            /// ad hiding and the suggestion worker run in both modes.
            /// </summary>
            public void ShowProducts()
            {
                if (is_all_supp)
                {
                    owner.pnlCateg.Visible = false;
                    owner.splitter1.Visible = false;
                }
                else if (is_partner_category_change && owner.DS.Tables.IndexOf(owner.dtCategNameInDS) >= 0)
                {
                    owner.gridControl1.DataSource = owner.DS.Tables[owner.dtCategNameInDS];
                }
                owner._WriteProductsById();
                owner.HideReclamBig();
                if (owner._workerSuggestPartner != null)
                {
                    owner.QueueWorker(owner._workerSuggestPartner);
                }
            }
        }

        partial class SupplierLoadContext
        {
            /// <summary>
            /// This flag is true only if both loads succeed. The &amp;&amp; short-circuits, so
            /// LoadProdDropDownData is not called once FilterProdData fails.
            /// </summary>
            private bool is_loaded;

            public void LoadPartnerProducts()
            {
                is_loaded = owner.FilterProdData(true) && owner.LoadProdDropDownData();
            }
            /// <summary>
            /// ShowPartnerProducts shows nothing when loading failed. lueProd receives a Copy of
            /// the product-name table, so its rows are separate from the table held in DS.
            /// </summary>
            public void ShowPartnerProducts()
            {
                if (!is_loaded)
                {
                    return;
                }
                owner.pnlCateg.Visible = true;
                owner.splitter1.Visible = true;
                owner.gridControl1.DataSource = owner.DS.Tables[owner.dtCategNameInDS];
                owner.lueProd.SetDatasourceFromOutside(owner.DS.Tables[owner.dtAP_ProdNameInDS].Copy());
                owner._WriteProductsById();
                owner.HideReclamBig();
                // The ad image is shown only when the reclam table exists and has rows.
                if (owner.DS.Tables.IndexOf(owner.dtReclamNameInDS) >= 0 && owner.DS.Tables[owner.dtReclamNameInDS].Rows.Count > 0)
                {
                    owner.ShowReclamImage();
                }
            }
        }

        partial class ProductLoadContext
        {
            public void LoadAllProducts()
            {
                PMain owner = supplier_context.owner;
                // partnerPage starts at reclam_page here, so ShowAllProducts takes its product
                // branch only if a later call sets all_supp_filter_page.
                owner.partnerPage = PageName.reclam_page;
                // The keyword search runs only in all mode and only when the lookup's text is
                // non-blank after Trim.
                if (is_all && owner.lueProd.DisplayText.Trim().Length > 0)
                {
                    owner.FilterAllSuppByKeyword();
                }
            }
            public void ShowAllProducts()
            {
                PMain owner = supplier_context.owner;
                owner.FindAllSupplier();
                if (owner.partnerPage == PageName.all_supp_filter_page)
                {
                    owner._WriteProductsById();
                    owner.HideReclamBig();
                }
                else
                {
                    // Empty tables passed to LoadThings(true) clear the grid before the big ad is
                    // shown.
                    owner.pGrid.dtProducts = new DataTable();
                    owner.pGrid.dtPhotos = new DataTable();
                    owner.pGrid.LoadThings(true);
                    owner.ShowReclamBig();
                }
            }
        }

        partial class OrderItemContext
        {
            // Сагсыг өөр нийлүүлэгчийн захиалгаас чөлөөлнө: хуучин захиалгыг цуцална.
            public void CheckBasketCondition()
            {
                // An id of -1 means no order is held. If the UPDATE fails, the method returns with
                // my_orion_order_id and the seller unchanged. Otherwise, and when no order was
                // held, the id is reset to -1 and the seller is switched to partner_id. Unlike
                // UpdateOrderAmount, this method does not reopen conn_Orion.
                if (owner.my_orion_order_id > -1)
                {
                    SqlCommand cmd = new SqlCommand("UPDATE orders SET no=NULL, state_code='CNCL' WHERE order_guid=@order_id", FormPlugin.conn_Orion);
                    cmd.Parameters.Add("@order_id", SqlDbType.Int).Value = owner.my_orion_order_id;
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        cmd.Dispose();
                        FormPlugin.SetOrShowErrMsg("Cancel order failed with following message: " + ex.Message);
                        return;
                    }
                    cmd.Dispose();
                }
                owner.my_orion_order_id = -1;
                owner.my_orion_partner_id_seller = partner_id;
            }
            // Барааг захиалгад нэмнэ (захиалга байхгүй бол шинээр үүсгэнэ), дараа нь захиалгын дүнг уншина.
            public void UpdateOrderAmount()
            {
                // The method reconnects only when conn_Orion is null or not Open. A failed open
                // returns without adding the item.
                if (FormPlugin.conn_Orion == null || FormPlugin.conn_Orion.State != ConnectionState.Open)
                {
                    if (!FormPlugin.OpenConnOrion())
                    {
                        return;
                    }
                }
                SqlCommand cmd = new SqlCommand("dbo.spAMAR_Buy_Basket_Add", FormPlugin.conn_Orion);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@auth_registration_no", SqlDbType.NVarChar, 50).Value = FormPlugin.com_regno;
                cmd.Parameters.Add("@DBName", SqlDbType.NVarChar, 50).Value = owner.Conn.Database;
                cmd.Parameters.Add("@partner_id_seller", SqlDbType.Int).Value = partner_id;
                cmd.Parameters.Add("@net_id", SqlDbType.NVarChar, 50).Value = group_num;
                cmd.Parameters.Add("@qty", SqlDbType.Decimal).Value = zahialah_qty;
                cmd.Parameters.Add("@price", SqlDbType.Decimal).Value = price_zarsan;
                // Concatenating with string.Empty turns a null USERNAME into an empty string.
                cmd.Parameters.Add("@inputby", SqlDbType.NVarChar, 50).Value = string.Empty + FormPlugin.USERNAME;
                try
                {
                    // The scalar is the order id. A null-like result leaves the held id and seller
                    // unchanged, but the amount is still refreshed below.
                    object order_id = cmd.ExecuteScalar();
                    if (!FormPlugin.NULL.Contains(order_id))
                    {
                        owner.my_orion_order_id = Convert.ToInt32(order_id);
                        owner.my_orion_partner_id_seller = partner_id;
                    }
                }
                catch (Exception ex)
                {
                    cmd.Dispose();
                    FormPlugin.SetOrShowErrMsg("Adding to order failed with following message: " + ex.Message);
                    return;
                }
                cmd.Dispose();
                // A negative result from _UpdateAccountAmt marks the refresh as failed. The
                // exception path returns before this line, so both fields keep their earlier
                // values.
                amt_hurgelt_end_current = owner._UpdateAccountAmt();
                is_money_updated = amt_hurgelt_end_current >= 0;
            }
        }

        partial class BasketLaunchContext
        {
            public void LoadBasket()
            {
                // When the connection cannot be opened, amount keeps its previous value, and
                // ShowBasket then acts on that value.
                if (FormPlugin.conn_Orion == null || FormPlugin.conn_Orion.State != ConnectionState.Open)
                {
                    if (!FormPlugin.OpenConnOrion())
                    {
                        return;
                    }
                }
                owner.ChosenPartnerId_changed_onChosenBasket();
                amount = owner._UpdateAccountAmt();
            }
            public void ShowBasket()
            {
                if (amount < 0)
                {
                    return;
                }
                // For example, an amount of 12500 shows as "Order cost: 12,500₮", using the
                // current culture's group separator.
                owner.l_order_cost.Text = string.Format("Order cost: {0:#,#}", amount) + "₮";
                owner.l_order_cost.ForeColor = Color.Yellow;
                owner.tAlertCost.Start();
            }
        }
    }
}
