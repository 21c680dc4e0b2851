// Basket line of FBasket: photo, name, prices, quantity editor, line total and delete button.
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Sto_Order_Buy
{
    /// <summary>
    /// The caller fills the public fields and then calls LoadThings. Edits to the quantity go
    /// through CommitQty, which raises _qtyChanged. The delete icon raises _deleteFromBasket_Click
    /// with group_num as the net id.
    /// </summary>
    public class _ProductCellLong : UserControl
    {
        public delegate void _DeleteFromBasket(string net_id);
        public event _DeleteFromBasket _deleteFromBasket_Click;
        public delegate void _QtyChanged(string str_net_id, decimal oldQty, decimal qty, decimal price);
        public event _QtyChanged _qtyChanged;

        public int partner_id_seller = -1;
        public string db_name_seller = string.Empty;
        public int wh_id_seller = -1;
        public string group_num = string.Empty;
        public DataTable dtPhotos = new DataTable();
        public decimal max_order_qty = 0;
        public decimal price = 0;
        public decimal price_zarsan = 0;
        /// <summary>
        /// This is the last committed quantity, and CommitQty compares new values against it. If it
        /// differs from tbQty's first value, the first commit reports a change.
        /// </summary>
        public decimal qty = 0;

        public PictureBox pPhoto = new PictureBox();
        public Label lbName = new Label();
        public Label lbPrice = new Label();
        public Label lbPriceZarsan = new Label();
        public DevExpress.XtraEditors.CalcEdit tbQty = new DevExpress.XtraEditors.CalcEdit();
        public Label lbTotalPriceZarsan = new Label();
        public PictureBox btDelete = new PictureBox();

        public _ProductCellLong()
        {
            dtPhotos.Columns.Add("file_name", typeof(string));
            dtPhotos.Columns.Add("ext", typeof(string));
            // LoadThings decodes only the first row's bin bytes. The file_name and ext columns are
            // not read in this class.
            dtPhotos.Columns.Add("bin", typeof(byte[]));

            Size = new Size(930, 90);
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            Font = new Font(ResourceStrings.co(929546510), 10F);

            pPhoto.SetBounds(5, 4, 80, 80);
            pPhoto.SizeMode = PictureBoxSizeMode.Zoom;
            lbName.SetBounds(95, 8, 330, 72);
            lbName.Font = new Font(Font, FontStyle.Bold);
            lbPrice.SetBounds(440, 12, 160, 20);
            lbPrice.Font = new Font(Font, FontStyle.Strikeout);
            lbPrice.ForeColor = Color.Gray;
            lbPriceZarsan.SetBounds(440, 38, 160, 20);
            lbPriceZarsan.ForeColor = Color.Maroon;
            tbQty.SetBounds(615, 33, 80, 24);
            lbTotalPriceZarsan.SetBounds(710, 38, 170, 20);
            lbTotalPriceZarsan.ForeColor = Color.Navy;
            btDelete.SetBounds(890, 33, 24, 24);
            btDelete.Cursor = Cursors.Hand;
            Controls.AddRange(new Control[] { pPhoto, lbName, lbPrice, lbPriceZarsan, tbQty, lbTotalPriceZarsan, btDelete });

            // Both Leave and Enter commit. Pressing Enter and then leaving commits twice, but the
            // second call returns early because the value equals qty.
            tbQty.Leave += delegate { CommitQty(); };
            tbQty.KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) CommitQty(); };
            btDelete.Click += delegate
            {
                if (_deleteFromBasket_Click != null)
                    _deleteFromBasket_Click(group_num);
            };
        }

        /// <summary>
        /// No row, a non-byte value or undecodable bytes give a 1×1 blank photo. The decoded image
        /// is copied into a new Bitmap so its stream can close. Each call draws a fresh red cross
        /// as the delete icon.
        /// </summary>
        public void LoadThings()
        {
            Image img = null;
            if (dtPhotos.Rows.Count > 0 && dtPhotos.Rows[0]["bin"] is byte[])
            {
                try
                {
                    using (MemoryStream ms = new MemoryStream((byte[])dtPhotos.Rows[0]["bin"]))
                    using (Image tmp = Image.FromStream(ms))
                        img = new Bitmap(tmp);
                }
                catch
                {
                    img = null;
                }
            }
            pPhoto.Image = img ?? new Bitmap(1, 1);

            Bitmap x = new Bitmap(24, 24);
            using (Graphics g = Graphics.FromImage(x))
            using (Pen p = new Pen(Color.Red, 3))
            {
                g.DrawLine(p, 5, 5, 18, 18);
                g.DrawLine(p, 18, 5, 5, 18);
            }
            btDelete.Image = x;
        }

        private void CommitQty()
        {
            // The entered value is clamped below at 0 and above at a positive max_order_qty. For
            // example, max 5 and a typed 8 give 5, and the editor is rewritten to 5. If qty was
            // already 5, the method returns without raising the event.
            decimal newQty = tbQty.Value;
            if (newQty < 0) newQty = 0;
            if (max_order_qty > 0 && newQty > max_order_qty) newQty = max_order_qty;
            if (newQty != tbQty.Value) tbQty.EditValue = newQty;
            if (newQty == qty) return;

            decimal oldQty = qty;
            qty = newQty;
            // The line total is price_zarsan × qty. For example, 1500 × 3 shows "4,500.00₮/ш*".
            lbTotalPriceZarsan.Text = string.Format("{0:#,###.00}₮/ш", price_zarsan * qty) + "*";
            // The event receives the previous and new quantities with the unit price.
            if (_qtyChanged != null)
                _qtyChanged(group_num, oldQty, qty, price_zarsan);
        }
    }
}
