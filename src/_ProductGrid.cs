/*
 * Shows the rows of dtProducts as a paged grid of _ProductCell controls inside a scrolling panel,
 * with numbered page labels and previous/next buttons in a bar at the bottom. LoadThings goes back
 * to page one, builds the page labels with BarbuttonAndLabel and creates one cell for each row of
 * the current page with AddCell. Clicking a label or an arrow button disposes the current cells
 * with ClearGrid and builds them again for the new pageIndex. Cells are found again by their Name,
 * which is the row's group_num, and page labels by a name that ends in the page number. At most
 * ten labels are shown, starting at pageStart, and each cell's basket and partner clicks are
 * passed on through the two public events.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Data;

namespace Sto_Order_Buy
{
    /// <summary>
    /// The caller fills dtProducts, dtPhotos and image_frame before LoadThings. dtProducts must
    /// hold the columns AddCell reads: group_num, partner_id_seller, db_name_seller, wh_id_seller,
    /// product_name, product_name_inter, note, partner_name, price, price_hyamdarsan,
    /// zuvshuuruh_too and zuvshuuruh_too_max; user_agreement_id may be absent.
    /// </summary>
    public class _ProductGrid : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Raised through DelegateAddedToBasket with the values a cell reports, passed on
        /// unchanged.
        /// </summary>
        public delegate void _AddedToBasket(Int32 partner_id_seller, String db_name_seller, Int32 wh_id_seller, String group_num, String name, Decimal zahialah_qty, Decimal price, Decimal price_zarsan, Int32 user_agreement_id);
        /// <summary>
        /// Raised through DelegateOpenPartnerPage with the seller id and product name a cell
        /// reports.
        /// </summary>
        public delegate void _OpenPartnerPage(Int32 partner_id_seller, String product_name);

        /// <summary>
        /// Left starts the first column at the panel edge; Center adds an equal margin on both
        /// sides of the cells and centres the page bar.
        /// </summary>
        public enum FloorAlignment
        {
            Left,
            Center
        }
        /// <summary>
        /// Read only when a layout runs (AddCell, Resize, paging, ShowThings), so changing it does
        /// not move cells that are already placed.
        /// </summary>
        public FloorAlignment floorAlignment = FloorAlignment.Left;

        /// <summary>
        /// Page n covers row indexes (n-1)*pageSize up to n*pageSize-1. Cells are looked up by
        /// group_num, so only the first control with a given name is used.
        /// </summary>
        public DataTable dtProducts = new DataTable();
        // зургууд
        public DataTable dtPhotos = new DataTable();
        // хүрээ зураг
        public System.Drawing.Image image_frame = null;

        // button hereglge
        private Int32 pageStart = 1;
        /// <summary>
        /// The current page, counted from 1. For example, pageIndex 3 with pageSize 20 shows row
        /// indexes 40 to 59.
        /// </summary>
        private Int32 pageIndex = 1;
        private Int32 pageSize = 20;

        /// <summary>
        /// Text colour of the labels for pages that are not current; labelActiveColor marks the
        /// current page.
        /// </summary>
        private System.Drawing.Color labelColor = System.Drawing.Color.LightSeaGreen;
        private System.Drawing.Color labelActiveColor = System.Drawing.Color.Blue;

        // cell-ийн хоорондох зай
        private Int32 intervalItem = 15;


        // эхлээд ачаалж байх эсэх
        public bool isLoading = true;
        /// <summary>
        /// The width of a new _ProductCell, measured once in Load. Resize does no layout while it
        /// is still 0.
        /// </summary>
        private Int32 productCellWidth;

        /// <summary>
        /// Checked at the end of ShowThings. When true, the first cell found on the current page
        /// gets focus in its quantity box, and the flag is cleared.
        /// </summary>
        private Boolean focusTextEdit;
        /// <summary>
        /// Copied into each new cell. When false, AddCell hides the two price labels.
        /// </summary>
        private Boolean isShowingPrice = true;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pProductContainer;
        private DevExpress.XtraEditors.PanelControl paNavigationContainer;
        private System.Windows.Forms.Button nextPageButton;
        private System.Windows.Forms.Button prevPageButton;
        private DevExpress.XtraEditors.LabelControl pNavigation;

        /// <summary>
        /// DisableThreadingProblemsDetection is a static DevExpress setting, so it applies to the
        /// whole process and not only to this control.
        /// </summary>
        public _ProductGrid()
        {
            InitializeComponent();
            DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;
        }

        public event _AddedToBasket _addedToBasket;
        public event _OpenPartnerPage _openPartnerPage;

        /// <summary>
        /// Builds a throwaway cell only to read its default width, then disposes it.
        /// </summary>
        private void _ProductGrid_Load(Object sender, EventArgs e)
        {
            using (_ProductCell temp = new _ProductCell())
            {
                productCellWidth = temp.Width;
            }
        }

        /// <summary>
        /// Moves the existing cells of the current page to fit the new width; it creates no cells.
        /// Nothing happens before the first ShowThings has finished.
        /// </summary>
        private void _ProductGrid_Resize(Object sender, EventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            // Scrolling back to the top first means the Top values set below are measured from the
            // start of the content.
            if (pProductContainer.VerticalScroll != null) { pProductContainer.VerticalScroll.Value = 0; }
			
			//  бараан хэсгийн өргөнийг олж авна
			Int32 countRow = 0;     //хэвтэн ширхэг
			// Example: container width 700, intervalItem 15 and cell width 200 give (700-30)/215 =
			// 3.1, so 3 columns.
			if (productCellWidth > 0)
				countRow = (Int32)((Double)(pProductContainer.Width - (intervalItem * 2)) / (productCellWidth + intervalItem));

            // With no room for even one column, the cells stay where they are.
            if (countRow == 0)
                return;

			// Uses the control's width, not the container's. Example: width 700 with 3 cells of
			// 200 and 4 gaps of 15 gives (700-660)/2 = 20.
			Int32 marign = 0;
			if (this.floorAlignment == FloorAlignment.Center)
				marign = (this.Width - ((countRow * productCellWidth) + ((countRow + 1) * intervalItem))) / 2;

            // The end index (exclusive) of this page, capped at the table end. With 45 rows, page
            // 3 of size 20 stops at 45.
            Int32 rowData = dtProducts.Rows.Count;
			if (dtProducts.Rows.Count > (pageSize * pageIndex))
				rowData = (pageSize * pageIndex);

            _ProductCell cell;
            Int32 x = 0;
            Int32 cellLeft;
            Int32 cellTop;
			//булан хэсгийн байрлуудыг тохируулна
			for (Int32 i = ((pageIndex - 1) * pageSize); i < rowData; i++)
			{
				// x is the 1-based position of the cell on the page.
				x++;    //оргил (баганын тоо)
				cell = (_ProductCell)pProductContainer.Controls.Find(dtProducts.Rows[i]["group_num"].ToString(), false)[0];
				//цэгийн зүүн талд харагдаж байгаа
				cellLeft = x % countRow;
				if(cellLeft == 0)
					cellLeft = countRow - 1;
				else
					cellLeft--;

				// Cell widths of the columns before this one, plus one gap before each column
				// including the first, plus the margin. Column 2 with width 200 and margin 20
				// gives 400+45+20 = 465.
				cell.Left = (cellLeft * cell.Width) + (intervalItem * (cellLeft + 1)) + marign;

				// Integer division, pulled back one row when x is an exact multiple. With countRow
				// 3, x=3 stays on row 0 and x=4 goes to row 1.
				cellTop = x / countRow;
				if(x % countRow == 0)
					cellTop--;

				cell.Top = (cellTop * cell.Height) + (intervalItem * (cellTop + 1));
			}
        }

        /// <summary>
        /// Public entry point. The argument decides whether prices are shown on the cells.
        /// </summary>
        public void LoadThings(Boolean _is_show_price = true)
        {
            ShowThings(_is_show_price);
        }
        /// <summary>
        /// Clears the old cells and labels before pageIndex and pageStart are reset to 1, because
        /// ClearGrid and ClearPageNavigation work out which controls exist from those two values.
        /// On the first call isLoading is still true and nothing is cleared.
        /// </summary>
        private void ShowThings(Boolean _is_show_price)
        {
            this.isShowingPrice = _is_show_price;

            // This default no-data text is replaced by AddCell whenever there are rows.
            pNavigation.Text = "мэдээлэл байхгүй байна.";

            if (!isLoading)
            {
                ClearGrid();
                ClearPageNavigation();
            }

            pageIndex = 1;
            pageStart = 1;

            if (dtProducts != null && dtProducts.Rows.Count > 0)
            {
                BarbuttonAndLabel();

                AddCell();
            }
            else
            {
                pNavigation.Text = "мэдээлэл байхгүй байна.";

                // With no rows there are no page labels, so the next button and the text follow
                // straight after the previous button.
                nextPageButton.Left = prevPageButton.Left + prevPageButton.Width + 6;
                pNavigation.Left = nextPageButton.Left + nextPageButton.Width + 6;
            }

            // Runs after the labels and buttons are placed, because centring measures the bar from
            // prevPageButton to the end of pNavigation.
            if (floorAlignment == FloorAlignment.Center)
            {
                AllignCenterTarget();
            }

            if (focusTextEdit)
            {
                Int32 leng = dtProducts.Rows.Count;
                if (dtProducts.Rows.Count > (pageSize * pageIndex))
                    leng = (pageSize * pageIndex);

                // Stops at the first cell found on the page.
                for (Int32 i = ((pageIndex - 1) * pageSize) ; i < leng; i++)
                {
                    Control[] cells = pProductContainer.Controls.Find(dtProducts.Rows[i]["group_num"].ToString(), false);
                    if (cells.Length > 0)
                    {
                        _ProductCell cell = (_ProductCell)cells[0];
                        cell.tbZahialahQty.Select();
                        cell.tbZahialahQty.SelectAll();

                        focusTextEdit = false;
                        break;
                    }
                }
            }

            // From here on, Resize lays out cells and later calls clear the old grid first.
            isLoading = false;
        }


        /// <summary>
        /// Disposes only the cells of the current page, in the range worked out from pageIndex, so
        /// it must run before pageIndex changes. Disposing a control does not dispose its
        /// BackgroundImage, so each image is disposed before the part that holds it.
        /// </summary>
        public void ClearGrid()
        {
            if (dtProducts == null || dtProducts.Rows.Count == 0)
                return ;

			Int32 rowData = dtProducts.Rows.Count;
			if (dtProducts.Rows.Count > (pageSize * pageIndex))
				rowData = (pageSize * pageIndex);

			for (Int32 i = ((pageIndex - 1) * pageSize); i < rowData; i++)
			{
                Control[] cells = pProductContainer.Controls.Find(dtProducts.Rows[i]["group_num"].ToString(), false);
                if (cells.Length > 0)
                {
                    // If any step throws, for example on a missing background image, the catch
                    // still disposes the cell so it leaves the panel.
                    try 
                    {
                        _ProductCell cell = (_ProductCell)cells[0];
                        if (cell.pPhoto != null)
                        {
                            if (cell.pPhoto.BackgroundImage != null)
                                cell.pPhoto.BackgroundImage.Dispose();
                            cell.pPhoto.Dispose();
                        }
                        cell.pCellLeftBottom.BackgroundImage.Dispose();
                        cell.pCellLeftBottom.Dispose();
                        cell.pCellLeftSide.BackgroundImage.Dispose();
                        cell.pCellLeftSide.Dispose();
                        cell.pCellLeftTop.BackgroundImage.Dispose();
                        cell.pCellLeftTop.Dispose();
                        cell.pCellRgihtBottom.BackgroundImage.Dispose();
                        cell.pCellRgihtBottom.Dispose();
                        cell.pCellRightTop.BackgroundImage.Dispose();
                        cell.pCellRightTop.Dispose();
                        cell.pCellSideBottom.BackgroundImage.Dispose();
                        cell.pCellSideBottom.Dispose();
                        cell.pCellSideRight.BackgroundImage.Dispose();
                        cell.pCellSideRight.Dispose();
                        cell.pCellSideTop.BackgroundImage.Dispose();
                        cell.pCellSideTop.Dispose();
                        cell.btAddToBasket.BackgroundImage.Dispose();
                        cell.btAddToBasket.Dispose();

                        // The frame copy that AddCell cloned for this cell is disposed here as
                        // well.
                        if (cell.image_frame != null) cell.image_frame.Dispose();
                        if (cell.the_img != null) cell.the_img.Dispose();
                        cell.Dispose();
                    }
                    catch
                    {
                        cells[0].Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Creates and places one cell for each row of the current page. countRow is kept at 1 or
        /// more so the x % countRow steps below never divide by zero in a narrow panel.
        /// </summary>
        private void AddCell()
        {
            //  бараан хэсгийн өргөнийг олж авна
            Int32 countRow = (Int32)((Double)(pProductContainer.Width - (intervalItem * 2)) / (productCellWidth + intervalItem));
            if (countRow < 1)
                countRow = 1;

            _ProductCell cell;
            Int32 len;
            DataRow drow;
            Int32 x = 0, cellLeft;
            Int32 cellTop;
            Int32 marign = 0;
            if (floorAlignment == FloorAlignment.Center)
                marign = (this.Width - ((countRow * productCellWidth) + ((countRow + 1) * intervalItem))) / 2;
            
			#region хуудаслалтын тоог харуулах

			if (dtProducts.Rows.Count > 0)
            {
               // Shows the first row number, the last row number and the total, with thousands
               // separators. Example: 45 rows on page 3 show 41, 45 and a total of 45.
               pNavigation.Text = 
                   ((pageSize * (pageIndex - 1)) + 1).ToString() + 
                    "-с " + ((dtProducts.Rows.Count < (pageSize * pageIndex)) ? dtProducts.Rows.Count : (pageSize * pageIndex)).ToString() + 
                   " харуулж байна" +
                   String.Format(@" /нийт {0:#,0} мэдээлэл/", dtProducts.Rows.Count);
            }
            else
            {
                pNavigation.Text = "мэдээлэл байхгүй байна.";
            }

            #endregion

            len = dtProducts.Rows.Count;
            if (len > (pageSize * pageIndex))
                len = (pageSize * pageIndex);

            for(Int32 i = ((pageIndex - 1) * pageSize); i < len; i++)
            {
                // цэгийн x тэнхлэг дээр
                x++;

                cell = new _ProductCell();
                drow = dtProducts.Rows[i];

                cell.partner_id_seller = Convert.ToInt32(drow["partner_id_seller"]);
                cell.db_name_seller = drow["db_name_seller"].ToString();
                cell.wh_id_seller = Convert.ToInt32(drow["wh_id_seller"]);

                // The column is optional; if it is missing or null, the cell keeps its own
                // default.
                if (dtProducts.Columns.Contains("user_agreement_id") && !IsNull(drow["user_agreement_id"]))
                {
                    cell.user_agreement_id = Convert.ToInt32(drow["user_agreement_id"]);
                }

                // The name is the key ClearGrid, Resize and the focus code use to find this cell
                // again.
                cell.Name = drow["group_num"].ToString();
                cell.group_num = cell.Name;

                cell.product_name = drow["product_name"].ToString().Trim().ToUpper();
                cell.product_name_inter = drow["product_name_inter"].ToString().Trim();
                cell.product_note = drow["note"].ToString().Trim();

                // Copies guid, ext and title of every photo row with the same partner_id_seller
                // and group_num into the cell's own table. The whole photo table is scanned once
                // for each product.
                foreach (DataRow r in dtPhotos.Rows)
                {
                    if (Convert.ToInt32(r["partner_id_seller"]) == Convert.ToInt32(drow["partner_id_seller"]) && r["group_num"].ToString() == drow["group_num"].ToString())
                    {
                        DataRow newdRow = cell.dtPhotos.NewRow();

                        newdRow["guid"] = r["guid"];
                        newdRow["ext"] = r["ext"];
                        newdRow["title"] = r["title"];

                        cell.dtPhotos.Rows.Add(newdRow);
                    }
                }
                // The frame is cloned whenever the photo table has any rows, even if none belong
                // to this product, so each cell owns the copy that ClearGrid disposes. A failed
                // clone, such as when image_frame is null, leaves the cell without a frame.
                if (dtPhotos.Rows.Count > 0)
                {
                    try 
                    {
                        cell.image_frame = (Image)image_frame.Clone();
                    }
                    catch
                    {
                    }
                }

                cell.tbPartner.Text = drow["partner_name"].ToString();
                cell.lbName.Text = drow["product_name"].ToString().Trim().ToUpper();
                cell.lbDesc.Text = String.Empty;
                // Description lines: product_name_inter with a "* " prefix, then note, with a
                // newline between them only when both are present.
                if (drow["product_name_inter"].ToString().Trim() != String.Empty)
                {
                    cell.lbDesc.Text += (cell.lbDesc.Text.Trim() != String.Empty ? Environment.NewLine : String.Empty) + @"* " + drow["product_name_inter"].ToString().Trim();
                }
                if (drow["note"].ToString().Trim() != String.Empty)
                {
                    cell.lbDesc.Text += (cell.lbDesc.Text.Trim() != String.Empty ? Environment.NewLine : String.Empty) + drow["note"].ToString().Trim();
                }

                // Null prices count as 0.
                Decimal price = 0, price_hyamdarsan = 0;

                if (!IsNull(drow["price"]))
                {
                    price = Convert.ToDecimal(drow["price"]);
                }

                if (!IsNull(drow["price_hyamdarsan"]))
                {
                    price_hyamdarsan = Convert.ToDecimal(drow["price_hyamdarsan"]);
                }

                // When the value is null, the cell keeps its default uldegdel and max_order_qty.
                if (drow["zuvshuuruh_too"] != null && drow["zuvshuuruh_too"] != DBNull.Value)
                {
                    cell.uldegdel = Convert.ToDecimal(drow["zuvshuuruh_too"]);
                }

                if (drow["zuvshuuruh_too_max"] != null && drow["zuvshuuruh_too_max"] != DBNull.Value)
                {
                    cell.max_order_qty = Convert.ToDecimal(drow["zuvshuuruh_too_max"]);
                }

                cell.price = price;
                cell.price_hyamdarsan = price_hyamdarsan;

                // Equal prices give a single price line. Otherwise the first label shows price and
                // the second shows price_hyamdarsan with a floored percent. Example: 1000 and 850
                // give floor(15) = 15, shown as -15%.
                if (price == price_hyamdarsan)
                {
                    cell.lbSalePrice.Text = String.Empty;
                    cell.lbHyamdarsanPrice.Text = String.Format("Бэлэн:<span style=\" font-weight:bold;\">{0:#,0.00}</span>", price_hyamdarsan) + "₮";
                }
                else
                {
                    cell.lbSalePrice.Text = String.Format("Бэлэн:<span style=\" font-weight:bold;\">{0:#,0.00}</span>", price) + "₮";

                    Decimal precent_disc = 0;
                    // A price of 0 leaves the percent at 0 and avoids dividing by zero.
                    if (price != 0)
                    {
                        precent_disc = Math.Floor((((price - price_hyamdarsan) / price) * 100));                    
                    }

                    cell.lbHyamdarsanPrice.Text = String.Format("Бэлэн:<span style=\" font-weight:bold;\">{0:#,0.00}</span>", price_hyamdarsan) + " <span style=\" color:Red; font-weight:bold;\">-" + precent_disc.ToString() + "%</span>₮";
                }

                cell.is_show_price = this.isShowingPrice;

                if (isShowingPrice == false)
                {
                    // Grows the name panel down to the bottom of lbSalePrice to fill the space of
                    // the hidden labels. Example: panel bottom 110 and label bottom 120 add 10 to
                    // the height.
                    cell.pNameAndDesk.Height += (cell.lbSalePrice.Top + cell.lbSalePrice.Height) - (cell.pNameAndDesk.Top + cell.pNameAndDesk.Height);
                    cell.lbSalePrice.Visible = false;
                    cell.lbHyamdarsanPrice.Visible = false;
                }

				#region events

				// The cell's clicks reach the public events through these two handlers.
				cell._addToBasket_Click += new _ProductCell._AddToBasket_Click(DelegateAddedToBasket);
                cell._openPartnerPage += new _ProductCell._OpenPartnerPage(DelegateOpenPartnerPage);

				#endregion

				#region байрлалын тохиргоо
				
				//цэгийн зүүн талд харагдаж байгаа
                cellLeft = x % countRow;
                if (cellLeft == 0)
                    cellLeft = countRow - 1;
                else
                    cellLeft--;

                cell.Left = (cellLeft * cell.Width) + (intervalItem * (cellLeft + 1)) + marign;

                cellTop = x / countRow;
                if (x % countRow == 0)
                    cellTop--;

                cell.Top = (cellTop * cell.Height) + (intervalItem * (cellTop + 1));

				#endregion

				// The cell joins the panel only after its position is set, and then fills its own
				// content.
				cell.Parent = pProductContainer;
                cell.LoadThings();
            }
        }
		#region hуудаслалт хийх

		/// <summary>
		/// The page count is the rows divided by pageSize, rounded up (45 rows give 3). A label is
		/// made for pages pageStart through at most pageStart+9. Each label's Tag and name carry
		/// its page number, and that name is how the click, clear and arrow code find it.
		/// </summary>
		private void BarbuttonAndLabel()
        {
            #region хуудаслалтын хэсэг
            Int32 pageScree = dtProducts.Rows.Count / pageSize;
            if (dtProducts.Rows.Count % pageSize > 0)
                pageScree += 1;

            // 10 ээс хэтэрвэл цөөлнө
            if ((pageScree - pageStart) + 1 > 10)
                pageScree = pageStart + 10 - 1;

            // button-ийн байрлалыг тохируулна
            prevPageButton.Left = 12;
            LabelControl l;
            Int32 x = 0;
            for (Int32 i = pageStart; i <= pageScree; i++)
            {
                l = new LabelControl();
                l.Tag = i;
                l.Name = "lbPageNunmber" + l.Tag.ToString();

                if (i == pageIndex)
                {
                    l.ForeColor = labelActiveColor;
                }
                else
                {
                    l.ForeColor = labelColor;
                }

                // Single-digit numbers get an &nbsp; prefix as padding.
                l.Text = (i < 10 ? @"&nbsp;" + i.ToString() : i.ToString());
                l.Cursor = Cursors.Hand;
                l.Click += new EventHandler(l_Click);
                l.Parent = paNavigationContainer;
                l.Top = 15;
                // Labels follow the previous button with 5-pixel gaps. After the last label, the
                // next button and the text are placed.
                l.Left = prevPageButton.Left + prevPageButton.Width + 6 + (x * (l.Width + 5));
                x++;

                if (i == pageScree)
                {
                    nextPageButton.Left = l.Left + l.Width + 6;
                    pNavigation.Left = nextPageButton.Left + nextPageButton.Width + 6;
                }
            }

            #endregion
        }

        /// <summary>
        /// Disposes the labels in the same pageStart-based range that BarbuttonAndLabel made, so it
        /// must run before pageStart changes.
        /// </summary>
        public void ClearPageNavigation()
        {
            if (dtProducts == null || dtProducts.Rows.Count == 0)
                return;

            #region хуудаслалтын button-ийг устгана

            Int32 pageScree = dtProducts.Rows.Count / pageSize;
            if (dtProducts.Rows.Count % pageSize > 0)
                pageScree += 1;

            // 10 ээс хэтэрвэл цөөлнө
            if ((pageScree - pageStart) + 1 > 10)
                pageScree = pageStart + 10 - 1;

            for (Int32 i = pageStart; i <= pageScree; i++)
            {
                Control[] lbPage = paNavigationContainer.Controls.Find("lbPageNunmber" + i.ToString(), false);
                if (lbPage.Length > 0)
                {
                    lbPage[0].Dispose();
                }
            }
            #endregion

        }
        /// <summary>
        /// Clicking the current page does nothing. ClearGrid runs while pageIndex still names the
        /// old page, because it disposes that page's cells.
        /// </summary>
        private void l_Click(Object sender, EventArgs e)
        {
            LabelControl c = (LabelControl)sender;
			if (this.pageIndex == Convert.ToInt32(c.Tag))
				return;

            c.ForeColor = labelActiveColor;
            ((LabelControl)paNavigationContainer.Controls[@"lbPageNunmber" + pageIndex.ToString()]).ForeColor = labelColor;
            ClearGrid();
            pageIndex = Convert.ToInt32(c.Tag);
            AddCell();
        }

        /// <summary>
        /// When the label window starts after page 1, it slides back by one. If the current page
        /// then falls past the window's end, the page moves to that end. Example: window 6-15 on
        /// page 15 becomes window 5-14 on page 14.
        /// </summary>
        private void backForPageButton_Click(Object sender, EventArgs e)
        {
            // хуудаслалтын button-ийг устгана
            if (pageStart > 1)
            {
                ClearPageNavigation();
                pageStart--;
                BarbuttonAndLabel();

                if (pageIndex > (pageStart + 10 - 1))
                {
                    ClearGrid();
                    pageIndex = (pageStart + 10 - 1);
                    ((LabelControl)paNavigationContainer.Controls[@"lbPageNunmber" + pageIndex.ToString()]).ForeColor = labelActiveColor;
                    AddCell();
                }
            }
            else
            {
                // At the first window this only steps back one page, and does nothing on page 1.
                Int32 pageScree = dtProducts.Rows.Count / pageSize;
                if (dtProducts.Rows.Count % pageSize > 0)
                    pageScree += 1;

                if (pageScree > 0 && pageIndex > 1)
                {
                    ((LabelControl)paNavigationContainer.Controls[@"lbPageNunmber" + pageIndex.ToString()]).ForeColor = labelColor;
                    ClearGrid();

                    pageIndex--;

                    ((LabelControl)paNavigationContainer.Controls[@"lbPageNunmber" + pageIndex.ToString()]).ForeColor = labelActiveColor;

                    AddCell();
                }
            }

            // The bar's width may have changed, so it is centred again.
            if (floorAlignment == FloorAlignment.Center)
            {
                AllignCenterTarget();
            }
        }

        /// <summary>
        /// While more pages remain from pageStart than ten labels can show, the window slides
        /// forward by one, and the page moves only if it drops before the window. Example: 300 rows
        /// (15 pages) on window 1-10 and page 1 move to window 2-11 and page 2. Otherwise it steps
        /// one page forward until the last page.
        /// </summary>
        private void nextForPageButton_Click(Object sender, EventArgs e)
        {
            // хуудаслалтын button-ийг устгана

            Int32 pageScree = dtProducts.Rows.Count / pageSize;
            if (dtProducts.Rows.Count % pageSize > 0)
                pageScree += 1;

            if ((pageScree - pageStart) + 1 > 10)
            {
                ClearPageNavigation();
                pageStart++;
                BarbuttonAndLabel();

                if (pageIndex < pageStart)
                {
                    ClearGrid();
                    pageIndex = pageStart;
                    ((LabelControl)paNavigationContainer.Controls[@"lbPageNunmber" + pageIndex.ToString()]).ForeColor = labelActiveColor;
                    AddCell();
                }
            }
            else if(pageScree > 0 && pageIndex < pageScree)
            {
                ((LabelControl)paNavigationContainer.Controls[@"lbPageNunmber" + pageIndex.ToString()]).ForeColor = labelColor;
                ClearGrid();

                pageIndex++;

                ((LabelControl)paNavigationContainer.Controls[@"lbPageNunmber" + pageIndex.ToString()]).ForeColor = labelActiveColor;

                AddCell();
            }

            if (floorAlignment == FloorAlignment.Center)
            {
                AllignCenterTarget();
            }
        }

		/// <summary>
		/// Measures the bar from prevPageButton's left edge to pNavigation's right edge and moves
		/// prevPageButton so that span is centred in the container. It then lays the labels, the
		/// next button and the text out after it with the same spacing. Example: a 300-pixel bar in
		/// a 700-pixel container starts at 200.
		/// </summary>
		private void AllignCenterTarget()
        {
            Int32 lbPageWidth = (pNavigation.Left + pNavigation.Width) - prevPageButton.Left;
            Int32 paintLeft = (paNavigationContainer.Width - lbPageWidth) / 2;
            prevPageButton.Left = paintLeft;

			#region цэгний байрлалыг тохируулна

			Int32 pageScree = dtProducts.Rows.Count / pageSize;
            if (dtProducts.Rows.Count % pageSize > 0)
                pageScree += 1;

            // 10 ээс хэтэрвэл цөөлнө
            if ((pageScree - pageStart) + 1 > 10)
                pageScree = pageStart + 10 - 1;

            // button-ийн байрлалыг тохируулна
            LabelControl l;
            Control[] labelControl;
			Int32 x = 0;
			for (Int32 i = pageStart; i <= pageScree; i++)
			{
				labelControl = paNavigationContainer.Controls.Find(@"lbPageNunmber" + i.ToString(), false);
				if(labelControl.Length > 0)
				{
                    l = (LabelControl)labelControl[0];
                    l.Left = prevPageButton.Left + prevPageButton.Width + 6 + (x * (l.Width + 5));
                    x++;

					if (i == pageScree)
					{
						nextPageButton.Left = l.Left + l.Width + 6;
						pNavigation.Left = nextPageButton.Left + nextPageButton.Width + 6;
					}
				}
			}
			#endregion
		}

		#endregion
        /// <summary>
        /// True for both null and DBNull.Value, so a database null and a missing value are treated
        /// the same.
        /// </summary>
        private bool IsNull(Object e)
        {
            if (e == null || e == DBNull.Value)
            {
                return true;
            }
            return false;
        }

		#region Call External methods

		/// <summary>
		/// Passes a cell's basket values straight to the _addedToBasket subscribers.
		/// </summary>
		private void DelegateAddedToBasket(Int32 partner_id_seller, String db_name_seller, Int32 wh_id_seller, String group_num, String name, Decimal zahialah_qty, Decimal price, Decimal price_zarsan, Int32 user_agreement_id)
        {
            _addedToBasket(partner_id_seller, db_name_seller, wh_id_seller, group_num, name, zahialah_qty, price, price_zarsan, user_agreement_id);
        }

        private void DelegateOpenPartnerPage(Int32 partner_id_seller, String product_name)
        {
            _openPartnerPage(partner_id_seller, product_name);
        }

		#endregion

        /// <summary>
        /// Only the components container is disposed here; base.Dispose disposes the child
        /// controls, including any cells still in the panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The cell panel fills the control above a 45-pixel bar docked at the bottom. The arrow
        /// buttons, Load and Resize are wired to their handlers here, and pNavigation starts
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.pProductContainer = new System.Windows.Forms.Panel();
            this.paNavigationContainer = new DevExpress.XtraEditors.PanelControl();
            this.nextPageButton = new System.Windows.Forms.Button();
            this.prevPageButton = new System.Windows.Forms.Button();
            this.pNavigation = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.paNavigationContainer)).BeginInit();
            this.paNavigationContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pProductContainer
            // 
            this.pProductContainer.AutoScroll = true;
            this.pProductContainer.BackColor = System.Drawing.Color.White;
            this.pProductContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pProductContainer.Location = new System.Drawing.Point(0, 0);
            this.pProductContainer.Name = "pProductContainer";
            this.pProductContainer.Size = new System.Drawing.Size(700, 478);
            this.pProductContainer.TabIndex = 17;
            // 
            // paNavigationContainer
            // 
            this.paNavigationContainer.Appearance.BackColor = System.Drawing.Color.White;
            this.paNavigationContainer.Appearance.Options.UseBackColor = true;
            this.paNavigationContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.paNavigationContainer.Controls.Add(this.nextPageButton);
            this.paNavigationContainer.Controls.Add(this.prevPageButton);
            this.paNavigationContainer.Controls.Add(this.pNavigation);
            this.paNavigationContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.paNavigationContainer.Location = new System.Drawing.Point(0, 478);
            this.paNavigationContainer.Name = "paNavigationContainer";
            this.paNavigationContainer.Size = new System.Drawing.Size(700, 45);
            this.paNavigationContainer.TabIndex = 15;
            // 
            // nextPageButton
            // 
            this.nextPageButton.BackColor = System.Drawing.Color.White;
            this.nextPageButton.Location = new System.Drawing.Point(45, 10);
            this.nextPageButton.Name = "nextPageButton";
            this.nextPageButton.Size = new System.Drawing.Size(27, 23);
            this.nextPageButton.TabIndex = 18;
            this.nextPageButton.Text = ">";
            this.nextPageButton.UseVisualStyleBackColor = false;
            this.nextPageButton.Click += new System.EventHandler(this.nextForPageButton_Click);
            // 
            // prevPageButton
            // 
            this.prevPageButton.BackColor = System.Drawing.Color.White;
            this.prevPageButton.Location = new System.Drawing.Point(12, 10);
            this.prevPageButton.Name = "prevPageButton";
            this.prevPageButton.Size = new System.Drawing.Size(27, 23);
            this.prevPageButton.TabIndex = 17;
            this.prevPageButton.Text = "<";
            this.prevPageButton.UseVisualStyleBackColor = false;
            this.prevPageButton.Click += new System.EventHandler(this.backForPageButton_Click);
            // 
            // pNavigation
            // 
            this.pNavigation.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.pNavigation.Location = new System.Drawing.Point(78, 15);
            this.pNavigation.Name = "pNavigation";
            this.pNavigation.Size = new System.Drawing.Size(98, 13);
            this.pNavigation.TabIndex = 4;
            this.pNavigation.Text = "pNavigation";
            this.pNavigation.Visible = false;
            // 
            // _ProductGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pProductContainer);
            this.Controls.Add(this.paNavigationContainer);
            this.Name = "_ProductGrid";
            this.Size = new System.Drawing.Size(700, 523);
            this.Load += new System.EventHandler(this._ProductGrid_Load);
            this.Resize += new System.EventHandler(this._ProductGrid_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.paNavigationContainer)).EndInit();
            this.paNavigationContainer.ResumeLayout(false);
            this.paNavigationContainer.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
