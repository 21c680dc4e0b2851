// Product tile shown by _ProductGrid (missing from the first commit): photo in a frame, name, prices, partner link, quantity, add-to-basket.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PluginInterface;

namespace Sto_Order_Buy
{
    /// <summary>
    /// The constructor builds a fixed 180×310 layout. The caller fills the public fields and then
    /// calls LoadThings to paint the frame and load the photo. Clicks only raise _openPartnerPage
    /// or _addToBasket_Click.
    /// </summary>
    public class _ProductCell : UserControl
    {
        public delegate void _AddToBasket_Click(Int32 partner_id_seller, String db_name_seller, Int32 wh_id_seller, String group_num, String name, Decimal zahialah_qty, Decimal price, Decimal price_zarsan, Int32 user_agreement_id);
        public delegate void _OpenPartnerPage(Int32 partner_id_seller, String product_name);
        public event _AddToBasket_Click _addToBasket_Click;
        public event _OpenPartnerPage _openPartnerPage;

        public Int32 partner_id_seller;
        public String db_name_seller = String.Empty;
        public Int32 wh_id_seller;
        public Int32 user_agreement_id = -1;
        public String group_num = String.Empty;
        public String product_name = String.Empty;
        public String product_name_inter = String.Empty;
        public String product_note = String.Empty;
        public DataTable dtPhotos = new DataTable();
        public Image image_frame = null;
        public Image the_img = null;
        // үлдэгдэл (-1 = өгөгдөөгүй), дээд тоо (0 = хязгааргүй)
        public Decimal uldegdel = -1;
        public Decimal max_order_qty = 0;
        public Decimal price;
        public Decimal price_hyamdarsan;
        public Boolean is_show_price = true;

        public TextBox tbZahialahQty = new TextBox();
        public LinkLabel tbPartner = new LinkLabel();
        public Label lbName = new Label();
        public Label lbDesc = new Label();
        public LabelControl lbSalePrice = new LabelControl();
        public LabelControl lbHyamdarsanPrice = new LabelControl();
        public Panel pNameAndDesk = new Panel();
        public Panel pPhoto = new Panel();
        public Panel pCellLeftTop = new Panel(), pCellSideTop = new Panel(), pCellRightTop = new Panel(), pCellLeftSide = new Panel();
        public Panel pCellSideRight = new Panel(), pCellLeftBottom = new Panel(), pCellSideBottom = new Panel(), pCellRgihtBottom = new Panel();
        public Button btAddToBasket = new Button();

        /// <summary>
        /// F is the border thickness of the frame panels. With the 164×130 photo inside, the frame
        /// spans 180×146 (8+164+8 by 8+130+8).
        /// </summary>
        private const Int32 F = 8;

        public _ProductCell()
        {
            // LoadThings reads only the guid of the first row. The ext and title columns are not
            // read in this class.
            dtPhotos.Columns.Add("guid"); dtPhotos.Columns.Add("ext"); dtPhotos.Columns.Add("title");
            this.BackColor = Color.White;
            this.Size = new Size(180, 310);
            // These calls place nine panels in a 3×3 grid, with pPhoto as the centre cell and the
            // eight border panels around it.
            Place(pCellLeftTop, 0, 0, F, F); Place(pCellSideTop, F, 0, 164, F); Place(pCellRightTop, F + 164, 0, F, F);
            Place(pCellLeftSide, 0, F, F, 130); Place(pPhoto, F, F, 164, 130); Place(pCellSideRight, F + 164, F, F, 130);
            Place(pCellLeftBottom, 0, F + 130, F, F); Place(pCellSideBottom, F, F + 130, 164, F); Place(pCellRgihtBottom, F + 164, F + 130, F, F);
            pPhoto.BackgroundImageLayout = ImageLayout.Zoom;
            Place(tbPartner, 4, 148, 172, 16);
            tbPartner.LinkClicked += new LinkLabelLinkClickedEventHandler(tbPartner_LinkClicked);
            Place(pNameAndDesk, 4, 166, 172, 70);
            lbName.Font = new Font(this.Font, FontStyle.Bold);
            lbName.Dock = DockStyle.Top;
            lbName.Height = 30;
            lbDesc.Dock = DockStyle.Fill;
            pNameAndDesk.Controls.Add(lbDesc);
            // Docking is laid out from the last-added control backwards, so lbName takes the top
            // 30 pixels and lbDesc, added first, fills the rest.
            pNameAndDesk.Controls.Add(lbName);
            // Turning auto-size off keeps the bounds set by Place instead of sizing the labels to
            // their text.
            lbSalePrice.AutoSizeMode = LabelAutoSizeMode.None;
            lbHyamdarsanPrice.AutoSizeMode = LabelAutoSizeMode.None;
            Place(lbSalePrice, 4, 238, 172, 16);
            Place(lbHyamdarsanPrice, 4, 256, 172, 16);
            Place(tbZahialahQty, 4, 280, 60, 20);
            tbZahialahQty.Text = "1";
            Place(btAddToBasket, 70, 278, 106, 26);
            btAddToBasket.Text = "Сагсанд хийх";
            btAddToBasket.Click += new EventHandler(btAddToBasket_Click);
        }

