// FBasket data: load of the order's lines, photos and state; re-check of stale or disabled lines before payment (CheckBasketStock).
using System;
using System.Data;
using System.Data.SqlClient;
using PluginInterface;

namespace Sto_Order_Buy
{
    public partial class FBasket
    {
        /// <summary>
        /// CheckBasketStock sets this to true before any step and back to false only after the
        /// connection, the reload and every line check succeed, so each early return there leaves
        /// it true.
        /// </summary>
        private bool has_error = false;

        /// <summary>
        /// Runs dbo.spAMAR_Buy_Basket for order_id on conn_Orion_2 and fills the given DataSet.
        /// SqlDataAdapter.Fill opens a closed connection itself and closes it again. Exceptions
        /// from Fill reach the caller only after the finally block has disposed the adapter and the
        /// command.
        /// </summary>
        private void FillBasket(DataSet ds)
        {
            SqlCommand cmd_Sql = new SqlCommand("dbo.spAMAR_Buy_Basket", conn_Orion_2);
            cmd_Sql.CommandType = CommandType.StoredProcedure;
            cmd_Sql.Parameters.Add("@order_id", SqlDbType.Int).Value = order_id;
            SqlDataAdapter da = new SqlDataAdapter(cmd_Sql);
            // Without these mappings the two result sets would land in tables named "Table" and
            // "Table1". Callers index the tables by tableName_p and tableName_pp.
            da.TableMappings.Add("Table", tableName_p);
            da.TableMappings.Add("Table1", tableName_pp);
            try
            {
                da.Fill(ds);
            }
            finally
            {
                da.Dispose();
                cmd_Sql.Parameters.Clear();
                cmd_Sql.Dispose();
            }
        }

        /// <summary>
        /// Both steps run inside one try, so a failure in either one takes the same path:
        /// has_loading_error is set, errMsg gets a user message, errLog gets the exception text,
        /// and current_state_code is not set.
        /// </summary>
        private void LoadBasket(ref string errMsg, ref string errLog)
        {
            SqlCommand cmd_Sql = new SqlCommand("SELECT state_code FROM orders WHERE order_guid=@order_id ", conn_Orion_2);
            cmd_Sql.Parameters.Add("@order_id", SqlDbType.Int).Value = order_id;
            object state_code = null;
            try
            {
                FillBasket(ds_product);
                // ExecuteScalar gives null when the query returns no row, which the check below
                // reports as an order that was not found.
                state_code = cmd_Sql.ExecuteScalar();
            }
            catch (Exception ex)
            {
                has_loading_error = true;
                errMsg = "Сагсны мэдээлэл уншихад алдаа гарлаа";
                errLog = ex.Message;
                return;
            }
            finally
            {
                cmd_Sql.Parameters.Clear();
                cmd_Sql.Dispose();
            }

            // A missing row, or a value listed in FormPlugin.NULL, sets only errMsg. errLog stays
            // untouched and current_state_code keeps its earlier value.
            if (FormPlugin.NULL.Contains(state_code))
            {
                has_loading_error = true;
                errMsg = "Захиалга олдсонгүй";
                return;
            }
            current_state_code = state_code.ToString();
        }

        private void CheckBasketStock()
        {
            has_error = true;
            if (!FormPlugin.conn_Orion_2.State.Equals(ConnectionState.Open) && !FormPlugin.OpenConnOrion_2())
            {
                FormPlugin.SetOrShowErrMsg("Endures Open Connection Orion");
                return;
            }

            // The fresh DataSet keeps ds_product's rows in place. Only the five columns copied
            // below are overwritten on matching rows.
            DataSet ds = new DataSet();
            try
            {
                FillBasket(ds);
            }
            catch (Exception ex)
            {
                FormPlugin.SetOrShowErrMsg("Үлдэгдэл шалгахад алдаа гарлаа: " + ex.Message);
                return;
            }

            string str_err = string.Empty;
            // The nested loops compare every fresh row with every loaded row by net_id. Each
            // matching ds_product row is updated and checked, so duplicate net_ids each add their
            // own message.
            foreach (DataRow c in ds.Tables[tableName_p].Rows)
            {
                foreach (DataRow dr in ds_product.Tables[tableName_p].Rows)
                {
                    if (dr["net_id"].ToString() != c["net_id"].ToString())
                        continue;

                    // The values are copied before the checks, so a row that fails a check still
                    // shows the server's current values.
                    foreach (string col in new string[] { "disabled", "removed", "max_order_qty", "preorder_qty", "searched_date" })
                        dr[col] = c[col];

                    // Null-like values count as false. The first branch takes precedence, so a
                    // line that is both disabled and over its limit gets only the unavailable
                    // message.
                    if ((!FormPlugin.NULL.Contains(c["disabled"]) && Convert.ToBoolean(c["disabled"]))
                        || (!FormPlugin.NULL.Contains(c["removed"]) && Convert.ToBoolean(c["removed"])))
                    {
                        str_err += "'" + dr["product_name"].ToString().Trim() + "' бараа одоогоор захиалах боломжгүй байна. ";
                    }
                    else if (!FormPlugin.NULL.Contains(c["max_order_qty"]) && Convert.ToDecimal(c["max_order_qty"]) > 0
                        && !FormPlugin.NULL.Contains(c["preorder_qty"]) && Convert.ToDecimal(c["preorder_qty"]) > Convert.ToDecimal(c["max_order_qty"]))
                    {
                        // For example, max_order_qty 10 and preorder_qty 12 add a message quoting
                        // "10". A max_order_qty of 0 or a null value skips this check. N0 formats
                        // the number with group separators and no decimals.
                        str_err += "'" + dr["product_name"].ToString().Trim() + "' барааны үлдэгдэл " + string.Format("{0:N0}", c["max_order_qty"]) + " байна. ";
                    }
                }
            }

            // All line messages are shown at once, followed by the closing instruction, and
            // has_error stays true.
            if (str_err != string.Empty)
            {
                FormPlugin.SetOrShowErrMsg(str_err + "Сагсаа засаад дахин оролдоно уу.");
                return;
            }
            has_error = false;
        }
    }
}
