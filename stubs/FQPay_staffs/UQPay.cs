// Stand-in for the QPay payment control (FQPay_staffs.dll, a billing service not available here): shows the invoice, never pays by itself.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace FQPay_staffs
{
    public static class QPayStaffs
    {
        public static int local_merchant_id;
        public static string branch_code = "";
        public static string mcc_code = "";
        public static bool is_for_online_zahialga;
        public static SqlConnection connInner;
    }

    public class UQPay : UserControl
    {
        public enum QPay_Status { qp_none, qp_request_initailized, qp_paid, qp_cancelled }
        public delegate void OnFinished(bool is_paid_or_confirmed, string msg, DialogResult returned);
        public event OnFinished onFinished;

        public QPay_Status Current_Status = QPay_Status.qp_none;
        public bool is_paid;
        public int qpay_row_id = -1;
        public string qpay_invoice_id = "";
        public decimal qpay_amount;
        public string qpay_note = "";
        public DataSet ds = new DataSet();
        public string tMerchant = "tMerchant";
        public string tMerchantAccounts = "tMerchantAccounts";
        public SqlConnection Conn;
        public int warehouse_id;
        public int order_id_on_orion;
        public int UserID;
        public DateTime systemdate;
        public string guid = "";

        private readonly Label lbInvoice = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public UQPay()
        {
            Controls.Add(lbInvoice);
        }

        public void Start()
        {
            is_paid = false;
            qpay_invoice_id = guid;
            // the request is kept in qpay_invoice, as the billing service does
            SqlCommand cmd = new SqlCommand("INSERT INTO qpay_invoice (systemdate, user_id, guid) VALUES (@systemdate, @user_id, @guid) SELECT SCOPE_IDENTITY()", Conn);
            cmd.Parameters.Add("@systemdate", SqlDbType.DateTime).Value = systemdate;
            cmd.Parameters.Add("@user_id", SqlDbType.Int).Value = UserID;
            cmd.Parameters.Add("@guid", SqlDbType.NVarChar, 50).Value = guid;
            qpay_row_id = Convert.ToInt32(cmd.ExecuteScalar());
            Current_Status = QPay_Status.qp_request_initailized;
            lbInvoice.Text = "QPay нэхэмжлэх " + qpay_invoice_id + Environment.NewLine + qpay_amount.ToString("N2") + " ₮";
        }

        public void Stop(string reason)
        {
            if (Current_Status != QPay_Status.qp_request_initailized)
            {
                return;
            }
            Current_Status = QPay_Status.qp_cancelled;
            lbInvoice.Text = reason;
        }

        // for tests only: the billing service reports the pending invoice as paid
        public void SetPaid(string note)
        {
            if (Current_Status != QPay_Status.qp_request_initailized)
            {
                return;
            }
            is_paid = true;
            qpay_note = note;
            Current_Status = QPay_Status.qp_paid;
            lbInvoice.Text = "QPay төлөгдсөн " + qpay_amount.ToString("N2") + " ₮";
            if (onFinished != null)
            {
                onFinished(true, string.Empty, DialogResult.OK);
            }
        }
    }
}