        /// <summary>
        /// Every child except lbName and lbDesc is added to the cell through Place. Those two
        /// belong to pNameAndDesk.
        /// </summary>
        private void Place(Control c, Int32 x, Int32 y, Int32 w, Int32 h)
        {
            c.SetBounds(x, y, w, h);
            this.Controls.Add(c);
        }

        public void LoadThings()
        {
            // A blank 24×24 bitmap stands in when no frame is given, and only that bitmap is
            // disposed after slicing. Dividing by 3 yields tiles, e.g. a 24×24 frame gives 8×8
            // tiles. Tile i=5 then takes source (16,8,8,8) onto pCellSideRight, and i=4 is skipped
            // because the photo sits there.
            Image frame = image_frame ?? new Bitmap(3 * F, 3 * F);
            Int32 cw = frame.Width / 3, ch = frame.Height / 3;
            Panel[] parts = { pCellLeftTop, pCellSideTop, pCellRightTop, pCellLeftSide, null, pCellSideRight, pCellLeftBottom, pCellSideBottom, pCellRgihtBottom };
            for (Int32 i = 0; i < 9; i++)
            {
                if (parts[i] == null) continue;
                // Math.Max keeps frames smaller than 3 pixels from producing zero-sized bitmaps.
                Bitmap b = new Bitmap(Math.Max(cw, 1), Math.Max(ch, 1));
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.DrawImage(frame, new Rectangle(0, 0, b.Width, b.Height), new Rectangle((i % 3) * cw, (i / 3) * ch, cw, ch), GraphicsUnit.Pixel);
                }
                parts[i].BackgroundImage = b;
                parts[i].BackgroundImageLayout = ImageLayout.Stretch;
            }
            if (image_frame == null) frame.Dispose();
            btAddToBasket.BackgroundImage = new Bitmap(1, 1);

            // эхний зургийг өгөгдлийн сангаас (guid-ээр) уншина
            if (dtPhotos.Rows.Count > 0)
            {
                // `as byte[]` gives null for a missing row or a DBNull value, and the photo is
                // then left unchanged.
                SqlCommand cmd = new SqlCommand("SELECT bin FROM product_photo WHERE guid = @guid", FormPlugin.conn_Orion);
                cmd.Parameters.Add("@guid", SqlDbType.NVarChar, 50).Value = dtPhotos.Rows[0]["guid"].ToString();
                try
                {
                    byte[] bin = cmd.ExecuteScalar() as byte[];
                    if (bin != null)
                    {
                        // Image.FromStream needs its stream for the image's whole life. Copying
                        // into a new Bitmap lets both be disposed here. The panel gets a clone, so
                        // the_img stays a separate image.
                        using (MemoryStream ms = new MemoryStream(bin)) using (Image img = Image.FromStream(ms)) the_img = new Bitmap(img);
                        pPhoto.BackgroundImage = (Image)the_img.Clone();
                    }
                }
                catch { }
                // The empty catch swallows connection or image-data errors, so the command is
                // always disposed here and the photo stays blank.
                cmd.Dispose();
            }
        }

        private void tbPartner_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_openPartnerPage != null) _openPartnerPage(partner_id_seller, product_name);
        }

        /// <summary>
        /// The checks run in order: parse, positive, stock (only when uldegdel is 0 or more),
        /// maximum (only when max_order_qty is above 0). For example, uldegdel 5, max 3 and qty 4
        /// pass the stock check and fail on the maximum. Entering "abc" or "0" gets the first
        /// message. TryParse uses the current culture.
        /// </summary>
        private void btAddToBasket_Click(Object sender, EventArgs e)
        {
            Decimal qty;
            if (!Decimal.TryParse(tbZahialahQty.Text.Trim(), out qty) || qty <= 0)
            {
                FormPlugin.SetOrShowErrMsg("Захиалах тоог зөв оруулна уу.");
                return;
            }
            if (uldegdel >= 0 && qty > uldegdel)
            {
                FormPlugin.SetOrShowErrMsg(String.Format("Захиалах тоо зөвшөөрөх тооноос ({0:#,0.##}) их байна.", uldegdel));
                return;
            }
            if (max_order_qty > 0 && qty > max_order_qty)
            {
                FormPlugin.SetOrShowErrMsg(String.Format("Захиалах тоо дээд хэмжээнээс ({0:#,0.##}) их байна.", max_order_qty));
                return;
            }
            // price_hyamdarsan is passed as the delegate's price_zarsan argument.
            if (_addToBasket_Click != null) _addToBasket_Click(partner_id_seller, db_name_seller, wh_id_seller, group_num, product_name, qty, price, price_hyamdarsan, user_agreement_id);
        }
    }
}
