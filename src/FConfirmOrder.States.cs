// Other halves of FConfirmOrder's nested states: loading of the seller's data, buyer code and QPay set-up; memo auto-height.
using System;
using System.Data;
using System.Data.SqlClient;
using PluginInterface;

namespace Sto_Order_Buy
{
    public partial class FConfirmOrder
    {
        private sealed partial class LoadingState
        {
            /// <summary>
            /// DBRes.Fill puts dbo.spAMAR_Buy_Confirm_Info's result into Results under
            /// Owner.tMerchant on Owner.Conn. A false result sets errMsg and returns before
            /// SuccessMessage is shown. This method sets fields only, and OnSucceeded later copies
            /// values into the editors.
            /// </summary>
            public void RunProcess(ref string errMsg, ref string errLog)
            {
                FormPlugin.SetProcessMsg(StatusMessage);

                FormPlugin.DBRes.AddParam(new SqlParameter("@order_id", SqlDbType.Int)).Value = Owner.order_id;
                FormPlugin.DBRes.AddParam(new SqlParameter("@partner_id_seller", SqlDbType.Int)).Value = Owner.orion_partner_id_seller;
                if (!FormPlugin.DBRes.Fill(Results, "dbo.spAMAR_Buy_Confirm_Info", Owner.tMerchant, CommandType.StoredProcedure, false, Owner.Conn, null))
                {
                    errMsg = "Нийлүүлэгчийн мэдээлэл уншихад алдаа гарлаа";
                    return;
                }

                // With no rows, BuyerCode and the Owner URL fields keep their earlier values and
                // QPay is not initialised. Only the first row is used.
                if (Results.Tables[Owner.tMerchant].Rows.Count > 0)
                {
                    DataRow row = Results.Tables[Owner.tMerchant].Rows[0];
                    BuyerCode = row["buyer_code"].ToString();
                    Owner.online_web_url = row["web_url"].ToString();
                    Owner.online_web_password = row["web_password"].ToString();
                    Owner.merchant_urls_orion = row["merchant_url"].ToString();
                    // QPay is set up only when the seller has a non-empty web_url.
                    if (Owner.online_web_url != string.Empty)
                        Owner.InitQPay();
                }
                FormPlugin.SetProcessMsg(SuccessMessage);
            }

            /// <summary>
            /// Reads the same first row that RunProcess used. tShowHideOptions starts whether or
            /// not a row was found.
            /// </summary>
            public void OnSucceeded()
            {
                if (Results.Tables[Owner.tMerchant].Rows.Count > 0)
                {
                    DataRow row = Results.Tables[Owner.tMerchant].Rows[0];
                    Owner.tbCompanyPhone.EditValue = row["phone"];
                    Owner.tbCompanyWebsite.EditValue = row["website"];
                    Owner.tbCompanyEmail.EditValue = row["email"];
                    Owner.tbComAds.EditValue = row["ads"];
                    Owner.tbInputMessage.EditValue = row["input_message"];
                    Owner.tbCaption_Suulgachiin_Mesej.Text = row["caption"].ToString();
                }
                Owner.tShowHideOptions.Start();
            }
        }

        private sealed partial class MemoBoundsState
        {
            /// <summary>
            /// Applies the stored Bounds height to the caption memo. It does nothing once Owner has
            /// been disposed.
            /// </summary>
            public void OnBeginInvokeInOnResizeEvent()
            {
                if (!Owner.IsDisposed)
                    Owner.tbCaption_Suulgachiin_Mesej.Height = Bounds.Height;
            }
        }
    }
}
