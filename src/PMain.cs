/*
 * Runs a purchase-ordering screen: the user picks a supplier in luePartner, searches products in
 * lueProd, browses them in pGrid, narrows by category in the grid on the left, adds items to one
 * open order and opens the basket, while promotion images rotate around the grid. PMain_Load reads
 * the warehouse row and wires events. PMain_Shown checks the warehouse flags and starts
 * tLoadProgress, which after five ticks hands LoadStart and LoadEnd to FormPlugin.ShowLoading.
 * LoadStart fills DS with the open order, supplier list and promotions; LoadEnd binds them and
 * chooses a first supplier. Every working table lives in DS under the name fields. Supplier and
 * product tables come from the AdsPanel static cache when it is under 30 minutes old and the state
 * is not TARIFJOOR, and from stored procedures otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using PluginInterface;

namespace Sto_Order_Buy
{
    public partial class PMain : FormPlugin
    {
        /// <summary>
        /// Shared store for every working table. The name fields below are the only keys used to
        /// add, remove and look tables up, so each method that replaces a table first removes the
        /// old one under the same name.
        /// </summary>
        private DataSet DS = new DataSet();
        private string dtSuppNameInDS = "dtSupp";
        private string dtProdNameInDS = "dtProd";
        private string dtPhotoNameInDS = "dtPhotos";
        private string dtCategNameInDS = "dtCategsForAdd";
        private string dtAP_ProdNameInDS = "dtAP_Prods";
        private string dtAllSuppProdDistinctNameInDS = "dtAllSuppProdDistinct";
        private string dtReclamNameInDS = "dtReclam";

        /// <summary>
        /// Both stay -1 while there is no open order. ChosenPartnerId_changed_onChosenBasket
        /// reloads them from the database, and basket_picture_Click resets them once the basket
        /// dialog ends the order.
        /// </summary>
        private int my_orion_order_id = -1;
        private int my_orion_partner_id_seller = -1;
        private string warehouse_state = string.Empty;
        private string warehouse_kind = string.Empty;
        /// <summary>
        /// Records which kind of product list was loaded last: FilterProdData sets partner_page and
        /// FilterAllSuppByKeyword sets all_supp_filter_page.
        /// </summary>
        private PageName partnerPage = PageName.reclam_page;
        /// <summary>
        /// Caps how many cached products are copied when neither a category nor a keyword is set.
        /// With 95 cached rows for a partner, 40 are copied; with 12, all 12 are.
        /// </summary>
        private int page_pg_set = 40;
        /// <summary>
        /// PMain_Shown overwrites this with "AMAR" or "TARIFJOOR" from the warehouse flags.
        /// TARIFJOOR turns off every AdsPanel cache path, which forces the stored-procedure reads.
        /// </summary>
        private string orion_zahialga_state = ResourceStrings.co(929530075);

        /// <summary>
        /// Counts tLoadProgress ticks so that loading starts only after several ticks have passed.
        /// </summary>
        private int ProgCount = 0;
        /// <summary>
        /// Set when loading the all-supplier product list fails. FindAllSupplier then binds nothing
        /// to lueProd.
        /// </summary>
        private bool MustReBuild_Sql_Xml_Grid = false;
        /// <summary>
        /// Set by pGrid__openPartnerPage just before it changes luePartner. luePartner_ValueChanged
        /// then consumes the flag and keeps selected_orion_partner_id, instead of clearing it as a
        /// manual change does.
        /// </summary>
        private bool is_valuechanged_auto = false;
        /// <summary>
        /// The partner id whose data was last loaded. Choosing the same value again does not
        /// reload.
        /// </summary>
        private int lastSuppId = -1;
        /// <summary>
        /// -1 means no category filter. It is set from the focused category row and reset by a new
        /// supplier load or a new search.
        /// </summary>
        private int cur_chosen_category_id = -1;
        #region Image
        /// <summary>
        /// Image currently painted in pnlReclamImg. It is replaced only in
        /// _workerLoadZurag_RunWorkerCompleted and disposed on close.
        /// </summary>
        private Image _background;
        private Image _nextBackground; // loaded by _workerLoadZurag, shown from its RunWorkerCompleted on the UI thread
        #endregion
        /// <summary>
        /// Written by _workerLoadZurag_DoWork and read in its completion handler. A non-empty value
        /// suppresses the repaint.
        /// </summary>
        private string reclam_error_msg = string.Empty;
        /// <summary>
        /// Counts tShowReclamImage ticks, one per 1000 ms. With image_change_interval at 10, the
        /// image changes about every ten seconds.
        /// </summary>
        private int intImageCount = -1;
        private int image_change_interval = 10;
        /// <summary>
        /// Row of the promotion table to show next. intCurChosenImageIndex holds the row last
        /// handed to the worker. Its starting value of -100 can never equal a row index, so the
        /// first pick always loads.
        /// </summary>
        private int intChosenImageIndex = -1;
        private int intCurChosenImageIndex = -100;
        /// <summary>
        /// Created on first use in tLoadProgress_Tick. It asks a web API for a partner that matches
        /// the product keyword.
        /// </summary>
        private BackgroundWorker _workerSuggestPartner;
        private System.Windows.Forms.Timer tLoadGrid;
        /// <summary>
        /// Partner id suggested by _workerSuggestPartner, or -1 when there is none. Manual partner
        /// changes, searches and category changes clear it.
        /// </summary>
        private int selected_orion_partner_id = -1;
        /// <summary>
        /// FIFO of workers that tLoadGrid_Tick runs strictly one at a time.
        /// </summary>
        private List<WorkerQueueItem> workerQueue = new List<WorkerQueueItem>();

        public PMain()
        {
            InitializeComponent();
            // Turns off DevExpress's check for data-source access from threads other than the UI
            // thread, for every data controller in the process.
            DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;
            // Wired here rather than in the designer. It colours the selected cells of the
            // category grid.
            dataGridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(dataGridView1_RowCellStyle);
        }

        /// <summary>
        /// The category grid selects by cell (MultiSelectMode is CellSelect), so selection
        /// highlighting is done per cell here: selected cells are drawn white on blue.
        /// </summary>
        private void dataGridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (view.IsCellSelected(e.RowHandle, e.Column))
            {
                e.Appearance.BackColor = Color.Blue;
                e.Appearance.ForeColor = Color.White;
            }
        }
        private void PMain_Load(object sender, EventArgs e)
        {
            // Must run before the warehouse query and control setup below.
            this.SetPermissionVars();
            // When a caller passed parameters, resultList gets two slots. Slot 0 stays -1 and slot
            // 1 receives IsDBChanged in PMain_FormClosed.
            if (paramList != null && paramList.Length != 0)
            {
                this.resultList = new object[2] { -1, false };
            }
            // Reads the active warehouse's state code and kind into "WarehouseState". Rows[0]
            // throws if no warehouse row matches the active id.
            FormPlugin.DBRes.Fill(DS, "SELECT active_warehouse_state_code AS stat, active_warehouse_bool_field1 AS kind1, active_warehouse_bool_field2 AS kind2 FROM orion_warehouse WHERE active_warehouse_id = " + FormPlugin.DefaultSettings.active_warehouse_id.ToString(), "WarehouseState");
            warehouse_state = DS.Tables["WarehouseState"].Rows[0]["stat"].ToString().Trim();
            warehouse_kind = DS.Tables["WarehouseState"].Rows[0]["kind1"].ToString().Trim();

            // The category panel and its splitter stay hidden until a supplier's categories are
            // loaded.
            pnlCateg.Visible = false;
            splitter1.Visible = false;

            // Supplier values are integer branch codes, which overrides the string type set in the
            // designer.
            luePartner.ValueColumnType = typeof(int);
            // Semicolon-separated entries of column name and width. The price entry also carries a
            // number format, so 1234.5 shows as 1,234.50.
            lueProd.DropDown_Columns = "pack_barcode|100;branch_name|250;image_cnt|50;price|80|#,0.00";
            // Lets typed text also match against the total_query column of the drop-down rows.
            lueProd.AdditionalFilterColumns = "total_query";
            lueProd.btBrowse.Image = ((Image)(PluginInterface._static.rm.GetObject("image_browse_new")));
            lueProd.btBrowse.ToolTip = ResourceStrings.co(929531469);

            // Gives every child of the basket panel the panel's click handler. Without this,
            // clicks on the icon or labels would not open the basket, because child controls take
            // the click.
            foreach (Control control in pnlHHtatga.Controls)
            {
                control.Click += new EventHandler(basket_picture_Click);
            }
            pGrid.image_frame = (Image)PluginInterface._static.rm.GetObject("image_shaahgui");
            // Removing before adding keeps exactly one subscription even if Load runs more than
            // once.
            pGrid._addedToBasket -= new _ProductGrid._AddedToBasket(pGrid__addedToBasket);
            pGrid._addedToBasket += new _ProductGrid._AddedToBasket(pGrid__addedToBasket);
            pGrid._openPartnerPage -= new _ProductGrid._OpenPartnerPage(pGrid__openPartnerPage);
            pGrid._openPartnerPage += new _ProductGrid._OpenPartnerPage(pGrid__openPartnerPage);
        }

        private void PMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the static flag that PMain_Shown sets while this form is open.
            AdsPanel.AdsPanel.is_AMAR_zahialga_opened = false;
            // Timers are stopped first so that no tick runs against the tables and images released
            // below.
            if (tShowReclamImage.Enabled)
            {
                tShowReclamImage.Stop();
            }
            if (tAlertCost.Enabled)
            {
                tAlertCost.Stop();
            }

            DS.Tables.Clear();
            // Closes the shared Orion connection and ignores any error while closing.
            if (FormPlugin.conn_Orion != null)
            {
                try
                {
                    FormPlugin.conn_Orion.Close();
                }
                catch
                {
                }
            }
            if (pGrid != null)
            {
                pGrid.ClearGrid();
                pGrid.ClearPageNavigation();
            }
            // Reports back to the caller, through slot 1 seeded in PMain_Load, whether the
            // database was changed.
            if (resultList != null && resultList.Length > 1)
            {
                resultList[1] = IsDBChanged;
            }
            // Image disposal errors are swallowed so that closing always reaches
            // reclamPanel.CloseReclamBig.
            if (pnlReclamImg != null)
            {
                if (pnlReclamImg.BackgroundImage != null)
                {
                    try
                    {
                        pnlReclamImg.BackgroundImage.Dispose();
                    }
                    catch
                    {
                    }
                }
            }
            if (_background != null)
            {
                try
                {
                    _background.Dispose();
                }
                catch
                {
                }
            }
            reclamPanel.CloseReclamBig();
        }

        private void PMain_Shown(object sender, EventArgs e)
        {
            AdsPanel.AdsPanel.is_AMAR_zahialga_opened = true;
            // Reads the two warehouse flags into the same "WarehouseState" table name used in
            // PMain_Load. AMAR is tested first, so a warehouse with both flags set becomes AMAR.
            FormPlugin.DBRes.Fill(DS, "SELECT trade_warehouse_bool_field1 AS is_amargalant, trade_warehouse_bool_field2 AS is_tariff FROM trade_warehouse WHERE trade_warehouse_id = " + FormPlugin.DefaultSettings.active_warehouse_id.ToString(), "WarehouseState");
            if (DS.Tables["WarehouseState"].Rows.Count > 0)
            {
                DataRow dr = DS.Tables["WarehouseState"].Rows[0];
                // Values listed in FormPlugin.NULL count as unset, so a null flag is treated as
                // false.
                if (!FormPlugin.NULL.Contains(dr["is_amargalant"]) && Convert.ToBoolean(dr["is_amargalant"]))
                {
                    orion_zahialga_state = "AMAR";
                }
                else if (!FormPlugin.NULL.Contains(dr["is_tariff"]) && Convert.ToBoolean(dr["is_tariff"]))
                {
                    orion_zahialga_state = "TARIFJOOR";
                }
            }
            // An AMAR warehouse gets a message and the form closes with Cancel. tLoadProgress
            // never starts, so no data is loaded.
            if (orion_zahialga_state == "AMAR")
            {
                MessageBox.Show(this, "This purchase order module is not available" + Environment.NewLine + "for an AMAR (amargalant) warehouse.");
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            // A working area at least 900 px high gets a fixed 1265 x 900 window, centred
            // vertically only. A 1040 px area gives Top = (1040 - 900) / 2 = 70. Smaller screens
            // maximize the form.
            if (Screen.PrimaryScreen.WorkingArea.Height >= 900)
            {
                this.Height = 900;
                this.Width = 1265;

                this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
            // Loading is deferred to timer ticks so that the form finishes showing before the
            // loading screen opens.
            tLoadProgress.Start();
        }
        private void tLoadProgress_Tick(object sender, EventArgs e)
        {
            ProgCount++;
            // Waits for at least five ticks (about 500 ms at the Timer's default 100 ms interval),
            // for no other loading form to be open, and for the window handle to exist. Until
            // then, each tick only counts.
            if (ProgCount >= 5 && FormPlugin.fLoadingForm == null && this.IsHandleCreated)
            {

                // Stopping first ensures that ShowLoading is entered only once.
                tLoadProgress.Stop();
                FormPlugin.ShowLoading(LoadStart, LoadEnd);
                // The suggestion worker and the queue timer are created once and reused. tLoadGrid
                // then polls workerQueue on every tick.
                if (_workerSuggestPartner == null)
                {
                    _workerSuggestPartner = new BackgroundWorker();
                    _workerSuggestPartner.DoWork += new DoWorkEventHandler(_workerSuggestPartner_DoWork);
                    _workerSuggestPartner.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_workerSuggestPartner_RunWorkerCompleted);
                }
                if (tLoadGrid == null)
                {
                    tLoadGrid = new System.Windows.Forms.Timer();
                    tLoadGrid.Tick += new EventHandler(tLoadGrid_Tick);
                }
                tLoadGrid.Start();
            }
        }

        private void luePartner_ValueChanged(object new_value)
        {
            // Ignores value changes caused by the code itself while it refills the lists.
            if (isLoading)
            {
                return;
            }
            // -1 stands for the "None" row, whose branch_code is null.
            int branchId = -1;
            if (!FormPlugin.NULL.Contains(luePartner.ChosenValue))
            {
                branchId = Convert.ToInt32(luePartner.ChosenValue);
            }
            // When the list holds a single supplier and the value becomes empty, nothing is
            // reloaded.
            if (branchId == -1 && luePartner.DropDownDataSet.Tables[0].Rows.Count == 1)
            {
                return;
            }
            // An automatic change from pGrid__openPartnerPage keeps the suggested partner id once.
            // Any manual change clears it.
            if (is_valuechanged_auto)
            {
                is_valuechanged_auto = false;
            }
            else
            {
                selected_orion_partner_id = -1;
            }
            // Reloads only when the partner actually differs from the one last loaded.
            if (lastSuppId != branchId)
            {
                lastSuppId = branchId;
                lUE_SuppIdChosenValueChanged();
            }
        }

        private void lUE_SuppIdChosenValueChanged()
        {
            // Carries the form and the chosen partner id into the loading callbacks. -1 means
            // "None".
            SupplierLoadContext supplierContext = new SupplierLoadContext();
            supplierContext.owner = this;
            supplierContext.partner_id = -1;
            if (!FormPlugin.NULL.Contains(luePartner.ChosenValue))
            {
                supplierContext.partner_id = Convert.ToInt32(luePartner.ChosenValue);
            }
            DataRow drSupp = null;
            if (supplierContext.partner_id > -1)
            {
                // Select(...)[0] requires the supplier to be in dtSupp, which holds when the id
                // came from luePartner's own data source.
                drSupp = DS.Tables[dtSuppNameInDS].Select("branch_code = " + supplierContext.partner_id.ToString())[0];
            }
            else
            {
                drSupp = DS.Tables[dtSuppNameInDS].Select(ResourceStrings.co(929531010))[0];
            }
            // Shows a resource caption followed by a trimmed column of the supplier row. Clicking
            // this box opens the supplier's web page.
            txtPartnerInfo.Text = ResourceStrings.co(929531121) + drSupp[ResourceStrings.co(929553099)].ToString().Trim();
            txtPartnerInfo.Visible = true;

            #region OKonly
            // isLoading stays true while the category grid is cleared, so its FocusedRowChanged
            // handler does not start a category load.
            isLoading = true;
            cur_chosen_category_id = -1;
            gridControl1.DataSource = null;

            // A real supplier loads that partner's products through the context callbacks. "None"
            // clears every supplier-specific table and loads the product list for all suppliers.
            if (supplierContext.partner_id > -1)
            {
                FormPlugin.ShowLoading(supplierContext.LoadPartnerProducts, supplierContext.ShowPartnerProducts);
            }
            else
            {
                ProductLoadContext productContext = new ProductLoadContext();
                productContext.supplier_context = supplierContext;
                pGrid.isLoading = true;
                pGrid.ClearGrid();
                pGrid.ClearPageNavigation();
                // Old product and photo tables are emptied and disposed before being dropped, so
                // pGrid holds no rows from the previous supplier.
                if (pGrid.dtProducts != null)
                {
                    pGrid.dtProducts.Rows.Clear();
                    pGrid.dtProducts.Dispose();
                    pGrid.dtProducts = null;
                }
                if (pGrid.dtPhotos != null)
                {
                    pGrid.dtPhotos.Rows.Clear();
                    pGrid.dtPhotos.Dispose();
                    pGrid.dtPhotos = null;
                }
                pnlCateg.Visible = false;
                if (DS.Tables.IndexOf(dtCategNameInDS) >= 0)
                {
                    DS.Tables[dtCategNameInDS].Rows.Clear();
                }
                if (DS.Tables.IndexOf(dtAP_ProdNameInDS) >= 0)
                {
                    DS.Tables[dtAP_ProdNameInDS].Rows.Clear();
                    // Also empties the product box's own drop-down table, so products of the
                    // previous supplier stop being offered.
                    if (lueProd.DropDownDataSet.Tables.IndexOf(lueProd.tTableDropDown) >= 0)
                    {
                        lueProd.DropDownDataSet.Tables[lueProd.tTableDropDown].Rows.Clear();
                    }
                }
                splitter1.Visible = false;
                // Collapses the small promotion strip only when it has rows and is currently open
                // (height above 0). The promotion table must already exist in DS here.
                if (DS.Tables[dtReclamNameInDS].Rows.Count > 0 && pnlReclamImg.Height > 0)
                {
                    ClearReclamImage();
                }
                productContext.is_all = true;
                FormPlugin.ShowLoading(productContext.LoadAllProducts, productContext.ShowAllProducts);
            }
            isLoading = false;

            // Puts focus in the product box so the user can type a search straight away.
            lueProd.Select();
            #endregion
        }
        private bool UpdateSuppData()
        {
            bool is_cached = false;

            #region Current

            // The cache is used only when its timestamp is under 30 minutes old, it holds
            // suppliers, and the state is not TARIFJOOR. Otherwise the suppliers come from
            // spAMAR_Buy_Brand_cx.
            if (AdsPanel.AdsPanel.AMAR_Supp_ProdInfo_UpdatedDate != null)
            {
                if ((DateTime.Now - Convert.ToDateTime(AdsPanel.AdsPanel.AMAR_Supp_ProdInfo_UpdatedDate)).TotalMinutes < 30)
                {
                    if (AdsPanel.AdsPanel.dt_AMAR_Suppliers != null && AdsPanel.AdsPanel.dt_AMAR_Suppliers.Rows.Count > 0 && orion_zahialga_state != "TARIFJOOR")
                    {
                        if (DS.Tables.IndexOf(dtSuppNameInDS) >= 0)
                        {
                            DS.Tables.Remove(dtSuppNameInDS);
                        }
                        // A copy is added because the cache table already belongs to another
                        // DataSet, and a DataTable can belong to only one.
                        DataTable dtSupp = AdsPanel.AdsPanel.dt_AMAR_Suppliers.Copy();
                        dtSupp.TableName = dtSuppNameInDS;
                        DS.Tables.Add(dtSupp);

                        // Marks the window title so the user can see the list came from the cache.
                        this.Text += " (Online Cache)";
                        is_cached = true;
                    }
                }
            }

            #endregion

            if (!is_cached)
            {
                // The four parameters are queued on DBRes before the Fill call that uses them.
                FormPlugin.DBRes.AddParam(new SqlParameter("@auth_registration_no", SqlDbType.NVarChar, 50)).Value = FormPlugin.com_regno;
                FormPlugin.DBRes.AddParam(new SqlParameter("@DBName", SqlDbType.NVarChar, 50)).Value = Conn.Database;
                FormPlugin.DBRes.AddParam(new SqlParameter("@is_db_online", SqlDbType.Bit)).Value = FormPlugin.is_db_online;
                FormPlugin.DBRes.AddParam(new SqlParameter("@i_warehouse_id", SqlDbType.Int)).Value = FormPlugin.DefaultSettings.active_warehouse_id;
                // A failed Fill returns false, and LoadStart then stops before loading promotions.
                if (FormPlugin.DBRes.Fill(DS, "dbo.spAMAR_Buy_Brand_cx", dtSuppNameInDS, CommandType.StoredProcedure, false, FormPlugin.conn_Orion, null) == false)
                {
                    return false;
                }
            }

            // Together these conditions mean "more than one supplier". Only then is a "None" row
            // with a null branch_code inserted at the top: 3 suppliers become 4 rows with None
            // first. A single supplier gets no None row, which lets LoadEnd auto-select Rows[0].
            if (DS.Tables[dtSuppNameInDS].Rows.Count > 0 && DS.Tables[dtSuppNameInDS].Rows.Count > 1)
            {
                DataRow dr = DS.Tables[dtSuppNameInDS].NewRow();
                dr["branch_code"] = System.DBNull.Value;
                dr["branch_name"] = "None";
                DS.Tables[dtSuppNameInDS].Rows.InsertAt(dr, 0);
            }
            return true;
        }
        private bool FilterProdData()
        {
            // The short form never reloads categories.
            return FilterProdData(false);
        }
        private bool FilterProdData(bool bIsGetName)
        {
            // With no supplier chosen, nothing is filtered and the method returns false.
            if (FormPlugin.NULL.Contains(luePartner.ChosenValue))
            {
                return false;
            }
            partnerPage = PageName.partner_page;
            DataRow[] drSupp = DS.Tables[dtSuppNameInDS].Select("branch_code = " + luePartner.ChosenValue.ToString());
            // A supplier without an orion_lic_card_number is rejected, because the stored
            // procedure below needs that value as @auth_orion_partner_id.
            if (FormPlugin.NULL.Contains(drSupp[0]["orion_lic_card_number"]))
            {
                FormPlugin.SetOrShowErrMsg("Partner must registered Orion");
                return false;
            }

            #region Using

            System.Data.DataTable dt_AMAR_Prods;
            System.Data.DataTable dt_AMAR_Photos;
            System.Data.DataTable dt_AMAR_Categs;
            bool is_SQL = false;
            // Any failed test in this chain sets is_SQL, so the stored procedure is the fallback
            // for a stale, missing or TARIFJOOR cache.
            if (AdsPanel.AdsPanel.AMAR_Supp_ProdInfo_UpdatedDate != null)
            {
                if ((DateTime.Now - Convert.ToDateTime(AdsPanel.AdsPanel.AMAR_Supp_ProdInfo_UpdatedDate)).TotalMinutes < 30)
                {
                    if (AdsPanel.AdsPanel.dt_AMAR_Prods != null && AdsPanel.AdsPanel.dt_AMAR_Photos != null && AdsPanel.AdsPanel.dt_AMAR_Categs != null && orion_zahialga_state != "TARIFJOOR")
                    {
                        #region Fill dtProdNameInDS
                        // Clone copies only the schema. Rows are then added one by one for this
                        // partner.
                        dt_AMAR_Prods = AdsPanel.AdsPanel.dt_AMAR_Prods.Clone();
                        dt_AMAR_Prods.TableName = dtProdNameInDS;
                        // With no category and no keyword, only the first page_pg_set rows of this
                        // partner are taken. Otherwise every row matching partner, category and
                        // keyword is taken.
                        if (cur_chosen_category_id == -1 && lueProd.DisplayText.Trim().Length == 0)
                        {
                            DataRow[] drbyOrionPartnerId = AdsPanel.AdsPanel.dt_AMAR_Prods.Select("orion_partner_id = " + luePartner.ChosenValue.ToString());
                            int intTopCnt = drbyOrionPartnerId.Length >= page_pg_set ? page_pg_set : drbyOrionPartnerId.Length;
                            for (int i = 0; i < intTopCnt; i++)
                            {
                                dt_AMAR_Prods.Rows.Add(drbyOrionPartnerId[i].ItemArray);
                            }
                        }
                        else
                        {
                            string filter = "orion_partner_id = " + luePartner.ChosenValue.ToString();
                            if (cur_chosen_category_id > -1)
                            {
                                filter += " AND category_id = " + cur_chosen_category_id.ToString();
                            }
                            // The keyword is passed through FormPlugin.EscapeLikeValue before it
                            // is placed inside the LIKE pattern. The LIKE test checks both
                            // pack_barcode and product_name.
                            string key_word = FormPlugin.EscapeLikeValue(lueProd.DisplayText.Trim());
                            if (key_word.Length > 0)
                            {
                                filter += "AND (pack_barcode LIKE '%" + key_word + "%' OR product_name LIKE '%" + key_word + "%')";
                            }
                            foreach (DataRow drbyOrionPartnerId in AdsPanel.AdsPanel.dt_AMAR_Prods.Select(filter))
                            {
                                dt_AMAR_Prods.Rows.Add(drbyOrionPartnerId.ItemArray);
                            }
                        }

                        if (DS.Tables.IndexOf(dtProdNameInDS) >= 0)
                        {
                            DS.Tables.Remove(dtProdNameInDS);
                        }
                        DS.Tables.Add(dt_AMAR_Prods);
                        // An empty cache result is not trusted. It switches to the SQL path, which
                        // then replaces the table added just above.
                        if (dt_AMAR_Prods.Rows.Count == 0)
                        {
                            is_SQL = true;
                        }
                        #endregion
                        #region Fill dtPhotoNameInDS
                        if (!is_SQL)
                        {
                            dt_AMAR_Photos = AdsPanel.AdsPanel.dt_AMAR_Photos.Clone();
                            dt_AMAR_Photos.TableName = dtPhotoNameInDS;
                            foreach (DataRow drbyOrionPartnerId in AdsPanel.AdsPanel.dt_AMAR_Photos.Select("orion_partner_id = " + luePartner.ChosenValue.ToString()))
                            {
                                dt_AMAR_Photos.Rows.Add(drbyOrionPartnerId.ItemArray);
                            }
                            if (DS.Tables.IndexOf(dtPhotoNameInDS) >= 0)
                            {
                                DS.Tables.Remove(dtPhotoNameInDS);
                            }
                            DS.Tables.Add(dt_AMAR_Photos);
                        }
                        #endregion
                        #region Fill dtCategNameInDS
                        // Categories are copied only when requested, and only when cached products
                        // were found.
                        if (bIsGetName && !is_SQL)
                        {
                            dt_AMAR_Categs = AdsPanel.AdsPanel.dt_AMAR_Categs.Clone();
                            dt_AMAR_Categs.TableName = dtCategNameInDS;
                            foreach (DataRow drbyOrionPartnerId in AdsPanel.AdsPanel.dt_AMAR_Categs.Select("orion_partner_id = " + luePartner.ChosenValue.ToString()))
                            {
                                dt_AMAR_Categs.Rows.Add(drbyOrionPartnerId.ItemArray);
                            }

                            // Renames the parent column in the copy only, so the shared cache
                            // table keeps category_parentid while DS holds parent_id.
                            dt_AMAR_Categs.Columns["category_parentid"].ColumnName = "parent_id";

                            if (DS.Tables.IndexOf(dtCategNameInDS) >= 0)
                            {
                                DS.Tables.Remove(dtCategNameInDS);
                            }
                            DS.Tables.Add(dt_AMAR_Categs);
                        }
                        #endregion
                    }
                    else
                    {
                        is_SQL = true;
                    }
                }
                else
                {
                    is_SQL = true;
                }
            }
            else
            {
                is_SQL = true;
            }

            #endregion

            if (is_SQL)
            {
                DataSet dsS = new DataSet();
                // The procedure name is built from the supplier's warehouse state: a state of ABC
                // calls dbo.spAMAR_Buy_Products_ABC.
                string strWarehouseState = drSupp[0]["orion_warehouse_state"].ToString();
                SqlDataAdapter aSQL;
                aSQL = new SqlDataAdapter("dbo.spAMAR_Buy_Products_" + strWarehouseState + "", FormPlugin.conn_Orion);
                aSQL.SelectCommand.CommandType = CommandType.StoredProcedure;
                aSQL.SelectCommand.Parameters.Add("@current_orion_partner_id", SqlDbType.Int).Value = luePartner.ChosenValue;
                aSQL.SelectCommand.Parameters.Add("@sub_partner_cs", SqlDbType.VarChar, 50).Value = strWarehouseState;
                aSQL.SelectCommand.Parameters.Add("@auth_orion_partner_id", SqlDbType.Int).Value = drSupp[0]["orion_lic_card_number"];
                // An empty keyword is sent as DBNull instead of an empty string.
                if (lueProd.DisplayText.Trim().Length > 0)
                {
                    aSQL.SelectCommand.Parameters.Add("@p_keyword", SqlDbType.NVarChar, 200).Value = lueProd.DisplayText.Trim();
                }
                else
                {
                    aSQL.SelectCommand.Parameters.Add("@p_keyword", SqlDbType.NVarChar, 200).Value = System.DBNull.Value;
                }
                // Sends -1 when no category is chosen.
                aSQL.SelectCommand.Parameters.Add("@p_category_id", SqlDbType.Int).Value = cur_chosen_category_id;
                aSQL.SelectCommand.Parameters.Add("@now_date", SqlDbType.DateTime).Value = DateTime.Now;
                aSQL.SelectCommand.Parameters.Add("@a_menu_stat_code_data", SqlDbType.VarChar, 50).Value = ResourceStrings.co(929536580);
                aSQL.SelectCommand.Parameters.Add("@n_registration_no", SqlDbType.NVarChar, 50).Value = FormPlugin.com_regno;
                try
                {
                    // A failed fill disposes the adapter and DataSet, shows the message and
                    // returns false, leaving the previous tables in DS.
                    aSQL.Fill(dsS);
                }
                catch (Exception ex2)
                {
                    dsS.Dispose();
                    aSQL.Dispose();
                    FormPlugin.SetOrShowErrMsg("Loading data Products failed with following message: " + ex2.Message);
                    return false;
                }
                aSQL.Dispose();
                try
                {
                    // Expects three result sets in order: products, photos, categories. Fewer sets
                    // throw here and are reported by the catch below.
                    dsS.Tables[0].TableName = dtProdNameInDS;
                    dsS.Tables[1].TableName = dtPhotoNameInDS;
                    dsS.Tables[2].TableName = dtCategNameInDS;
                    if (DS.Tables.IndexOf(dtProdNameInDS) >= 0)
                    {
                        DS.Tables.Remove(dtProdNameInDS);
                    }
                    // A copy is added because the original table still belongs to dsS.
                    DS.Tables.Add(dsS.Tables[dtProdNameInDS].Copy());
                    DS.Tables[DS.Tables.Count - 1].TableName = dtProdNameInDS;

                    if (DS.Tables.IndexOf(dtPhotoNameInDS) >= 0)
                    {
                        DS.Tables.Remove(dtPhotoNameInDS);
                    }
                    DS.Tables.Add(dsS.Tables[dtPhotoNameInDS].Copy());
                    DS.Tables[DS.Tables.Count - 1].TableName = dtPhotoNameInDS;
                    // Categories are replaced only on request. Otherwise the current category list
                    // stays as it is.
                    if (bIsGetName)
                    {
                        if (DS.Tables.IndexOf(dtCategNameInDS) >= 0)
                        {
                            DS.Tables.Remove(dtCategNameInDS);
                        }
                        DS.Tables.Add(dsS.Tables[dtCategNameInDS].Copy());
                        DS.Tables[DS.Tables.Count - 1].TableName = dtCategNameInDS;
                    }
                    dsS.Tables.Clear();
                    dsS.Dispose();
                }
                catch (Exception ex)
                {
                    dsS.Tables.Clear();
                    dsS.Dispose();
                    FormPlugin.SetOrShowErrMsg("Copy data Products failed with following message: " + ex.Message);
                    return false;
                }
            }
            return true;
        }

        private bool FilterAllSuppByKeyword()
        {
            // Requires a keyword, because this search covers every supplier.
            if (lueProd.DisplayText.Trim().Length == 0)
            {
                return false;
            }
            partnerPage = PageName.all_supp_filter_page;
            DataSet dsS = new DataSet();
            // The procedure name and the first parameter name come from resource lookups. The
            // result must hold products first and photos second.
            SqlDataAdapter aSQL = new SqlDataAdapter(ResourceStrings.co(929536199), FormPlugin.conn_Orion);
            aSQL.SelectCommand.CommandType = CommandType.StoredProcedure;
            aSQL.SelectCommand.Parameters.Add(ResourceStrings.co(929536035), SqlDbType.NVarChar, 50).Value = FormPlugin.com_regno;
            aSQL.SelectCommand.Parameters.Add("@p_keyword", SqlDbType.NVarChar, 200).Value = lueProd.DisplayText.Trim();
            aSQL.SelectCommand.Parameters.Add("@a_menu_stat_code_data", SqlDbType.VarChar, 50).Value = ResourceStrings.co(929536580);
            try
            {
                aSQL.Fill(dsS);
            }
            catch (Exception ex2)
            {
                dsS.Dispose();
                aSQL.Dispose();
                FormPlugin.SetOrShowErrMsg(ResourceStrings.co(929536031) + ex2.Message);
                return false;
            }
            aSQL.Dispose();
            try
            {
                dsS.Tables[0].TableName = dtProdNameInDS;
                dsS.Tables[1].TableName = dtPhotoNameInDS;
                if (DS.Tables.IndexOf(dtProdNameInDS) >= 0)
                {
                    DS.Tables.Remove(dtProdNameInDS);
                }
                DS.Tables.Add(dsS.Tables[dtProdNameInDS].Copy());
                DS.Tables[DS.Tables.Count - 1].TableName = dtProdNameInDS;
                if (DS.Tables.IndexOf(dtPhotoNameInDS) >= 0)
                {
                    DS.Tables.Remove(dtPhotoNameInDS);
                }
                DS.Tables.Add(dsS.Tables[dtPhotoNameInDS].Copy());
                DS.Tables[DS.Tables.Count - 1].TableName = dtPhotoNameInDS;
                dsS.Tables.Clear();
                dsS.Dispose();
            }
            catch (Exception ex)
            {
                dsS.Tables.Clear();
                dsS.Dispose();
                FormPlugin.SetOrShowErrMsg("Copy data Products failed with following message: " + ex.Message);
                return false;
            }
            return true;
        }

        private bool LoadProdDropDownData()
        {
            // Builds the product box's drop-down table for the chosen supplier. It replaces
            // dtAP_Prods from the cache when possible and from SQL otherwise.
            DataTable dtAP_Prods;
            SqlDataAdapter aSQL;
            DataRow drNew;
            DataSet dsS;
            // A supplier must be chosen before this is called, because ChosenValue is read without
            // a null test.
            DataRow[] drSupp = DS.Tables[dtSuppNameInDS].Select("branch_code = " + luePartner.ChosenValue.ToString());
            if (FormPlugin.NULL.Contains(drSupp[0]["orion_lic_card_number"]))
            {
                FormPlugin.SetOrShowErrMsg("Partner must registered Orion");
                return false;
            }
            if (AdsPanel.AdsPanel.AMAR_Supp_ProdInfo_UpdatedDate != null)
            {
                // Unlike FilterProdData, the cache is used only when it holds at least one product
                // row in total.
                if ((DateTime.Now - Convert.ToDateTime(AdsPanel.AdsPanel.AMAR_Supp_ProdInfo_UpdatedDate)).TotalMinutes < 30 && AdsPanel.AdsPanel.dt_AMAR_Prods != null && AdsPanel.AdsPanel.dt_AMAR_Prods.Rows.Count > 0 && orion_zahialga_state != "TARIFJOOR")
                {
                    // A fresh table with five columns is filled field by field from each cached
                    // row of this partner. Other cached columns are left out.
                    dtAP_Prods = new DataTable();
                    dtAP_Prods.TableName = dtAP_ProdNameInDS;
                    dtAP_Prods.Columns.Add(ResourceStrings.co(929549452), typeof(string));
                    dtAP_Prods.Columns.Add("branch_name", typeof(string));
                    dtAP_Prods.Columns.Add("total_query", typeof(string));
                    dtAP_Prods.Columns.Add(ResourceStrings.co(929537968), typeof(decimal));
                    dtAP_Prods.Columns.Add(ResourceStrings.co(929537961), typeof(bool));
                    foreach (DataRow drProd in AdsPanel.AdsPanel.dt_AMAR_Prods.Select("orion_partner_id = " + luePartner.ChosenValue.ToString()))
                    {
                        drNew = dtAP_Prods.NewRow();
                        drNew[ResourceStrings.co(929549452)] = drProd[ResourceStrings.co(929549452)];
                        drNew["branch_name"] = drProd["branch_name"];
                        drNew["total_query"] = drProd["total_query"];
                        drNew[ResourceStrings.co(929537968)] = drProd[ResourceStrings.co(929537968)];
                        drNew[ResourceStrings.co(929537961)] = drProd[ResourceStrings.co(929537961)];
                        dtAP_Prods.Rows.Add(drNew);
                    }
                    if (DS.Tables.IndexOf(dtAP_ProdNameInDS) >= 0)
                    {
                        DS.Tables.Remove(dtAP_ProdNameInDS);
                    }
                    DS.Tables.Add(dtAP_Prods);
                    return true;
                }
            }
            string strWarehouseState = drSupp[0]["orion_warehouse_state"].ToString();
            // The procedure name is the state-based name followed by a resource suffix.
            aSQL = new SqlDataAdapter("dbo.spAMAR_Buy_Products_" + strWarehouseState + ResourceStrings.co(929537944), FormPlugin.conn_Orion);
            aSQL.SelectCommand.CommandType = CommandType.StoredProcedure;
            // Here the card number is converted to int before sending, whereas FilterProdData
            // sends the raw column value.
            aSQL.SelectCommand.Parameters.Add("@auth_orion_partner_id", SqlDbType.Int).Value = Convert.ToInt32(drSupp[0]["orion_lic_card_number"]);
            aSQL.SelectCommand.Parameters.Add("@now_date", SqlDbType.DateTime).Value = DateTime.Now;
            aSQL.SelectCommand.Parameters.Add("@n_registration_no", SqlDbType.NVarChar, 50).Value = FormPlugin.com_regno;
            dsS = new DataSet();
            try
            {
                aSQL.Fill(dsS);
            }
            catch (Exception ex2)
            {
                dsS.Dispose();
                aSQL.Dispose();
                FormPlugin.SetOrShowErrMsg("Loading data Products failed with following message: " + ex2.Message);
                return false;
            }
            aSQL.Dispose();
            try
            {
                // Only the first result set is used, as the drop-down table.
                dsS.Tables[0].TableName = dtAP_ProdNameInDS;
                if (DS.Tables.IndexOf(dtAP_ProdNameInDS) >= 0)
                {
                    DS.Tables.Remove(dtAP_ProdNameInDS);
                }
                DS.Tables.Add(dsS.Tables[dtAP_ProdNameInDS].Copy());
                DS.Tables[DS.Tables.Count - 1].TableName = dtAP_ProdNameInDS;
            }
            catch (Exception ex)
            {
                dsS.Tables.Clear();
                dsS.Dispose();
                FormPlugin.SetOrShowErrMsg(ResourceStrings.co(929538029) + ex.Message);
                return false;
            }
            return true;
        }

        private void FilterAllSuppProdData()
        {
            // Unlike the other cache reads, there is no 30-minute age test here. A non-empty cache
            // outside TARIFJOOR is always used.
            if (AdsPanel.AdsPanel.dt_AMAR_Prods_AllSupp != null && AdsPanel.AdsPanel.dt_AMAR_Prods_AllSupp.Rows.Count > 0 && orion_zahialga_state != "TARIFJOOR")
            {
                DataTable dtAllSuppProdDistinct = AdsPanel.AdsPanel.dt_AMAR_Prods_AllSupp.Copy();
                dtAllSuppProdDistinct.TableName = dtAllSuppProdDistinctNameInDS;
                if (DS.Tables.IndexOf(dtAllSuppProdDistinctNameInDS) >= 0)
                {
                    DS.Tables.Remove(dtAllSuppProdDistinctNameInDS);
                }
                DS.Tables.Add(dtAllSuppProdDistinct);
            }
            else
            {
                SqlDataAdapter aSQL;
                aSQL = new SqlDataAdapter("dbo.spAMAR_Buy_Products_AllSupplier", FormPlugin.conn_Orion);
                DataSet dsS = new DataSet();

                // Allows the all-supplier query up to 600 seconds.
                aSQL.SelectCommand.CommandTimeout = 600;
                try
                {
                    aSQL.Fill(dsS);
                }
                catch
                {
                    dsS.Dispose();
                    aSQL.Dispose();
                    this.MustReBuild_Sql_Xml_Grid = true;
                    return;
                }
                aSQL.Dispose();
                try
                {
                    dsS.Tables[0].TableName = dtAllSuppProdDistinctNameInDS;
                    if (DS.Tables.IndexOf(dtAllSuppProdDistinctNameInDS) >= 0)
                    {
                        DS.Tables.Remove(dtAllSuppProdDistinctNameInDS);
                    }
                    DS.Tables.Add(dsS.Tables[dtAllSuppProdDistinctNameInDS].Copy());
                    DS.Tables[DS.Tables.Count - 1].TableName = dtAllSuppProdDistinctNameInDS;
                }
                catch
                {
                    dsS.Tables.Clear();
                    dsS.Dispose();
                    this.MustReBuild_Sql_Xml_Grid = true;
                }
            }
        }

        private void FindAllSupplier()
        {
            if (MustReBuild_Sql_Xml_Grid == true)
            {
                return;
            }
            // The all-supplier product list is bound to the product box only while "None" is
            // chosen and the table was loaded.
            if (FormPlugin.NULL.Contains(luePartner.ChosenValue) && DS.Tables.IndexOf(dtAllSuppProdDistinctNameInDS) >= 0)
            {
                lueProd.SetDatasourceFromOutside(DS.Tables[dtAllSuppProdDistinctNameInDS].Copy());
            }
        }
        private void lueProd_onTextKeyDown(KeyEventArgs e)
        {
            // Enter in the product box starts a search.
            if (e.KeyCode == Keys.Return)
            {
                FindProducts();
            }
        }
        private void lueProd_onDropDownList_Click()
        {
            FindProducts();
        }
        private void FindProducts()
        {
            #region 
            SearchContext searchContext = new SearchContext();
            searchContext.owner = this;
            // A manual search discards any pending partner suggestion.
            selected_orion_partner_id = -1;
            // A one-character keyword is refused with a message: "a" is rejected, while "ab" is
            // searched.
            if (lueProd.DisplayText.Trim().Length > 0 && lueProd.DisplayText.Trim().Length < 2)
            {
                MessageBox.Show("Please input at least Two characters to search");
                return;
            }
            // Empty text reloads the current supplier view, or the all-supplier view when "None"
            // is chosen, instead of searching.
            if (lueProd.DisplayText.Trim().Length == 0)
            {
                lUE_SuppIdChosenValueChanged();
                return;
            }
            isLoading = true;
            cur_chosen_category_id = -1;
            // Clears the focused category cell and moves focus to -1, so a keyword search runs
            // without a category. isLoading makes FocusedRowChanged ignore the change.
            if (!FormPlugin.NULL.Contains(luePartner.ChosenValue))
            {
                dataGridView1.UnselectCell(dataGridView1.FocusedRowHandle, dataGridView1.Columns[0]);
                dataGridView1.FocusedRowHandle = -1;
            }
            searchContext.is_all_supp = false;
            searchContext.is_partner_category_change = true;
            // The search runs through the SearchContext callbacks, with is_all_supp false and a
            // partner/category change flagged.
            FormPlugin.ShowLoading(searchContext.LoadProducts, searchContext.ShowProducts, "Please wait...");
            isLoading = false;
            #endregion
        }

        private void dataGridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (isLoading)
            {
                return;
            }
            #region
            // Negative handles, such as the -1 set by FindProducts, mean no real row and are
            // ignored.
            if (dataGridView1.FocusedRowHandle < 0)
            {
                return;
            }

            DataRow dr = dataGridView1.GetFocusedDataRow();
            // Only a different, non-null category triggers a load. Focusing the same category
            // again does nothing.
            if (!FormPlugin.NULL.Contains(dr["category_id"]) && Convert.ToInt32(dr["category_id"]) != cur_chosen_category_id)
            {
                cur_chosen_category_id = Convert.ToInt32(dr["category_id"]);
            }
            else
            {
                return;
            }

            // A category choice replaces the keyword search, so the keyword and the suggestion are
            // cleared first.
            lueProd.DisplayText = string.Empty;
            selected_orion_partner_id = -1;

            // FilterProdData then fills the product tables, and _WriteProductsById moves them into
            // pGrid.
            FormPlugin.ShowLoading(_LoadProductsById, _WriteProductsById, "Please wait...");
            #endregion
        }
        private void dataGridView1_MouseClick(object sender, MouseEventArgs e)
        {
            if (!PluginInterface._static._MouseCheck(e, dataGridView1))
            {
                return;
            }
            // Clicking row 0 while no category is chosen does not fire FocusedRowChanged if row 0
            // already has focus. Calling the handler directly loads that category anyway; the
            // handler never reads its arguments.
            if (cur_chosen_category_id == -1 && dataGridView1.FocusedRowHandle == 0)
            {
                dataGridView1_FocusedRowChanged(null, null);
            }
        }
        private void txtPartnerInfo_Click(object sender, EventArgs e)
        {
            if (FormPlugin.NULL.Contains(luePartner.ChosenValue))
            {
                return;
            }
            // Select(...)[0] assumes the chosen supplier is in dtSupp.
            string web_url = DS.Tables[dtSuppNameInDS].Select("branch_code = " + luePartner.ChosenValue.ToString())[0]["orion_web_url"].ToString();
            Uri web_uri;
            // Only absolute http or https addresses are opened. Anything else, such as a file path
            // or a relative URL, is ignored.
            if (!Uri.TryCreate(web_url, UriKind.Absolute, out web_uri) || (web_uri.Scheme != Uri.UriSchemeHttp && web_uri.Scheme != Uri.UriSchemeHttps))
            {
                return;
            }
            System.Diagnostics.Process.Start(web_uri.AbsoluteUri);
        }

        private void pGrid__addedToBasket(int partner_id, string db_name_seller, int wh_id_seller, string group_num, string product_name, decimal zahialah_qty, decimal price, decimal price_zarsan, int user_agreement_id)
        {
            #region
            // Collects the item that pGrid reports as added, for the order callbacks that
            // ShowLoading runs.
            OrderItemContext orderContext = new OrderItemContext();
            orderContext.owner = this;
            orderContext.partner_id = partner_id;
            orderContext.group_num = group_num;
            orderContext.product_name = product_name;
            orderContext.zahialah_qty = zahialah_qty;
            orderContext.price = price;
            orderContext.price_zarsan = price_zarsan;
            DataRow[] drSuppInfo = DS.Tables[dtSuppNameInDS].Select("branch_code = " + orderContext.partner_id.ToString());
            // Refuses partners missing from the supplier list, and partners whose registration_no
            // equals this company's own number.
            if (drSuppInfo.Length == 0 || (drSuppInfo.Length != 0 && drSuppInfo[0]["registration_no"].ToString() == FormPlugin.com_regno))
            {
                FormPlugin.SetOrShowErrMsg("The partner is not Orion Partner or you only can share with sub-partner");
                return;
            }
            // Reloads the open order and its seller before comparing sellers, so the test uses the
            // database state.
            ChosenPartnerId_changed_onChosenBasket();

            // An order holds items from one seller only. With no open seller, this partner becomes
            // the seller. A different seller needs a Yes before the CheckBasketCondition step
            // runs; No drops the item.
            if (my_orion_partner_id_seller == -1)
            {
                my_orion_partner_id_seller = orderContext.partner_id;
            }
            else
            {
                if (my_orion_partner_id_seller != orderContext.partner_id)
                {
                    if (MessageBox.Show("Different Supplier - Please restart", ResourceStrings.co(929547177), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                    FormPlugin.ShowLoading(orderContext.CheckBasketCondition, "Checking Supplier");
                }

            }

            // The result fields are reset so that a failed update leaves no stale amount for the
            // test below.
            orderContext.is_money_updated = false;
            orderContext.amt_hurgelt_end_current = 0;
            FormPlugin.ShowLoading(orderContext.UpdateOrderAmount);

            if (orderContext.is_money_updated == true && orderContext.amt_hurgelt_end_current >= 0)
            {
                // The "#,#" format groups thousands: 1234567 shows as "Order cost: 1,234,567₮",
                // while 0 formats as an empty number.
                l_order_cost.Text = string.Format("Order cost: {0:#,#}", orderContext.amt_hurgelt_end_current) + "₮";
                if (orderContext.amt_hurgelt_end_current >= 0)
                {
                    // Flashes the amount yellow. tAlertCost turns it back to green after 500 ms.
                    l_order_cost.ForeColor = Color.Yellow;
                    tAlertCost.Start();
                }
            }
            #endregion
        }
        private void pGrid__openPartnerPage(int partner_id, string partner_name)
        {
            // The flag tells luePartner_ValueChanged that this partner change came from code, so
            // selected_orion_partner_id survives it.
            is_valuechanged_auto = true;
            // Replaces the product text only when the given name neither equals nor contains it.
            // "milk" stays when the name is "milk 1L", and an empty box always stays empty,
            // because every string contains "".
            if (partner_name != lueProd.DisplayText && !partner_name.Contains(lueProd.DisplayText))
            {
                lueProd.DisplayText = partner_name;
            }
            luePartner.ChosenValue = partner_id;
        }
        private void ChosenPartnerId_changed_onChosenBasket()
        {
            // The three parameters are queued on DBRes for the resource-named procedure filled
            // below.
            FormPlugin.DBRes.AddParam(new SqlParameter("@auth_registration_no", SqlDbType.NVarChar, 50)).Value = FormPlugin.com_regno;
            FormPlugin.DBRes.AddParam(new SqlParameter("@DBName", SqlDbType.NVarChar, 50)).Value = Conn.Database;
            FormPlugin.DBRes.AddParam(new SqlParameter("@is_db_online", SqlDbType.Bit)).Value = FormPlugin.is_db_online;

            // On failure the current order ids are left unchanged.
            if (!FormPlugin.DBRes.Fill(DS, ResourceStrings.co(929537125), "dtAMAR_orders_exist", CommandType.StoredProcedure, false, FormPlugin.conn_Orion, null))
            {
                return;
            }

            // After a successful query both ids are reset, so an empty result or null columns mean
            // no open order.
            my_orion_order_id = -1;
            my_orion_partner_id_seller = -1;
            if (DS.Tables["dtAMAR_orders_exist"].Rows.Count > 0)
            {
                if (!FormPlugin.NULL.Contains(DS.Tables["dtAMAR_orders_exist"].Rows[0]["order_id"]))
                {
                    my_orion_order_id = Convert.ToInt32(DS.Tables["dtAMAR_orders_exist"].Rows[0]["order_id"]);
                }
                if (!FormPlugin.NULL.Contains(DS.Tables["dtAMAR_orders_exist"].Rows[0]["orion_partner_id_seller"]))
                {
                    my_orion_partner_id_seller = Convert.ToInt32(DS.Tables["dtAMAR_orders_exist"].Rows[0]["orion_partner_id_seller"]);
                }
            }
            // The table is removed so the next call fills a fresh one instead of adding to the old
            // rows.
            DS.Tables.Remove("dtAMAR_orders_exist");
        }
        private decimal _UpdateAccountAmt()
        {
            // Opens the connection if needed. -1 means it could not be opened.
            if (FormPlugin.conn_Orion == null || FormPlugin.conn_Orion.State != ConnectionState.Open)
            {
                if (!FormPlugin.OpenConnOrion())
                {
                    return -1;
                }
            }
            decimal amt = 0;
            // With no open order, the amount is 0 and no query runs.
            if (my_orion_order_id > -1)
            {
                SqlCommand cmd = new SqlCommand("SELECT SUM(amount) AS amt_hurgelt_end FROM orion_atom_transact_trade WHERE order_id = @order_id", FormPlugin.conn_Orion);
                cmd.Parameters.Add("@order_id", SqlDbType.Int).Value = my_orion_order_id;
                try
                {
                    object aItem = cmd.ExecuteScalar();
                    if (!FormPlugin.NULL.Contains(aItem))
                    {
                        amt = Convert.ToDecimal(aItem);
                    }
                }
                catch (Exception ex)
                {
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    FormPlugin.SetOrShowErrMsg("Getting trade amount failed with following message: " + ex.Message);
                    return -1;
                }
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
            // The label is updated only while no loading form is open.
            if (FormPlugin.fLoadingForm == null)
            {
                l_order_cost.Text = string.Format("Order cost: {0:#,#}", amt) + "₮";
                if (amt >= 0)
                {
                    l_order_cost.ForeColor = Color.Yellow;
                    tAlertCost.Start();
                }
            }
            return amt;
        }
        private void tAlertCost_Tick(object sender, EventArgs e)
        {
            // One-shot timer: the first tick stops it and restores the green colour.
            tAlertCost.Stop();
            l_order_cost.ForeColor = Color.Green;
        }
        private void basket_picture_Click(object sender, EventArgs e)
        {
            BasketLaunchContext basketContext = new BasketLaunchContext();
            basketContext.owner = this;
            basketContext.amount = 0;
            // The basket context callbacks run before the order check below.
            FormPlugin.ShowLoading(basketContext.LoadBasket, basketContext.ShowBasket, "Basket connection");
            // With no open order there is nothing to show, so the user is asked to pick a product
            // first.
            if (my_orion_order_id == -1)
            {
                FormPlugin.SetOrShowErrMsg("Please click any product");
                return;
            }
            // The seller row is found with a filter built from a resource string followed by the
            // seller id.
            DataRow[] drSupp = DS.Tables[dtSuppNameInDS].Select(ResourceStrings.co(929558948) + my_orion_partner_id_seller.ToString());
            if (drSupp.Length == 0)
            {
                FormPlugin.SetOrShowErrMsg(my_orion_partner_id_seller.ToString() + ResourceStrings.co(929534548));
                return;
            }

            // The basket dialog gets the order, the seller, the connection and the supplier's
            // starting amount when that is not null.
            FBasket basket = new FBasket();
            basket.order_id = my_orion_order_id;
            basket.orion_partner_id_seller = my_orion_partner_id_seller;
            basket.Conn = Conn;
            if (!FormPlugin.NULL.Contains(drSupp[0]["amt_hurgelt_start"]))
            {
                basket.amt_hurgelt_start = Convert.ToDecimal(drSupp[0]["amt_hurgelt_start"]);
            }
            DialogResult result = basket.ShowDialog();
            // When the basket loaded without error and its state differs from a resource value,
            // the local order is forgotten. An OK result with a state also refreshes the cost (0,
            // since the order id is now -1), clears the search and selects partner -1.
            if (basket.has_loading_error == false && basket.current_state_code != ResourceStrings.co(929546738))
            {
                my_orion_order_id = -1;
                my_orion_partner_id_seller = -1;
                if (result == DialogResult.OK && basket.current_state_code != string.Empty)
                {
                    basket.Dispose();
                    _UpdateAccountAmt();
                    lueProd.DisplayText = string.Empty;
                    luePartner.ChosenValue = -1;
                    FormPlugin.SetOrShowErrMsg(ResourceStrings.co(929534423));
                    return;
                }
                // Otherwise the cost label is refreshed only when the basket reports a database
                // change.
                if (basket.IsDBChanged)
                {
                    _UpdateAccountAmt();
                }

                basket.Dispose();
                return;
            }
            if (basket.IsDBChanged)
            {
                _UpdateAccountAmt();
            }

            basket.Dispose();
        }

        private void ShowReclamBig()
        {
            // The large promotion panel fills pnlMain in place of the product grid.
            reclamPanel.Dock = DockStyle.Fill;
            pGrid.Visible = false;
            reclamPanel.Visible = true;
            reclamPanel.ShowReclamBig();
        }
        private void HideReclamBig()
        {
            // Reverses ShowReclamBig: the grid is shown again and the promotion panel gives up its
            // docking.
            pGrid.Visible = true;
            reclamPanel.Visible = false;
            reclamPanel.Dock = DockStyle.None;
            reclamPanel.HideReclamBig();
        }

        private void NavigateTo(DataRow dr)
        {
            // Subscribed to reclamPanel.onReclamClick in LoadEnd. The row's product name becomes
            // the search text and its branch_code the partner to open.
            int partner_id = Convert.ToInt32(dr["branch_code"]);
            string product_name = string.Empty;
            if (!FormPlugin.NULL.Contains(dr["product_name"]))
            {
                product_name = dr["product_name"].ToString();
            }
            if (product_name.Trim() != string.Empty)
            {
                lueProd.DisplayText = product_name.Trim();
            }
            else
            {
                lueProd.DisplayText = string.Empty;
            }
            pGrid__openPartnerPage(partner_id, lueProd.DisplayText);
        }
        private bool LoadAdvertisingBoard()
        {
            // Small promotions come from the cache whenever it exists outside TARIFJOOR, with no
            // age test. Otherwise they come from spAMAR_w_Promotion with kind SMALL.
            if (AdsPanel.AdsPanel.dt_AMAR_Reclams_Small != null && orion_zahialga_state != "TARIFJOOR")
            {
                if (DS.Tables.IndexOf(dtReclamNameInDS) >= 0)
                {
                    DS.Tables.Remove(dtReclamNameInDS);
                }
                DataTable dtReclam = AdsPanel.AdsPanel.dt_AMAR_Reclams_Small.Copy();
                dtReclam.TableName = dtReclamNameInDS;
                DS.Tables.Add(dtReclam);
            }
            else
            {
                FormPlugin.DBRes.AddParam(new SqlParameter("@adver_kind", SqlDbType.NVarChar, 50)).Value = "SMALL";
                FormPlugin.DBRes.AddParam(new SqlParameter("@auth_registration_no", SqlDbType.NVarChar, 50)).Value = FormPlugin.com_regno;
                FormPlugin.DBRes.AddParam(new SqlParameter("@DBName", SqlDbType.NVarChar, 50)).Value = Conn.Database;
                FormPlugin.DBRes.AddParam(new SqlParameter("@is_db_online", SqlDbType.Bit)).Value = FormPlugin.is_db_online;
                FormPlugin.DBRes.AddParam(new SqlParameter("@i_warehouse_id", SqlDbType.Int)).Value = FormPlugin.DefaultSettings.active_warehouse_id;
                if (FormPlugin.DBRes.Fill(DS, "dbo.spAMAR_w_Promotion", dtReclamNameInDS, CommandType.StoredProcedure, false, FormPlugin.conn_Orion, null) == false)
                {
                    return false;
                }
            }
            return true;
        }
        private void _workerLoadZurag_DoWork(object sender, DoWorkEventArgs e)
        {
            string fileName;
            string extension = string.Empty;
            DataRow _drPromo;
            string[] strSplit;
            WebResponse _myWebResponse;
            Stream file;
            reclam_error_msg = string.Empty;
            // Runs on the worker thread. e.Argument is the promotion row index passed to
            // RunWorkerAsync, and an index past the end loads nothing.
            int index = Convert.ToInt32(e.Argument);
            if (DS.Tables[dtReclamNameInDS].Rows.Count <= index)
            {
                return;
            }
            _drPromo = DS.Tables[dtReclamNameInDS].Rows[index];
            string photo_name = _drPromo["path"].ToString().Trim();
            fileName = string.Empty;
            extension = string.Empty;
            // The extension comes from the last segment of the URL path. A path ending in "/" has
            // no file name and is reported as "Not Registered".
            strSplit = photo_name.Split('/');
            if (strSplit.Length > 0 && strSplit[strSplit.Length - 1].Trim() != string.Empty)
            {
                extension = Path.GetExtension(strSplit[strSplit.Length - 1].Trim()).ToLower();
            }
            else
            {
                reclam_error_msg = "Not Registered";
                return;
            }
            // The cache file name joins the row's ids and time stamp. adis_id 7, product_id 12 and
            // branch_code 3 give Reclam_7_12_3_<stamp>.jpg. The time uses ";" because ":" is not
            // allowed in Windows file names.
            fileName = "Reclam_" + _drPromo["adis_id"].ToString() + "_" + _drPromo["product_id"].ToString() + "_" + _drPromo["branch_code"].ToString() + "_" + string.Format("{0:yy-MM-dd HH;mm;ss}", _drPromo["now_date"]) + extension;
            // Drops any pending image that was not yet shown, so only one pending image exists at
            // a time.
            if (_nextBackground != null)
            {
                _nextBackground.Dispose();
                _nextBackground = null;
            }
            // Images are cached in the Image folder under the startup path. Image.FromFile keeps
            // the file locked until the image is disposed.
            if (File.Exists(Application.StartupPath + @"\Image\" + fileName))
            {
                try
                {
                    _nextBackground = Image.FromFile(Application.StartupPath + @"\Image\" + fileName);
                }
                catch (IOException ex)
                {
                    reclam_error_msg = "Read image error / " + ex.Message;
                }
            }
            else
            {
                WebRequest myWebRequest = WebRequest.Create(photo_name);
                try
                {
                    _myWebResponse = myWebRequest.GetResponse();
                    using (_myWebResponse)
                    {
                        file = _myWebResponse.GetResponseStream();
                        using (file)
                        {
                            // The decoded image is copied into a new Bitmap because
                            // Image.FromStream needs its stream open for the image's whole life,
                            // and the response stream is closed here.
                            using (Image fileImage = Image.FromStream(file))
                            {
                                _nextBackground = new Bitmap(fileImage);
                            }

                            if (_nextBackground != null)
                            {
                                // Downloaded images are scaled to fit the strip before being
                                // cached, so later disk reads are already the right size.
                                _nextBackground = HandleResizeImg(_nextBackground, Convert.ToDouble(pnlReclamImg.Height), Convert.ToDouble(pnlReclamImg.Width));
                            }
                        }
                    }
                }
                catch (WebException ex)
                {
                    reclam_error_msg = "Load Image Failed / " + ex.Message;
                    return;
                }
                try
                {
                    // Only .jpg, .jpeg, .png and .bmp are written to disk. Other types are
                    // downloaded again on every showing.
                    if (extension == ".jpg" || extension == ".jpeg")
                    {
                        _nextBackground.Save(Application.StartupPath + @"\Image\" + fileName, ImageFormat.Jpeg);
                    }
                    if (extension == ".png")
                    {
                        _nextBackground.Save(Application.StartupPath + @"\Image\" + fileName, ImageFormat.Png);
                    }
                    if (extension == ".bmp")
                    {
                        _nextBackground.Save(Application.StartupPath + @"\Image\" + fileName, ImageFormat.Bmp);
                    }
                }
                catch (IOException ex)
                {
                    reclam_error_msg = "Write image error / " + ex.Message;
                }
            }
        }
        private void _workerLoadZurag_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread. The pending image replaces the shown one, and the old one is
            // disposed. This happens before the error check, so an image that loaded but could not
            // be saved still becomes the background.
            if (_nextBackground != null)
            {
                if (_background != null)
                {
                    _background.Dispose();
                }
                _background = _nextBackground;
                _nextBackground = null;
            }

            if (reclam_error_msg != string.Empty)
            {
                return;
            }

            if (_background == null)
            {
                return;
            }
            // Invalidate makes pnlReclamImage_Paint draw the new image.
            pnlReclamImg.Invalidate();
        }
        private void pnlReclamImage_Paint(object sender, PaintEventArgs e)
        {
            if (_background != null)
            {
                // Draws at the image's own size with no scaling, relying on HandleResizeImg having
                // fitted it to the strip.
                e.Graphics.DrawImage(_background, new Point(0, 0));
            }
        }
        private void tShowReclamImage_Tick(object sender, EventArgs e)
        {
            intImageCount += 1;
            // A single promotion is loaded once and the timer stops, so it never rotates.
            if (DS.Tables[dtReclamNameInDS].Rows.Count == 1)
            {
                intChosenImageIndex = 0;
                _workerLoadZurag.RunWorkerAsync(intChosenImageIndex);

                tShowReclamImage.Stop();
                return;
            }
            // Rotation happens on every tenth tick, and only while the worker is idle. If the
            // worker is busy at tick 10, the counter runs on and the next chance is tick 20.
            if (intImageCount % image_change_interval == 0 && !_workerLoadZurag.IsBusy)
            {
                intImageCount = 0;
                intChosenImageIndex += 1;
                // Wraps to the first row after the last. With 3 rows the order is 0, 1, 2, 0.
                if (DS.Tables[dtReclamNameInDS].Rows.Count <= intChosenImageIndex)
                {
                    intChosenImageIndex = 0;
                }
                // Skips a reload when the next row is the one already loaded.
                if (intChosenImageIndex != intCurChosenImageIndex)
                {
                    _workerLoadZurag.RunWorkerAsync(intChosenImageIndex);
                    intCurChosenImageIndex = intChosenImageIndex;
                }
            }
        }
        private void ShowReclamImage()
        {
            // Opening the strip to 150 px also sets the height that downloaded images are fitted
            // to.
            pnlReclamImg.Height = 150;
            if (DS.Tables[dtReclamNameInDS].Rows.Count > 1)
            {
                // Collects the leading rows that share the first row's order_seq, stopping at the
                // first row that differs or is null.
                List<DataRow> dt_reclam_same_pos = new List<DataRow>();
                dt_reclam_same_pos.Add(DS.Tables[dtReclamNameInDS].Rows[0]);
                for (int i = 1; i < DS.Tables[dtReclamNameInDS].Rows.Count; i++)
                {
                    DataRow dr = DS.Tables[dtReclamNameInDS].Rows[i];
                    if (FormPlugin.NULL.Contains(dr["order_seq"]) || !(Convert.ToDecimal(dt_reclam_same_pos[0]["order_seq"]) == Convert.ToDecimal(dr["order_seq"])))
                    {
                        break;
                    }
                    else
                    {
                        dt_reclam_same_pos.Add(dr);
                    }
                }
                int iRandom = 0;
                if (dt_reclam_same_pos.Count > 1)
                {
                    // Picks a random start among those rows from the current second. 3 equal rows
                    // at second 47 give 47 % 3 = 2. Storing 2 - 1 = 1 makes the first tick advance
                    // to row 2.
                    iRandom = DateTime.Now.Second % dt_reclam_same_pos.Count;
                }
                intChosenImageIndex = iRandom - 1;
            }
            // -1 makes the first tick land on 0, which is a multiple of the interval, so an image
            // loads about a second after opening.
            intImageCount = -1;
            tShowReclamImage.Start();
        }
        private void ClearReclamImage()
        {
            // Height 0 hides the strip, and stopping the timer ends rotation.
            pnlReclamImg.Height = 0;
            tShowReclamImage.Stop();
        }
        private void RemoveReclamData(int reclam_id)
        {
            // -1 means no promotion and is ignored.
            if (reclam_id == -1)
            {
                return;
            }
            // Removes only the first local row for this id, then fetches that promotion again
            // through the same procedure with @nReclamId.
            DataRow[] dr = DS.Tables[dtReclamNameInDS].Select("orion_partner_id = " + reclam_id.ToString());
            if (dr.Length != 0)
            {
                DS.Tables[dtReclamNameInDS].Rows.Remove(dr[0]);
            }

            FormPlugin.DBRes.AddParam(new SqlParameter("@adver_kind", SqlDbType.NVarChar, 50)).Value = "SMALL";
            FormPlugin.DBRes.AddParam(new SqlParameter("@auth_registration_no", SqlDbType.NVarChar, 50)).Value = FormPlugin.com_regno;
            FormPlugin.DBRes.AddParam(new SqlParameter("@DBName", SqlDbType.NVarChar, 50)).Value = Conn.Database;
            FormPlugin.DBRes.AddParam(new SqlParameter("@is_db_online", SqlDbType.Bit)).Value = FormPlugin.is_db_online;
            FormPlugin.DBRes.AddParam(new SqlParameter("@i_warehouse_id", SqlDbType.Int)).Value = FormPlugin.DefaultSettings.active_warehouse_id;
            FormPlugin.DBRes.AddParam(new SqlParameter("@nReclamId", SqlDbType.Int)).Value = reclam_id;
            if (FormPlugin.DBRes.Fill(DS, "dbo.spAMAR_w_Promotion", "dtAdsOne", CommandType.StoredProcedure, false, FormPlugin.conn_Orion, null) == false)
            {
                return;
            }
            if (DS.Tables["dtAdsOne"].Rows.Count > 0)
            {
                DataRow dr1 = DS.Tables["dtAdsOne"].Rows[0];
                DataRow drNew = DS.Tables[dtReclamNameInDS].NewRow();
                // Copies every column of the promotion table by name. A column missing from the
                // fetched row throws here.
                foreach (DataColumn dc in DS.Tables[dtReclamNameInDS].Columns)
                {
                    drNew[dc.ColumnName] = dr1[dc.ColumnName];
                }
                if (DS.Tables[dtReclamNameInDS].Rows.Count == 0)
                {
                    DS.Tables[dtReclamNameInDS].Rows.Add(drNew);
                }
                else
                {
                    DS.Tables[dtReclamNameInDS].Rows.InsertAt(drNew, 0);
                }
                // Restarting with every counter at -1 shows the refreshed row, now at index 0, on
                // the next tick.
                if (tShowReclamImage.Enabled)
                {
                    tShowReclamImage.Stop();
                }
                intChosenImageIndex = -1;
                intCurChosenImageIndex = -1;
                intImageCount = -1;

                tShowReclamImage.Start();
            }
        }
        private void ShowReclam(object sender, EventArgs e)
        {
            // Opens the promotion currently chosen for the strip, using the same steps as
            // NavigateTo.
            DataRow dr = DS.Tables[dtReclamNameInDS].Rows[intChosenImageIndex];
            int partner_id = Convert.ToInt32(dr["branch_code"]);
            string product_name = string.Empty;
            if (!FormPlugin.NULL.Contains(dr["product_name"]))
            {
                product_name = dr["product_name"].ToString();
            }
            if (product_name.Trim() != string.Empty)
            {
                lueProd.DisplayText = product_name.Trim();
            }
            else
            {
                lueProd.DisplayText = string.Empty;
            }
            pGrid__openPartnerPage(partner_id, lueProd.DisplayText);
        }

        private Image HandleResizeImg(Image img, Double height, Double width)
        {
            int H;
            int W;
            try
            {
                // Scales while keeping the aspect ratio: height first, then width. A 600 x 300
                // image in a 300-wide, 150-high strip becomes 300 x 150. A 1000 x 200 image
                // becomes 750 x 150 after the height step, then 300 x 60 after the width step.
                H = img.Height;
                W = img.Width;
                if (img.Height > (int)height)
                {
                    W = Convert.ToInt32(img.Width * (height / Convert.ToDouble(img.Height)));
                    H = (int)height;
                }

                if (W > (int)width)
                {
                    H = Convert.ToInt32(H * (width / Convert.ToDouble(W)));
                    W = (int)width;
                }
                // Images that already fit are returned unchanged. With a collapsed strip of height
                // 0, the target is 0 x 0, the Bitmap constructor throws, and the catch returns the
                // original image.
                if (img.Height != H || img.Width != W)
                {
                    img = ResizeImg(img, H, W);
                }
            }
            catch { }
            return img;
        }
        private Image ResizeImg(Image img, int height, int width)
        {
            // The source image is disposed after it is drawn, so callers must use only the
            // returned bitmap.
            Bitmap bmp = new Bitmap(width, height);
            try
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.DrawImage(img, 0, 0, width, height);
                }
                img.Dispose();
            }
            catch { }
            return bmp;
        }

        private void _workerSuggestPartner_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. It clears the previous suggestion first, so an early
            // return leaves -1 and the completion handler does nothing.
            selected_orion_partner_id = -1;
            if (FormPlugin.orion_token == string.Empty)
            {
                return;
            }
            if (FormPlugin.DefaultSettings.suulgats_id == -1)
            {
                return;
            }
            if (lueProd.DisplayText.Trim().Length < 2)
            {
                return;
            }
            // Sends the keyword, the configured suulgats_id, the chosen partner (or DBNull) and
            // the current product row count. Parameter names and types come from resource lookups.
            webapi_add_sql_param(ResourceStrings.co(929534172), ResourceStrings.co(929553407), 200).value = lueProd.DisplayText.Trim();
            webapi_add_sql_param(ResourceStrings.co(929534153), ResourceStrings.co(929548096), 0).value = FormPlugin.DefaultSettings.suulgats_id;
            if (!FormPlugin.NULL.Contains(luePartner.ChosenValue))
            {
                webapi_add_sql_param(ResourceStrings.co(929533984), ResourceStrings.co(929548096), 0).value = luePartner.ChosenValue;
            }
            else
            {
                webapi_add_sql_param(ResourceStrings.co(929533984), ResourceStrings.co(929548096), 0).value = System.DBNull.Value;
            }
            if (DS.Tables.IndexOf(dtProdNameInDS) >= 0)
            {
                webapi_add_sql_param(ResourceStrings.co(929533958), ResourceStrings.co(929548096), 0).value = DS.Tables[dtProdNameInDS].Rows.Count;
            }
            else
            {
                webapi_add_sql_param(ResourceStrings.co(929533958), ResourceStrings.co(929548096), 0).value = 0;
            }
            DataSet dsResult = new DataSet();
            FormPlugin.Common_Output output = webapi_dbres_fill(dsResult, ResourceStrings.co(929534078), ResourceStrings.co(929547901), "WarehouseState", ResourceStrings.co(929535886));
            if (!output.is_succeeded)
            {
                if (output.msg != string.Empty)
                {
                    FormPlugin.SetOrShowErrMsg(output.msg);
                }
                return;
            }
            // The suggestion is the first column of the first returned row, when that value is not
            // null.
            if (dsResult.Tables["WarehouseState"].Rows.Count > 0 && !FormPlugin.NULL.Contains(dsResult.Tables["WarehouseState"].Rows[0][0]))
            {
                selected_orion_partner_id = Convert.ToInt32(dsResult.Tables["WarehouseState"].Rows[0][0]);
            }
        }
        private void _workerSuggestPartner_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread and opens the suggested partner with the current product text.
            if (selected_orion_partner_id > -1)
            {
                pGrid__openPartnerPage(selected_orion_partner_id, lueProd.DisplayText);
            }
        }

        private bool IsWorkerQueued(BackgroundWorker worker)
        {
            // Matches by reference, so a worker is queued at most once.
            foreach (WorkerQueueItem item in workerQueue)
            {
                if (item.worker == worker)
                {
                    return true;
                }
            }
            return false;
        }
        private bool QueueWorker(BackgroundWorker worker)
        {
            // Refuses a worker that is already queued or already running, and returns false.
            if (!IsWorkerQueued(worker) && !worker.IsBusy)
            {
                workerQueue.Add(new WorkerQueueItem(worker));
            }
            else
            {
                return false;
            }
            return true;
        }
        private void tLoadGrid_Tick(object sender, EventArgs e)
        {
            if (workerQueue.Count == 0)
            {
                return;
            }
            // Each tick takes one step for the head of the queue: it starts the worker if it is
            // idle and not yet started, or removes it once it has finished. A worker therefore
            // occupies the queue for at least two ticks.
            if (!workerQueue[0].is_started)
            {
                if (!workerQueue[0].worker.IsBusy)
                {
                    workerQueue[0].is_started = true;
                    workerQueue[0].worker.RunWorkerAsync();
                    return;
                }
            }
            else if (!workerQueue[0].worker.IsBusy)
            {
                workerQueue.Remove(workerQueue[0]);
            }
        }

        private void LoadStart()
        {
            // Opens the Orion connection if needed. If it still is not open, loading stops with a
            // message.
            if (FormPlugin.conn_Orion == null || FormPlugin.conn_Orion.State != ConnectionState.Open)
            {
                FormPlugin.SetProcessMsg(ResourceStrings.co(929549235));
                if (!FormPlugin.OpenConnOrion())
                {
                    return;
                }
            }
            if (FormPlugin.conn_Orion == null || FormPlugin.conn_Orion.State != ConnectionState.Open)
            {
                FormPlugin.SetOrShowErrMsg(ResourceStrings.co(929541035));
                return;
            }
            FormPlugin.SetProcessMsg(ResourceStrings.co(929540914));
            // Order of steps: open order, suppliers, large promotions, small promotions,
            // all-supplier products. A failure in the supplier list or the large promotions stops
            // the later steps, while a failure in small promotions is ignored.
            ChosenPartnerId_changed_onChosenBasket();
            FormPlugin.SetProcessMsg(ResourceStrings.co(929540795));
            if (!UpdateSuppData())
            {
                return;
            }
            FormPlugin.SetProcessMsg(ResourceStrings.co(929540818));
            // The large promotion panel gets the same database name, connection and warehouse
            // state before it loads.
            reclamPanel._DatabaseName = Conn.Database;
            reclamPanel.conn_Orion = FormPlugin.conn_Orion;
            reclamPanel.warehouse_chiglel = orion_zahialga_state;
            if (!reclamPanel.LoadFromDB())
            {
                return;
            }
            LoadAdvertisingBoard();
            FormPlugin.SetProcessMsg(ResourceStrings.co(929540633));
            FilterAllSuppProdData();
        }
        private void LoadEnd()
        {
            // Without a connection nothing is bound and isLoading stays as it was.
            if (FormPlugin.conn_Orion == null || FormPlugin.conn_Orion.State != ConnectionState.Open)
            {
                return;
            }
            isLoading = false;
            reclamPanel.onReclamClick += new _ReclamPanelHuge.OnReclamClick(NavigateTo);
            reclamPanel.StartAll();
            // The large promotion panel replaces the grid only when the form was opened without
            // parameters.
            if (paramList == null || paramList.Length == 0)
            {
                ShowReclamBig();
            }
            // Click and paint handlers for the small strip are attached only when promotions
            // exist.
            if (DS.Tables.IndexOf(dtReclamNameInDS) >= 0 && DS.Tables[dtReclamNameInDS].Rows.Count > 0)
            {
                pnlReclamImg.Click += new EventHandler(ShowReclam);
                pnlReclamImg.Cursor = Cursors.Hand;
                pnlReclamImg.Paint += new PaintEventHandler(pnlReclamImage_Paint);
            }
            // luePartner gets a copy of the supplier table, so its list is independent of later
            // changes to DS.
            luePartner.SetDatasourceFromOutside(DS.Tables[dtSuppNameInDS].Copy());
            luePartner.DropDown_Columns = ResourceStrings.co(929540592);
            FindAllSupplier();
            if (paramList == null || paramList.Length == 0)
            {
                // A single supplier has no "None" row and is selected automatically.
                if (DS.Tables[dtSuppNameInDS].Rows.Count == 1)
                {
                    luePartner.ChosenValue = Convert.ToInt32(DS.Tables[dtSuppNameInDS].Rows[0]["branch_code"]);
                }
            }
            else
            {
                // Parameters name a product text (slot 1) and a supplier (slot 0). An unknown
                // supplier falls back to row 1, the first real supplier after "None", or to row 0
                // when there is only one row.
                if (paramList.Length > 1)
                {
                    lueProd.DisplayText = paramList[1].ToString().Trim();
                }
                if (DS.Tables[dtSuppNameInDS].Select("branch_code = " + paramList[0].ToString()).Length != 0)
                {
                    luePartner.ChosenValue = Convert.ToInt32(paramList[0]);
                }
                else
                {
                    luePartner.ChosenValue = Convert.ToInt32(DS.Tables[dtSuppNameInDS].Rows[DS.Tables[dtSuppNameInDS].Rows.Count > 1 ? 1 : 0]["branch_code"]);
                }
            }
            // Shows the open order's cost as soon as the lists are bound.
            if (my_orion_order_id > -1)
            {
                _UpdateAccountAmt();
            }
        }
        private void _LoadProductsById()
        {
            // Loads products and photos for the chosen supplier and category without reloading
            // categories. The result is not checked.
            FilterProdData();
        }
        private void _WriteProductsById()
        {
            // Replaces pGrid's tables with copies of the product and photo tables in DS, which
            // must exist at this point, and then rebuilds the grid.
            pGrid.isLoading = true;
            pGrid.ClearGrid();
            pGrid.ClearPageNavigation();
            if (pGrid.dtProducts != null)
            {
                pGrid.dtProducts.Rows.Clear();
                pGrid.dtProducts.Dispose();
                pGrid.dtProducts = null;
            }
            pGrid.dtProducts = DS.Tables[dtProdNameInDS].Copy();
            if (pGrid.dtPhotos != null)
            {
                pGrid.dtPhotos.Rows.Clear();
                pGrid.dtPhotos.Dispose();
                pGrid.dtPhotos = null;
            }
            pGrid.dtPhotos = DS.Tables[dtPhotoNameInDS].Copy();
            pGrid.LoadThings(true);
        }

        private sealed partial class SearchContext
        {
            /// <summary>
            /// Carries the form and the two flags set in FindProducts into the load and show
            /// callbacks handed to ShowLoading.
            /// </summary>
            public PMain owner;
            public bool is_all_supp;
            public bool is_partner_category_change;
        }

        private sealed class WorkerQueueItem
        {
            public BackgroundWorker worker;
            /// <summary>
            /// Separates a worker that is waiting in the queue from one that tLoadGrid_Tick has
            /// already launched.
            /// </summary>
            public bool is_started;
            public string description = string.Empty;

            public WorkerQueueItem(BackgroundWorker worker)
            {
                this.worker = worker;
            }
            public WorkerQueueItem(BackgroundWorker worker, string description)
            {
                this.worker = worker;
                this.description = description;
            }
        }

        private sealed partial class SupplierLoadContext
        {
            /// <summary>
            /// partner_id is -1 when "None" is chosen.
            /// </summary>
            public PMain owner;
            public int partner_id;
        }

        private sealed partial class BasketLaunchContext
        {
            public PMain owner;
            /// <summary>
            /// Set to 0 in basket_picture_Click before the basket callbacks run.
            /// </summary>
            public decimal amount;
        }

        private sealed partial class ProductLoadContext
        {
            /// <summary>
            /// Set true when all suppliers' products are loaded. supplier_context links back to the
            /// supplier context that started the load.
            /// </summary>
            public bool is_all;
            public SupplierLoadContext supplier_context;
        }

        private sealed partial class OrderItemContext
        {
            /// <summary>
            /// The item fields come from pGrid's add-to-basket event. is_money_updated and
            /// amt_hurgelt_end_current are outputs that are read after UpdateOrderAmount runs.
            /// </summary>
            public PMain owner;
            public int partner_id;
            public string group_num;
            public string product_name;
            public decimal zahialah_qty;
            public decimal price;
            public decimal price_zarsan;
            public bool is_money_updated;
            public decimal amt_hurgelt_end_current;
        }

        public enum PageName
        {
            /// <summary>
            /// reclam_page is the starting value. The other two are set by FilterProdData and
            /// FilterAllSuppByKeyword.
            /// </summary>
            partner_page = 0,
            reclam_page = 1,
            all_supp_filter_page = 2,
        }
    }
}
