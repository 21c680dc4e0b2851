/*
 * Drives a borderless confirmation dialog for one order. After the form is shown, timer1 loads the
 * buyer, consignor, warehouse and stored order-info data into the shared DataSet ds, and choosing
 * a buyer warehouse copies that warehouse's consignor fields into the editors. The confirm click
 * validates the editors and writes changed buyer data through base.Conn only when something
 * differs from what was loaded. It then sends the confirmation through the web API inside a
 * loading form and picks the DialogResult from the state code read back. QPay payment is optional:
 * InitQPay must succeed, setting is_qpay_ready, before the refresh button, the paid-invoice
 * parameters or the cancellation on close have any effect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using PluginInterface;
using FQPay_staffs;
namespace Sto_Order_Buy
{
	public partial class FConfirmOrder : PluginInterface.FormPlugin
	{
        /// <summary>
        /// Counts timer1 ticks; the data load in timer1_Tick runs only once this reaches 5.
        /// </summary>
        private int tick_count;
        /// <summary>
        /// Set only at the end of a successful InitQPay; every QPay step checks it first, so while
        /// it is false the form confirms orders without any payment.
        /// </summary>
        private bool is_qpay_ready = false;
        /// <summary>
        /// Opened by InitQPay and also handed to QPayStaffs.connInner; FormClosed closes it and
        /// swallows any error from doing so.
        /// </summary>
        private System.Data.SqlClient.SqlConnection conn_online = null;
        private int animation_tick = 0;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton btnPreOrder_Pay_Confirm;
        private DevExpress.XtraEditors.TextEdit tbUserLastname;
        private DevExpress.XtraEditors.TextEdit tbUserFirstname;
        private DevExpress.XtraEditors.TextEdit tbUserRegno;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LookUpEdit GridList_DefaultSuulgals;
        private DevExpress.XtraEditors.LookUpEdit GridList_Warehouse;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.TextEdit tbSuulgaPhone;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.MemoEdit tbSuulgaAddress;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.TextEdit tbCompanyEmail;
        private DevExpress.XtraEditors.TextEdit tbCompanyWebsite;
        private DevExpress.XtraEditors.TextEdit tbCompanyPhone;
        private DevExpress.XtraEditors.LabelControl labelControl48;
        private DevExpress.XtraEditors.MemoEdit tbComAds;
        private DevExpress.XtraEditors.LabelControl labelControl49;
        private DevExpress.XtraEditors.LabelControl labelControl50;
        private DevExpress.XtraEditors.LabelControl labelControl51;
        private DevExpress.XtraEditors.LabelControl labelControl52;
        private DevExpress.XtraEditors.LabelControl labelControl53;
        private DevExpress.XtraEditors.LabelControl labelControl54;
        private DevExpress.XtraEditors.LabelControl labelControl55;
        private DevExpress.XtraEditors.MemoEdit tbCaption_Suulgachiin_Mesej;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Timer timer1;
        public DevExpress.XtraEditors.LookUpEdit lueBuyerWarehouse;
        private DevExpress.XtraEditors.LabelControl labelControl38;
        public DevExpress.XtraEditors.CalcEdit tbTuluhDun;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        public DevExpress.XtraEditors.TextEdit tbCode;
        private DevExpress.XtraEditors.CheckEdit cbPayWithQPay;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private System.Windows.Forms.Panel panelFrame;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private FQPay_staffs.UQPay uQPay1;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnRefreshQR;
        private DevExpress.XtraEditors.MemoEdit tbInputMessage;
        private DevExpress.XtraEditors.LabelControl labelControl39;
        private DevExpress.XtraEditors.CheckEdit ckbUseCustomConfirmOption;
        private DevExpress.XtraEditors.TextEdit tbOptionBankNameInput;
        private DevExpress.XtraEditors.TextEdit tbOptionBankAccountInput;
        private DevExpress.XtraEditors.TextEdit tbOptionBankAccountHolderInput;
        private DevExpress.XtraEditors.TextEdit tbOptionMessageInput;
        private DevExpress.XtraEditors.LabelControl labelControl40;
        private DevExpress.XtraEditors.LookUpEdit tbOptionMessageHolderTagInput;
        private DevExpress.XtraEditors.CheckEdit ckbOptionForCustomer;
        private System.Windows.Forms.Panel panelSepBeforeCaption;
        private System.Windows.Forms.Panel panelOptionsFrame;
        private System.Windows.Forms.Panel panelFrameHeight_HideFrame;
        private System.Windows.Forms.Panel panelCustomOption_HideFrame;
        private System.Windows.Forms.Panel panelCustomOption_Frame;
        private DevExpress.XtraEditors.LabelControl lblCoupTagName;
        private System.Windows.Forms.Timer tShowHideOptions;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        public DevExpress.XtraEditors.CalcEdit tbLendAmount;
        /// <summary>
        /// Holds every table the form loads; each Fill or webapi_dbres_fill writes a table by name,
        /// and handlers read the latest copy through ds.Tables[name].
        /// </summary>
        System.Data.DataSet ds = new System.Data.DataSet();
        /// <summary>
        /// Sent with the confirmation, used in the state query and passed to the QPay control as
        /// the order id.
        /// </summary>
        public int order_id = -1;
        public int orion_partner_id_seller = -1;
        private string online_web_url = string.Empty;
        private string online_web_password = string.Empty;
        /// <summary>
        /// Written from the state query at the end of SendOrderConfirmation; the confirm click
        /// compares it with one resource code to choose OK or Cancel.
        /// </summary>
        public string current_state_code = string.Empty;
        //FConfirmOrder parameters
        string tBuyerWarehouses = ResourceStrings.co(929552821);
        string tOrderInfo = ResourceStrings.co(929552815);
        string tCoupTags = ResourceStrings.co(929552797);
        string tBankAccountsForSelect = ResourceStrings.co(929552777);
        string tMerchant = ResourceStrings.co(929552869);
        //QPay parameters
        string merchant_urls_orion = string.Empty;
        string order_firstname = string.Empty;
        string tQPayBranch = ResourceStrings.co(929552860);
        string tQPayBranch_Merchants = ResourceStrings.co(929552840);
        /// <summary>
        /// Together with qpay_systemdate this identifies one QPay session: InitQPay sets both,
        /// btnRefreshQR passes them to uQPay1, and FormClosed sends them with the cancellation
        /// command.
        /// </summary>
        private string qpay_guid = string.Empty;
        DateTime qpay_systemdate = DateTime.Now;
        /// <summary>
        /// Collapsed height of panelFrameHeight_HideFrame, the floor for the hiding animation.
        /// </summary>
        int offset_p_height = 27;
        /// <summary>
        /// Height given to panelCustomOption_Frame when shown; the showing target is that frame's
        /// Top plus this value plus 3 pixels.
        /// </summary>
        int offset_show_height = 170;
        public FConfirmOrder()
        {
            InitializeComponent();
            // The close button image comes from the shared resource manager at run time, not from
            // the designer resources.
            btnClose.Image = (System.Drawing.Image)_static.rm.GetObject(ResourceStrings.co(929552685));
            
            // With a 10 ms interval and 30 pixels per tick, a full show or hide slide takes about
            // six ticks.
            tShowHideOptions.Interval = 10;
        }
        private void FConfirmOrder_Load(object sender, System.EventArgs e)
        {
        }
        private void FConfirmOrder_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // The connection exists only if InitQPay got as far as connecting.
            if (conn_online != null)
            {
                try
                {
                    conn_online.Close();
                }
                catch
                {
                }
            }
            // Stops a request that is still in its initialized state, so the QPay control does not
            // keep running for a closed form.
            if (is_qpay_ready && uQPay1.Current_Status == UQPay.QPay_Status.qp_request_initailized)
                uQPay1.Stop(ResourceStrings.co(929552669));

            // Any close other than OK (close button, Escape through CancelButton, or a failed
            // confirmation) with a recorded QPay row sends a cancellation keyed by session date,
            // user and guid; SQL errors are shown, not thrown, so closing still completes.
            if (this.DialogResult != System.Windows.Forms.DialogResult.OK && is_qpay_ready && this.uQPay1 != null && uQPay1.qpay_row_id > -1)
            {
                //Cancel QPay payment by users
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(ResourceStrings.co(929552762), base.Conn);
                cmd.Parameters.Add(ResourceStrings.co(929552612), System.Data.SqlDbType.DateTime).Value = qpay_systemdate;
                cmd.Parameters.Add(ResourceStrings.co(929552594), System.Data.SqlDbType.Int).Value = PluginInterface.FormPlugin.UserID;
                cmd.Parameters.Add(ResourceStrings.co(929552579), System.Data.SqlDbType.NVarChar, 50).Value = qpay_guid;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    PluginInterface.FormPlugin.SetOrShowErrMsg(ex.Message);
                }
            }
        }

		
		private void FConfirmOrder_Shown(object sender, System.EventArgs e)
		{
			// Loading is left to timer1 so it starts only after the form is on screen.
			this.timer1.Start();
        }
		private void timer1_Tick(object sender, System.EventArgs e)
		{
            LoadingState loadingState = new LoadingState();
            loadingState.Owner = this;
            // The first tick that meets all three conditions stops the timer, so the load below
            // runs exactly once; earlier ticks only count.
            tick_count++;
            if (tick_count >= 5
				&& PluginInterface.FormPlugin.fLoadingForm == null //IMPORTANT
				&& this.IsHandleCreated)
			{
			    this.timer1.Stop();

				loadingState.BuyerCode = string.Empty;

				loadingState.Results = new System.Data.DataSet();

                loadingState.StatusMessage = ResourceStrings.co(929552434);
                loadingState.SuccessMessage = ResourceStrings.co(929552431);
                // ShowLoading runs loadingState.RunProcess with OnSucceeded as its success action;
                // BuyerCode starts empty and is read back only after ShowLoading returns.
                PluginInterface.FormPlugin.ShowLoading(
                    new PluginInterface.FLoadingForm.TheProcess(loadingState.RunProcess),
                    new PluginInterface.FLoadingForm.TheActionIfSucceed(loadingState.OnSucceeded),
                    ResourceStrings.co(929549688));

				this.tbCode.EditValue = loadingState.BuyerCode;

                //Fill DS
                PluginInterface.FormPlugin.DBRes.Fill(ds, ResourceStrings.co(929552408), ResourceStrings.co(929548861));
                // Expects at least one row; its first name is also kept in order_firstname as the
                // baseline the confirm click compares against.
                System.Data.DataRow row = ds.Tables[ResourceStrings.co(929548861)].Rows[0];

                this.tbUserFirstname.EditValue = row[ResourceStrings.co(929547327)];
                order_firstname = row[ResourceStrings.co(929547327)].ToString();
                // The last-name box shows the global com_regno, not a column of this row, and is
                // read-only in the designer.
                this.tbUserLastname.EditValue = PluginInterface.FormPlugin.com_regno;
                this.tbUserRegno.EditValue = row[ResourceStrings.co(929553099)];
                this.tbSuulgaAddress.EditValue = row[ResourceStrings.co(929552959)];

                //Fill CoupTags
                PluginInterface.FormPlugin.DBRes.Fill(ds, ResourceStrings.co(929552467), tCoupTags);
                // Setting this data source does not change the selected consignor; that happens
                // when a warehouse is chosen.
                this.GridList_DefaultSuulgals.Properties.DataSource = ds.Tables[tCoupTags];

                //Fill Buyer warehouses
                PluginInterface.FormPlugin.DBRes.Fill(ds,
                    ResourceStrings.co(929554190), tBuyerWarehouses);
                //Set CB Datasource
                this.lueBuyerWarehouse.Properties.DataSource = ds.Tables[tBuyerWarehouses];
                // The data source is assigned first, so this value resolves to a row and raises
                // lueBuyerWarehouse_EditValueChanged, which fills the consignor fields for the
                // active warehouse.
                this.lueBuyerWarehouse.EditValue = PluginInterface.FormPlugin.DefaultSettings.active_warehouse_id;
                // When the resource filter matches more than one warehouse row, the first and last
                // name boxes become read-only.
                if(ds.Tables[tBuyerWarehouses].Select(ResourceStrings.co(929554136)).Length>1)
                {
                    this.tbUserFirstname.Properties.ReadOnly=true;
                    this.tbUserLastname.Properties.ReadOnly=true;
                }

                //Fill default order info
                PluginInterface.FormPlugin.DBRes.Fill(ds, ResourceStrings.co(929553984), tOrderInfo);

                // Each stored order-info value overwrites its option box only when a row exists
                // and the trimmed value is non-blank; otherwise the box keeps its designer value
                // "". These same values are the baseline for change detection on confirm.
                if(ds.Tables[tOrderInfo].Rows.Count > 0 && ds.Tables[tOrderInfo].Rows[0][ResourceStrings.co(929553902)].ToString().Trim() != string.Empty)
                {
                    this.tbOptionBankAccountInput.Text=ds.Tables[tOrderInfo].Rows[0][ResourceStrings.co(929553902)].ToString().Trim();
                }
                if(ds.Tables[tOrderInfo].Rows.Count > 0 && ds.Tables[tOrderInfo].Rows[0][ResourceStrings.co(929553884)].ToString().Trim() != string.Empty)
                {
                    this.tbOptionBankNameInput.Text=ds.Tables[tOrderInfo].Rows[0][ResourceStrings.co(929553884)].ToString().Trim();
                }
                if(ds.Tables[tOrderInfo].Rows.Count > 0 && ds.Tables[tOrderInfo].Rows[0][ResourceStrings.co(929553866)].ToString().Trim() != string.Empty)
                {
                    this.tbOptionMessageInput.Text=ds.Tables[tOrderInfo].Rows[0][ResourceStrings.co(929553866)].ToString().Trim();
                }
                if(ds.Tables[tOrderInfo].Rows.Count > 0 && ds.Tables[tOrderInfo].Rows[0][ResourceStrings.co(929553701)].ToString().Trim() != string.Empty)
                {
                    this.tbOptionBankAccountHolderInput.Text=ds.Tables[tOrderInfo].Rows[0][ResourceStrings.co(929553701)].ToString().Trim();
                }

                // The refresh button and its label appear only if InitQPay has already succeeded
                // by the time loading finishes.
                if(is_qpay_ready)
                {
                    this.btnRefreshQR.Visible=true;
                    this.labelControl39.Visible = true;
                }
                this.isLoading=false;
            }
		}
		private void lueBuyerWarehouse_EditValueChanged(object sender, System.EventArgs e)
		{
            // Stays -1 when nothing is selected; the row lookup builds its filter by appending the
            // id as text, so for id 12 the filter ends in "12".
            int warehouse_id = -1;
            if (!PluginInterface.FormPlugin.NULL.Contains(this.lueBuyerWarehouse.EditValue))
            {
                warehouse_id = System.Convert.ToInt32(this.lueBuyerWarehouse.EditValue);
            }
            System.Data.DataRow[] rs_wh = ds.Tables[tBuyerWarehouses].Select(ResourceStrings.co(929553695) + warehouse_id.ToString());
            if (rs_wh.Length != 0)
            {
                // The registration number is overwritten only by a non-null, non-blank stored
                // value, so the user's entry survives an empty column.
                if(!PluginInterface.FormPlugin.NULL.Contains(rs_wh[0][ResourceStrings.co(929553099)]) && rs_wh[0][ResourceStrings.co(929553099)].ToString().Trim()!=string.Empty)
                {
                    this.tbUserRegno.EditValue=rs_wh[0][ResourceStrings.co(929553099)];
                }

				//consignor
				this.GridList_DefaultSuulgals.EditValue=rs_wh[0][ResourceStrings.co(929553667)];
                // Assigned after the consignor lookup above, whose EditValueChanged handler has
                // already reloaded this lookup's data source for the new consignor.
                this.GridList_Warehouse.EditValue=rs_wh[0][ResourceStrings.co(929553786)];
				this.tbSuulgaPhone.EditValue=rs_wh[0][ResourceStrings.co(929553745)];
                // Same rule as the registration number: an empty stored address leaves the current
                // text in place.
                if (!PluginInterface.FormPlugin.NULL.Contains(rs_wh[0][ResourceStrings.co(929553740)]) && rs_wh[0][ResourceStrings.co(929553740)].ToString().Trim() != string.Empty)
                {
                    this.tbSuulgaAddress.EditValue = rs_wh[0][ResourceStrings.co(929553740)];
                }
                
            }
            else
			{
				// With no matching row, both lookups and the phone are cleared, but the
				// registration number and address keep their current values.
				this.GridList_DefaultSuulgals.EditValue=System.DBNull.Value;
                this.GridList_Warehouse.EditValue=System.DBNull.Value;
                this.tbSuulgaPhone.EditValue=System.DBNull.Value;
			}
		}

		private void tbUserFirstname_EditValueChanged(object sender, System.EventArgs e)
		{
			// Same rule the confirm click applies: fewer than 5 trimmed characters, or lower-cased
			// text containing the resource word, turns the box light yellow (255,255,192), the
			// colour the form uses for fields needing attention.
			if(this.tbUserFirstname.Text.Trim().Length < 5
				|| this.tbUserFirstname.Text.Trim().ToLower().Contains(ResourceStrings.co(929553592)))
			{
                this.tbUserFirstname.Properties.Appearance.BackColor=Color.FromArgb(255,255,192);
			}
			else
			{
                this.tbUserFirstname.Properties.Appearance.BackColor=Color.White;
			}
		}
		private void tbUserRegno_EditValueChanged(object sender, System.EventArgs e)
		{
			// Example: "1234567" (7 characters) is highlighted; the confirm click repeats only the
			// length check, not the comparison with the resource value.
			if(this.tbUserRegno.Text.Trim().Length < 8
				|| this.tbUserRegno.Text.Trim()==ResourceStrings.co(929553555))
            {
                this.tbUserRegno.Properties.Appearance.BackColor=Color.FromArgb(255,255,192);
			}
			else
			{
                this.tbUserRegno.Properties.Appearance.BackColor=Color.White;
			}
		}
		private void GridList_DefaultSuulgals_EditValueChanged(object sender, System.EventArgs e)
		{
			// The parameter is added to the shared DBRes just before the Fill below; a cleared
			// consignor still adds it, with DBNull, so the Fill always receives it.
			if(!PluginInterface.FormPlugin.NULL.Contains(this.GridList_DefaultSuulgals.EditValue))
            {
                FormPlugin.DBRes.AddParam(new SqlParameter(ResourceStrings.co(929553540),
                    SqlDbType.NVarChar,50)).Value
                    = this.GridList_DefaultSuulgals.EditValue;
            }
            else
			{
                FormPlugin.DBRes.AddParam(new SqlParameter(ResourceStrings.co(929553540),
                    SqlDbType.NVarChar,50)).Value
                    = System.DBNull.Value;
			}
            PluginInterface.FormPlugin.DBRes.Fill(ds,ResourceStrings.co(929553658),
                tBankAccountsForSelect);
			// Replacing the data source here keeps GridList_Warehouse's list in step with the
			// current consignor.
			this.GridList_Warehouse.Properties.DataSource = ds.Tables[tBankAccountsForSelect];

			if(PluginInterface.FormPlugin.NULL.Contains(this.GridList_DefaultSuulgals.EditValue))
			{
                this.GridList_DefaultSuulgals.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            }
            else
			{
				this.GridList_DefaultSuulgals.Properties.Appearance.BackColor = Color.White;
			}
			
		}
		private void GridList_Warehouse_EditValueChanged(object sender, System.EventArgs e)
		{
			if(PluginInterface.FormPlugin.NULL.Contains(this.GridList_Warehouse.EditValue))
			{
                this.GridList_Warehouse.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            }
            else
			{
                this.GridList_Warehouse.Properties.Appearance.BackColor = Color.White;
			}
		}

		private void tbSuulgaAddress_EditValueChanged(object sender, System.EventArgs e)
		{
			// A null value and whitespace-only text both count as empty.
			if(PluginInterface.FormPlugin.NULL.Contains(this.tbSuulgaAddress.EditValue) || this.tbSuulgaAddress.Text.Trim()==string.Empty)
			{
                this.tbSuulgaAddress.Properties.Appearance.BackColor=Color.FromArgb(255,255,192);
			}
			else
			{
                this.tbSuulgaAddress.Properties.Appearance.BackColor=Color.White;
			}
		}

        private void btnPreOrder_Pay_Confirm_Click(object sender, System.EventArgs e)
        {
            // Checked alone and first because the comparison further down builds a row filter from
            // this value.
            if (PluginInterface.FormPlugin.NULL.Contains(this.lueBuyerWarehouse.EditValue))
            {
                PluginInterface.FormPlugin.SetOrShowErrMsg(ResourceStrings.co(929553417));
                return;
            }
            // Every remaining problem is appended to one string so the user sees all missing
            // fields in a single message.
            string notValid = string.Empty;
            if(this.tbUserFirstname.Text.Trim().Length < 5
				|| this.tbUserFirstname.Text.Trim().ToLower().Contains(ResourceStrings.co(929553592)))
			{
                notValid+=ResourceStrings.co(929551254);
			}
			if(this.tbUserRegno.Text.Trim().Length < 8)
			{
                notValid+=ResourceStrings.co(929551307);
			}
            if (PluginInterface.FormPlugin.NULL.Contains(this.GridList_DefaultSuulgals.EditValue))
            {
                notValid+=ResourceStrings.co(929551168);
            }
            if (PluginInterface.FormPlugin.NULL.Contains(this.GridList_Warehouse.EditValue))
            {
                notValid+=ResourceStrings.co(929550983);
            }
			if(this.tbSuulgaAddress.Text.Trim() == string.Empty)
			{
                notValid+=ResourceStrings.co(929551066);
			}
            // When a merchant URL is known, paying through QPay is mandatory.
            if(merchant_urls_orion != string.Empty && !this.cbPayWithQPay.Checked)
            {
                notValid += ResourceStrings.co(929550967);
            }
            // The custom option needs account, bank name and holder; the message box is optional.
            if(this.ckbUseCustomConfirmOption.Checked)
            {
                if(this.tbOptionBankAccountInput.Text.Trim()==string.Empty)
                {
                    notValid += ResourceStrings.co(929550654);
                }
                if (this.tbOptionBankNameInput.Text.Trim() == string.Empty)
                {
                    notValid += ResourceStrings.co(929550677);
                }
                if (this.tbOptionBankAccountHolderInput.Text.Trim() == string.Empty)
                {
                    notValid += ResourceStrings.co(929550578);
                }
            }
			if(notValid!=string.Empty)
			{
				PluginInterface.FormPlugin.SetOrShowErrMsg(notValid);
				return;
			}

			////
			////Үндсэн агуулахтай харьцуулж таарч байгаа эсэхийг шалгана
			///

            bool is_buyer_changed = false;

            // Compares the editors with the stored warehouse row and order_firstname; any
            // difference sets is_buyer_changed, which decides only whether the update command
            // runs, not whether the order is confirmed.
            System.Data.DataRow[] rs_wh = ds.Tables[tBuyerWarehouses]
                .Select(ResourceStrings.co(929553695)+ (this.lueBuyerWarehouse.EditValue).ToString());
            if (rs_wh.Length != 0)
            {
                if((this.tbUserFirstname.EditValue).ToString().Trim() != order_firstname.Trim())
                {
                    is_buyer_changed = true;
                }
                if ((this.tbUserRegno.EditValue).ToString().Trim() != rs_wh[0][ResourceStrings.co(929553099)].ToString().Trim())
                {
                    is_buyer_changed = true;
                }
                if ((this.GridList_DefaultSuulgals.EditValue).ToString() != rs_wh[0][ResourceStrings.co(929553667)].ToString())
                {
                    is_buyer_changed = true;
                }

                if ((this.GridList_Warehouse.EditValue).ToString() != rs_wh[0][ResourceStrings.co(929553786)].ToString())
                {
                    is_buyer_changed = true;
                }

                if ((this.tbSuulgaPhone.EditValue).ToString().Trim() != rs_wh[0][ResourceStrings.co(929553745)].ToString().Trim())
                {
                    is_buyer_changed = true;
                }

                if ((this.tbSuulgaAddress.EditValue).ToString().Trim()
                    != rs_wh[0][ResourceStrings.co(929553740)].ToString().Trim())
                {
                    is_buyer_changed = true;
                }
            }
            else
            {
                // A selected warehouse missing from the loaded table aborts before anything is
                // written.
                PluginInterface.FormPlugin.SetOrShowErrMsg(ResourceStrings.co(929550369));
                return;
            }

            // Option boxes are compared only when an order-info row was loaded; without one they
            // cannot mark the buyer as changed.
            if (ds.Tables[tOrderInfo].Rows.Count > 0)
            {
                System.Data.DataRow row_2 = ds.Tables[tOrderInfo].Rows[0];

                if ((this.tbOptionBankAccountInput.EditValue).ToString().Trim() != row_2[ResourceStrings.co(929553902)].ToString().Trim())
                {
                    is_buyer_changed = true;
                }

                if ((this.tbOptionBankNameInput.EditValue).ToString().Trim() != row_2[ResourceStrings.co(929553884)].ToString().Trim())
                {
                    is_buyer_changed = true;
                }

                if ((this.tbOptionMessageInput.EditValue).ToString().Trim() != row_2[ResourceStrings.co(929553866)].ToString().Trim())
                {
                    is_buyer_changed = true;
                }

                if ((this.tbOptionBankAccountHolderInput.EditValue).ToString().Trim() != row_2[ResourceStrings.co(929553701)].ToString().Trim())
                {
                    is_buyer_changed = true;
                }
            }

            if (is_buyer_changed)
            {
                // Writes the buyer, consignor and option values through base.Conn; text values
                // pass through ConvertAsciiToUnicode and are sized 50, 200 or 500 to match the
                // declared parameters.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(ResourceStrings.co(929552278),
                    base.Conn);
                cmd.Parameters.Add(ResourceStrings.co(929552080), System.Data.SqlDbType.Int).Value = this.lueBuyerWarehouse.EditValue;
                cmd.Parameters.Add(ResourceStrings.co(929552076), System.Data.SqlDbType.NVarChar, 50).Value = base.ConvertAsciiToUnicode((this.tbUserFirstname.EditValue).ToString().Trim());
                cmd.Parameters.Add(ResourceStrings.co(929551920), System.Data.SqlDbType.NVarChar, 50).Value = base.ConvertAsciiToUnicode((this.tbUserRegno.EditValue).ToString().Trim());
                cmd.Parameters.Add(ResourceStrings.co(929553540), System.Data.SqlDbType.NVarChar, 50).Value = this.GridList_DefaultSuulgals.EditValue;
                cmd.Parameters.Add(ResourceStrings.co(929551907), System.Data.SqlDbType.NVarChar, 50).Value = this.GridList_Warehouse.EditValue;
                cmd.Parameters.Add(ResourceStrings.co(929551897), System.Data.SqlDbType.NVarChar, 50).Value = base.ConvertAsciiToUnicode((this.tbSuulgaPhone.EditValue).ToString().Trim());
                cmd.Parameters.Add(ResourceStrings.co(929551987), System.Data.SqlDbType.NVarChar, 500).Value = base.ConvertAsciiToUnicode((this.tbSuulgaAddress.EditValue).ToString().Trim());
                cmd.Parameters.Add(ResourceStrings.co(929551982), System.Data.SqlDbType.NVarChar, 50).Value = base.ConvertAsciiToUnicode((this.tbOptionBankAccountInput.Text.Trim()));                
                cmd.Parameters.Add(ResourceStrings.co(929551963), System.Data.SqlDbType.NVarChar, 200).Value = base.ConvertAsciiToUnicode((this.tbOptionBankNameInput.Text.Trim()));
                cmd.Parameters.Add(ResourceStrings.co(929551944), System.Data.SqlDbType.NVarChar, 50).Value = base.ConvertAsciiToUnicode((this.tbOptionMessageInput.Text.Trim()));                
                cmd.Parameters.Add(ResourceStrings.co(929551778), System.Data.SqlDbType.NVarChar, 50).Value = base.ConvertAsciiToUnicode((this.tbOptionBankAccountHolderInput.Text.Trim()));
                // On failure the command is cleared and disposed, the error is shown with a
                // resource prefix, and the confirmation is not sent.
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (System.Exception ex)
                {
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    PluginInterface.FormPlugin.SetOrShowErrMsg(ResourceStrings.co(929551771)+ ex.Message);
                    return;
                }
                cmd.Parameters.Clear();
                cmd.Dispose();

            }
			// SendOrderConfirmation runs inside the loading form; current_state_code is read only
			// after ShowLoading returns.
			PluginInterface.FormPlugin.ShowLoading(
				SendOrderConfirmation, ResourceStrings.co(929551616));

            // Any state code other than this one resource code closes the form with OK; that code
            // shows an error and closes with Cancel, which FormClosed handles as a non-OK close.
            if(this.current_state_code!=ResourceStrings.co(929546738))
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            else
            {
                PluginInterface.FormPlugin.SetOrShowErrMsg(ResourceStrings.co(929551687));
                this.DialogResult = DialogResult.Cancel;
                return;
            }
		}
		private void tbCaption_Suulgachiin_Mesej_TextChanged(object sender, System.EventArgs e)
		{
            // Measures the text height the memo needs at its current inner width, converts it to
            // outer bounds including the border, and posts the resize with BeginInvoke so it runs
            // after this TextChanged event has finished; the GraphicsCache is disposed once
            // measuring is done.
            MemoBoundsState boundsState = new MemoBoundsState();
            boundsState.Owner = this;
            DevExpress.XtraEditors.ViewInfo.MemoEditViewInfo info
				= this.tbCaption_Suulgachiin_Mesej.GetViewInfo() as DevExpress.XtraEditors.ViewInfo.MemoEditViewInfo;
			DevExpress.Utils.Drawing.GraphicsCache cache = new DevExpress.Utils.Drawing.GraphicsCache(this.tbCaption_Suulgachiin_Mesej.CreateGraphics());
			int height=((DevExpress.XtraEditors.ViewInfo.IHeightAdaptable)info).CalcHeight(cache,info.MaskBoxRect.Width);
			DevExpress.Utils.Drawing.ObjectInfoArgs args;
			args = new DevExpress.Utils.Drawing.ObjectInfoArgs();
			args.Bounds = new Rectangle(0, 0, info.ClientRect.Width, height);
            boundsState.Bounds = info.BorderPainter.CalcBoundsByClientRectangle(args);
			cache.Dispose();
            base.BeginInvoke(new System.Windows.Forms.MethodInvoker(boundsState.OnBeginInvokeInOnResizeEvent));
		}
		private void cbPayWithQPay_CheckedChanged(object sender, System.EventArgs e)
		{
            // Unchecking stops only an initialized, unpaid request; a paid one is left alone. The
            // refresh button reappears so a new QR can be started.
            if (is_qpay_ready && !this.cbPayWithQPay.Checked &&
                uQPay1.Current_Status == UQPay.QPay_Status.qp_request_initailized
                && !uQPay1.is_paid)
            {
                uQPay1.Stop(ResourceStrings.co(929551612));
                this.uQPay1.Visible = false;
                this.btnRefreshQR.Visible = true;
            }
		}
		private void lblQPayBank_Click(object sender, System.EventArgs e)
		{
            if (this.merchant_urls_orion == string.Empty)
			{
				return ;
			}
            // The URL is passed directly to Process.Start.
            System.Diagnostics.Process.Start(this.merchant_urls_orion);
		}
		private void btnClose_Click(object sender, System.EventArgs e)
		{
            // The designer also sets btnClose.DialogResult to Cancel and makes it the form's
            // CancelButton.
            this.DialogResult=DialogResult.Cancel;
		}
		
		private void InitQPay()
		{
			// Loads the QPay branch table through the web API; a failure shows its message only if
			// non-empty, and an empty table returns silently. Every early return leaves
			// is_qpay_ready false.
			PluginInterface.FormPlugin.Common_Output output = base.webapi_dbres_fill(ds, ResourceStrings.co(929551586), 
                this.online_web_url, tQPayBranch, ResourceStrings.co(929557417));
            if(!output.is_succeeded)
            {
                if(output.msg!=string.Empty)
                {
                    PluginInterface.FormPlugin.SetOrShowErrMsg(output.msg);
                }
                return;
            }
            if (ds.Tables[tQPayBranch].Rows.Count == 0)
            {
                return;
            }
            // The merchant-accounts query is built by concatenating the first branch row's code
            // into the query text.
            output = base.webapi_dbres_fill(ds, ResourceStrings.co(929557456) 
                +ds.Tables[tQPayBranch].Rows[0][ResourceStrings.co(929557222)].ToString()+ResourceStrings.co(929557204),
                this.online_web_url,tQPayBranch_Merchants,ResourceStrings.co(929557212));
            if (!output.is_succeeded)
            {
                if (output.msg != string.Empty)
                {
                    PluginInterface.FormPlugin.SetOrShowErrMsg(output.msg);
                }
                return;
            }
            if (ds.Tables[tQPayBranch_Merchants].Rows.Count == 0)
            {
                return;
            }
            // If the online connection cannot be opened, a message appears only when there is no
            // internet connection, and the form is closed with Cancel either way.
            conn_online = PluginInterface.FormPlugin.ConnectToOnlineDB(this.online_web_url,
                this.online_web_password, false);
			if(conn_online==null 
				|| conn_online.State!=System.Data.ConnectionState.Open)//шууд алдаа гаргана
			{
				//check internet connection
                if (!PluginInterface.FormPlugin.CheckForInternetConnection())
                {
                    PluginInterface.FormPlugin.SetOrShowErrMsg(ResourceStrings.co(929557109));
                }
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				return;
			}

            // A fresh guid and date are made for each successful initialization, so every session
            // is cancelled separately.
            is_qpay_ready = true;
            qpay_guid = System.Guid.NewGuid().ToString();
            qpay_systemdate = DateTime.Now;

			//assign uQPay properties
            QPayStaffs.local_merchant_id = System.Convert.ToInt32(
                ds.Tables[tQPayBranch].Rows[0][ResourceStrings.co(929549564)]);
            // These QPayStaffs values are assigned through the type name, not through uQPay1,
            // together with the merchant id above; the connection handed over is the one
            // FormClosed later closes.
            QPayStaffs.branch_code = ds.Tables[tQPayBranch].Rows[0][ResourceStrings.co(929557222)].ToString();
            QPayStaffs.mcc_code = ds.Tables[tQPayBranch].Rows[0][ResourceStrings.co(929556852)].ToString();
            QPayStaffs.is_for_online_zahialga = true;
            QPayStaffs.connInner = conn_online;
            // Each successful call adds one more subscription to onFinished.
            uQPay1.onFinished += new UQPay.OnFinished(uQPay1_Finished);
		}
		private void uQPay1_Finished(bool is_paid_or_confirmed, string msg, DialogResult returned)
		{
			// On payment the control's message is shown, or a default one when empty; if it
			// returned OK the confirm click runs directly with null arguments, so a finished
			// payment goes straight into validation and confirmation, where is_paid adds the
			// invoice fields.
			if(is_paid_or_confirmed)
			{
				if(msg == string.Empty)
				{
					MessageBox.Show(this, ResourceStrings.co(929556837));
				}
				else
				{
					MessageBox.Show(this, msg);
				}
				if (returned == DialogResult.OK)
				{
					this.btnPreOrder_Pay_Confirm_Click(null, null);
					return ;
				}
			}
			else if(msg!=string.Empty)
			{
                MessageBox.Show(this, msg);
			}
		}
		private void btnRefreshQR_Click(object sender, System.EventArgs e)
		{
            // The whole handler does nothing unless InitQPay succeeded.
            if (is_qpay_ready)
            {
                if (!this.cbPayWithQPay.Checked)
                {
                    MessageBox.Show(this, ResourceStrings.co(929556656));
                    return;
                }

                // The amount editor is focused and selected, and the UI thread pauses 100 ms
                // before Value is read; a zero or negative amount stops here.
                this.tbTuluhDun.Select();
                this.tbTuluhDun.SelectAll();
                System.Threading.Thread.Sleep(100);
                if (tbTuluhDun.Value <= 0)
                {
                    PluginInterface.FormPlugin.SetOrShowErrMsg(ResourceStrings.co(929556693));
                    return;
                }
                //users connection status is NotConnected
                if (PluginInterface.FormPlugin.orion_token == System.String.Empty || PluginInterface.FormPlugin.DefaultSettings.suulgats_id == -1)
                {
                    if (!PluginInterface.FormPlugin.CheckForInternetConnection())
                    {
                        MessageBox.Show(this, ResourceStrings.co(929556510));
                        return;
                    }
                    else
                    {
                        MessageBox.Show(this, ResourceStrings.co(929558521));
                        return;
                    }
                }
                this.uQPay1.Visible = true;
                this.btnRefreshQR.Visible = false;
                this.tbInputMessage.Visible = false;
                
                // Clearing first keeps repeated refreshes from adding duplicate table names; Copy
                // is needed because a DataTable can belong to only one DataSet, and the copies are
                // renamed to the table names uQPay1 exposes.
                this.uQPay1.ds.Tables.Clear();
                this.uQPay1.ds.Tables.Add(ds.Tables[tQPayBranch].Copy());
                this.uQPay1.ds.Tables[0].TableName = uQPay1.tMerchant;
                this.uQPay1.ds.Tables.Add(ds.Tables[tQPayBranch_Merchants].Copy());
                this.uQPay1.ds.Tables[1].TableName = uQPay1.tMerchantAccounts;
                
                // Session values are set before Start; the amount is tbTuluhDun's value at this
                // moment, not at payment time.
                this.uQPay1.Conn = this.Conn;
                this.uQPay1.warehouse_id = PluginInterface.FormPlugin.DefaultSettings.active_warehouse_id;
                this.uQPay1.order_id_on_orion = this.order_id;
                this.uQPay1.UserID = PluginInterface.FormPlugin.UserID;
                this.uQPay1.systemdate = qpay_systemdate;
                this.uQPay1.guid = qpay_guid;
                this.uQPay1.qpay_amount = tbTuluhDun.Value;
                this.uQPay1.Start();
                
            }
		}
		private void lblCoupTagName_Click(object sender, EventArgs e)
		{
            MessageBox.Show(this, ResourceStrings.co(929558246));
        }
		private void ckbUseCustomConfirmOption_CheckedChanged(object sender, EventArgs e)
        {
            // The two boxes are kept opposite. Checking the custom option sets
            // ckbOptionForCustomer to false, whose handler sets the custom box to true again; it
            // is already true, so no further change occurs.
            this.ckbOptionForCustomer.Checked = !this.ckbUseCustomConfirmOption.Checked;
            this.tShowHideOptions.Start();
        }
        private void ckbOptionForCustomer_CheckedChanged(object sender, EventArgs e)
        {
            // Only the other box's handler starts the animation, so toggling this box reaches the
            // timer through that handler.
            this.ckbUseCustomConfirmOption.Checked = !this.ckbOptionForCustomer.Checked;
        }
        private void tShowHideOptions_Tick(object sender, EventArgs e)
        {
            animation_tick++;
            //Showing
            int numberOfAddition = 30;
            // Showing grows panelFrameHeight_HideFrame toward the frame's Top plus 173. With Top
            // 29 the target is 202: heights 57, 87, 117, 147 and 177 follow, then the sixth tick
            // sets 202 and stops.
            if (this.ckbUseCustomConfirmOption.Checked)
            {
                int new_y = this.panelCustomOption_Frame.Top + offset_show_height + 3;
                // The hidden-state panel is hidden on the first showing tick; the option frame
                // becomes visible only once the slide ends.
                if (this.panelCustomOption_HideFrame.Visible)//on start only
                {
                    this.panelCustomOption_HideFrame.Visible = false;
                }
                if (this.panelFrameHeight_HideFrame.Height + numberOfAddition < new_y)
                {
                    this.panelFrameHeight_HideFrame.Height += numberOfAddition;
                }
                else
                {
                    this.panelFrameHeight_HideFrame.Height = new_y;
                    this.tShowHideOptions.Stop();
                    animation_tick = 0;
                    this.panelCustomOption_Frame.Visible = true;
                    this.panelCustomOption_Frame.Height = offset_show_height;
                }
            }
            //Hiding
            else
            {
                // Hiding removes the option frame on the first tick, then shrinks by 30 down to
                // offset_p_height: from 202 through 172, 142, 112, 82 and 52, then 27, where the
                // hidden-state panel reappears.
                if (this.panelCustomOption_Frame.Visible)//on start only
                {
                    this.panelCustomOption_Frame.Visible = false;
                }
                if (this.panelFrameHeight_HideFrame.Height - numberOfAddition > offset_p_height)
                {
                    this.panelFrameHeight_HideFrame.Height -= numberOfAddition;
                }
                else
                {
                    this.panelFrameHeight_HideFrame.Height = offset_p_height;
                    this.tShowHideOptions.Stop();
                    animation_tick = 0;
                    this.panelCustomOption_HideFrame.Visible = true;
                }
            }
        }
        #region changing color of textedits
        /// <summary>
        /// Empty trimmed text turns the box light yellow and any text turns it white; the next
        /// three handlers follow the same rule for their own boxes.
        /// </summary>
        private void tbOptionBankAccountInput_EditValueChanged(object sender, EventArgs e)
        {
            TextEdit tb = (TextEdit)sender;
            if (tb.Text.Trim() != string.Empty)
            {
                tb.BackColor = Color.White;
            }
            else
            {
                tb.BackColor = Color.FromArgb(255, 255, 192);
            }
        }
        private void tbOptionBankNameInput_EditValueChanged(object sender, EventArgs e)
        {
            TextEdit tb = (TextEdit)sender;
            if (tb.Text.Trim() != string.Empty)
            {
                tb.BackColor = Color.White;
            }
            else
            {
                tb.BackColor = Color.FromArgb(255, 255, 192);
            }
        }
        private void tbOptionMessageInput_EditValueChanged(object sender, EventArgs e)
        {
            TextEdit tb = (TextEdit)sender;
            if (tb.Text.Trim() != string.Empty)
            {
                tb.BackColor = Color.White;
            }
            else
            {
                tb.BackColor = Color.FromArgb(255, 255, 192);
            }
        }
        private void tbOptionBankAccountHolderInput_EditValueChanged(object sender, EventArgs e)
        {
            TextEdit tb = (TextEdit)sender;
            if (tb.Text.Trim() != string.Empty)
            {
                tb.BackColor = Color.White;
            }
            else
            {
                tb.BackColor = Color.FromArgb(255, 255, 192);
            }
        }
        private void tbLendAmount_EditValueChanged(object sender, EventArgs e)
        {
            CalcEdit tb = (CalcEdit)sender;
            // Aquamarine when the lend amount equals the order total, light yellow otherwise;
            // SendOrderConfirmation sends the same comparison as a flag.
            if (tb.Value == tbTuluhDun.Value)
            {
                tb.BackColor = Color.Aquamarine;
            }
            else
            {
                tb.BackColor = Color.FromArgb(255, 255, 192);
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
		{
            // components holds designer-created components that have no parent control of their
            // own.
            if (disposing && (components != null))
			{
                components.Dispose();
			}
            base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FConfirmOrder));
            this.btnPreOrder_Pay_Confirm = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.tbTuluhDun = new DevExpress.XtraEditors.CalcEdit();
            this.tbUserFirstname = new DevExpress.XtraEditors.TextEdit();
            this.tbUserLastname = new DevExpress.XtraEditors.TextEdit();
            this.tbUserRegno = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.GridList_DefaultSuulgals = new DevExpress.XtraEditors.LookUpEdit();
            this.GridList_Warehouse = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.tbSuulgaPhone = new DevExpress.XtraEditors.TextEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.tbSuulgaAddress = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.tbCompanyEmail = new DevExpress.XtraEditors.TextEdit();
            this.tbCompanyWebsite = new DevExpress.XtraEditors.TextEdit();
            this.tbCompanyPhone = new DevExpress.XtraEditors.TextEdit();
            this.labelControl48 = new DevExpress.XtraEditors.LabelControl();
            this.tbComAds = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl49 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl50 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl51 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl52 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl53 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl54 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl55 = new DevExpress.XtraEditors.LabelControl();
            this.tbCaption_Suulgachiin_Mesej = new DevExpress.XtraEditors.MemoEdit();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelOptionsFrame = new System.Windows.Forms.Panel();
            this.panelSepBeforeCaption = new System.Windows.Forms.Panel();
            this.panelCustomOption_HideFrame = new System.Windows.Forms.Panel();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.tbInputMessage = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl39 = new DevExpress.XtraEditors.LabelControl();
            this.btnRefreshQR = new DevExpress.XtraEditors.SimpleButton();
            this.uQPay1 = new FQPay_staffs.UQPay();
            this.ckbOptionForCustomer = new DevExpress.XtraEditors.CheckEdit();
            this.panelFrameHeight_HideFrame = new System.Windows.Forms.Panel();
            this.panelCustomOption_Frame = new System.Windows.Forms.Panel();
            this.tbLendAmount = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tbOptionBankAccountHolderInput = new DevExpress.XtraEditors.TextEdit();
            this.lblCoupTagName = new DevExpress.XtraEditors.LabelControl();
            this.tbOptionMessageInput = new DevExpress.XtraEditors.TextEdit();
            this.tbOptionMessageHolderTagInput = new DevExpress.XtraEditors.LookUpEdit();
            this.tbOptionBankNameInput = new DevExpress.XtraEditors.TextEdit();
            this.labelControl40 = new DevExpress.XtraEditors.LabelControl();
            this.tbOptionBankAccountInput = new DevExpress.XtraEditors.TextEdit();
            this.ckbUseCustomConfirmOption = new DevExpress.XtraEditors.CheckEdit();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.cbPayWithQPay = new DevExpress.XtraEditors.CheckEdit();
            this.tbCode = new DevExpress.XtraEditors.TextEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.timer1 = new System.Windows.Forms.Timer();
            this.lueBuyerWarehouse = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl38 = new DevExpress.XtraEditors.LabelControl();
            this.panelFrame = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tShowHideOptions = new System.Windows.Forms.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.tbTuluhDun.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUserFirstname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUserLastname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUserRegno.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridList_DefaultSuulgals.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridList_Warehouse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSuulgaPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSuulgaAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompanyEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompanyWebsite.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompanyPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbComAds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCaption_Suulgachiin_Mesej.Properties)).BeginInit();
            this.panel3.SuspendLayout();
            this.panelOptionsFrame.SuspendLayout();
            this.panelSepBeforeCaption.SuspendLayout();
            this.panelCustomOption_HideFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbInputMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckbOptionForCustomer.Properties)).BeginInit();
            this.panelFrameHeight_HideFrame.SuspendLayout();
            this.panelCustomOption_Frame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbLendAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOptionBankAccountHolderInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOptionMessageInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOptionMessageHolderTagInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOptionBankNameInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOptionBankAccountInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckbUseCustomConfirmOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPayWithQPay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueBuyerWarehouse.Properties)).BeginInit();
            this.panelFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPreOrder_Pay_Confirm
            // 
            this.btnPreOrder_Pay_Confirm.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnPreOrder_Pay_Confirm.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnPreOrder_Pay_Confirm.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnPreOrder_Pay_Confirm.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 12F, System.Drawing.FontStyle.Bold);
            this.btnPreOrder_Pay_Confirm.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnPreOrder_Pay_Confirm.Appearance.Options.UseBackColor = true;
            this.btnPreOrder_Pay_Confirm.Appearance.Options.UseBorderColor = true;
            this.btnPreOrder_Pay_Confirm.Appearance.Options.UseFont = true;
            this.btnPreOrder_Pay_Confirm.Appearance.Options.UseForeColor = true;
            this.btnPreOrder_Pay_Confirm.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnPreOrder_Pay_Confirm.Location = new System.Drawing.Point(26, 536);
            this.btnPreOrder_Pay_Confirm.Name = ResourceStrings.co(929546391);
            this.btnPreOrder_Pay_Confirm.Size = new System.Drawing.Size(326, 30);
            this.btnPreOrder_Pay_Confirm.TabIndex = 16;
            this.btnPreOrder_Pay_Confirm.Text = ResourceStrings.co(929555241);
            this.btnPreOrder_Pay_Confirm.Click += new System.EventHandler(this.btnPreOrder_Pay_Confirm_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelControl3.Location = new System.Drawing.Point(331, 17);
            this.labelControl3.Name = ResourceStrings.co(929546493);
            this.labelControl3.Size = new System.Drawing.Size(12, 16);
            this.labelControl3.TabIndex = 7;
            this.labelControl3.Text = ResourceStrings.co(929549427);
            // 
            // tbTuluhDun
            // 
            this.tbTuluhDun.Location = new System.Drawing.Point(214, 9);
            this.tbTuluhDun.Name = ResourceStrings.co(929546473);
            this.tbTuluhDun.Properties.Appearance.BackColor = System.Drawing.Color.Aquamarine;
            this.tbTuluhDun.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 15F);
            this.tbTuluhDun.Properties.Appearance.ForeColor = System.Drawing.Color.Maroon;
            this.tbTuluhDun.Properties.Appearance.Options.UseBackColor = true;
            this.tbTuluhDun.Properties.Appearance.Options.UseFont = true;
            this.tbTuluhDun.Properties.Appearance.Options.UseForeColor = true;
            this.tbTuluhDun.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.Aquamarine;
            this.tbTuluhDun.Properties.AppearanceReadOnly.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 15F);
            this.tbTuluhDun.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tbTuluhDun.Properties.AppearanceReadOnly.Options.UseFont = true;
            this.tbTuluhDun.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tbTuluhDun.Properties.DisplayFormat.FormatString = ResourceStrings.co(929546456);
            this.tbTuluhDun.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.tbTuluhDun.Properties.NullText = ResourceStrings.co(929546442);
            this.tbTuluhDun.Properties.NullValuePrompt = ResourceStrings.co(929546442);
            this.tbTuluhDun.Properties.ReadOnly = true;
            this.tbTuluhDun.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.tbTuluhDun.Size = new System.Drawing.Size(116, 28);
            this.tbTuluhDun.TabIndex = 6;
            // 
            // tbUserFirstname
            // 
            this.tbUserFirstname.Location = new System.Drawing.Point(65, 171);
            this.tbUserFirstname.Name = ResourceStrings.co(929555323);
            this.tbUserFirstname.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbUserFirstname.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.tbUserFirstname.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbUserFirstname.Properties.Appearance.Options.UseBorderColor = true;
            this.tbUserFirstname.Properties.Appearance.Options.UseFont = true;
            this.tbUserFirstname.Properties.Appearance.Options.UseForeColor = true;
            this.tbUserFirstname.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tbUserFirstname.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tbUserFirstname.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tbUserFirstname.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbUserFirstname.Properties.NullText = ResourceStrings.co(929555305);
            this.tbUserFirstname.Size = new System.Drawing.Size(168, 22);
            this.tbUserFirstname.TabIndex = 8;
            this.tbUserFirstname.EditValueChanged += new System.EventHandler(this.tbUserFirstname_EditValueChanged);
            // 
            // tbUserLastname
            // 
            this.tbUserLastname.Location = new System.Drawing.Point(295, 171);
            this.tbUserLastname.Name = ResourceStrings.co(929555120);
            this.tbUserLastname.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbUserLastname.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.tbUserLastname.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbUserLastname.Properties.Appearance.Options.UseBorderColor = true;
            this.tbUserLastname.Properties.Appearance.Options.UseFont = true;
            this.tbUserLastname.Properties.Appearance.Options.UseForeColor = true;
            this.tbUserLastname.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tbUserLastname.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tbUserLastname.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tbUserLastname.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbUserLastname.Properties.NullText = ResourceStrings.co(929555117);
            this.tbUserLastname.Properties.ReadOnly = true;
            this.tbUserLastname.Size = new System.Drawing.Size(95, 22);
            this.tbUserLastname.TabIndex = 9;
            // 
            // tbUserRegno
            // 
            this.tbUserRegno.EditValue = "";
            this.tbUserRegno.Location = new System.Drawing.Point(65, 221);
            this.tbUserRegno.Name = ResourceStrings.co(929555096);
            this.tbUserRegno.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tbUserRegno.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbUserRegno.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.tbUserRegno.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbUserRegno.Properties.Appearance.Options.UseBackColor = true;
            this.tbUserRegno.Properties.Appearance.Options.UseBorderColor = true;
            this.tbUserRegno.Properties.Appearance.Options.UseFont = true;
            this.tbUserRegno.Properties.Appearance.Options.UseForeColor = true;
            this.tbUserRegno.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tbUserRegno.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbUserRegno.Properties.NullText = ResourceStrings.co(929555189);
            this.tbUserRegno.Size = new System.Drawing.Size(325, 22);
            this.tbUserRegno.TabIndex = 10;
            this.tbUserRegno.EditValueChanged += new System.EventHandler(this.tbUserRegno_EditValueChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.labelControl8.Location = new System.Drawing.Point(16, 267);
            this.labelControl8.Name = ResourceStrings.co(929548204);
            this.labelControl8.Size = new System.Drawing.Size(143, 16);
            this.labelControl8.TabIndex = 11;
            this.labelControl8.Text = ResourceStrings.co(929555156);
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.labelControl9.Location = new System.Drawing.Point(16, 289);
            this.labelControl9.Name = ResourceStrings.co(929546348);
            this.labelControl9.Size = new System.Drawing.Size(86, 16);
            this.labelControl9.TabIndex = 13;
            this.labelControl9.Text = ResourceStrings.co(929554991);
            // 
            // GridList_DefaultSuulgals
            // 
            this.GridList_DefaultSuulgals.Location = new System.Drawing.Point(16, 311);
            this.GridList_DefaultSuulgals.Name = ResourceStrings.co(929554956);
            this.GridList_DefaultSuulgals.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.GridList_DefaultSuulgals.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.GridList_DefaultSuulgals.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.GridList_DefaultSuulgals.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.GridList_DefaultSuulgals.Properties.Appearance.Options.UseBackColor = true;
            this.GridList_DefaultSuulgals.Properties.Appearance.Options.UseBorderColor = true;
            this.GridList_DefaultSuulgals.Properties.Appearance.Options.UseFont = true;
            this.GridList_DefaultSuulgals.Properties.Appearance.Options.UseForeColor = true;
            this.GridList_DefaultSuulgals.Properties.AppearanceReadOnly.BorderColor = System.Drawing.Color.SkyBlue;
            this.GridList_DefaultSuulgals.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.GridList_DefaultSuulgals.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            this.GridList_DefaultSuulgals.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.GridList_DefaultSuulgals.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.GridList_DefaultSuulgals.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GridList_DefaultSuulgals.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.co(929547327), ResourceStrings.co(929555041))});
            this.GridList_DefaultSuulgals.Properties.DisplayMember = ResourceStrings.co(929547327);
            this.GridList_DefaultSuulgals.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.GridList_DefaultSuulgals.Properties.NullText = "";
            this.GridList_DefaultSuulgals.Properties.ValueMember = ResourceStrings.co(929548816);
            this.GridList_DefaultSuulgals.Size = new System.Drawing.Size(135, 22);
            this.GridList_DefaultSuulgals.TabIndex = 14;
            this.GridList_DefaultSuulgals.EditValueChanged += new System.EventHandler(this.GridList_DefaultSuulgals_EditValueChanged);
            // 
            // GridList_Warehouse
            // 
            this.GridList_Warehouse.Location = new System.Drawing.Point(157, 311);
            this.GridList_Warehouse.Name = ResourceStrings.co(929555012);
            this.GridList_Warehouse.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.GridList_Warehouse.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.GridList_Warehouse.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.GridList_Warehouse.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.GridList_Warehouse.Properties.Appearance.Options.UseBackColor = true;
            this.GridList_Warehouse.Properties.Appearance.Options.UseBorderColor = true;
            this.GridList_Warehouse.Properties.Appearance.Options.UseFont = true;
            this.GridList_Warehouse.Properties.Appearance.Options.UseForeColor = true;
            this.GridList_Warehouse.Properties.AppearanceReadOnly.BorderColor = System.Drawing.Color.SkyBlue;
            this.GridList_Warehouse.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.GridList_Warehouse.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            this.GridList_Warehouse.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.GridList_Warehouse.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.GridList_Warehouse.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GridList_Warehouse.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.co(929547327), ResourceStrings.co(929555041))});
            this.GridList_Warehouse.Properties.DisplayMember = ResourceStrings.co(929547327);
            this.GridList_Warehouse.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.GridList_Warehouse.Properties.NullText = "";
            this.GridList_Warehouse.Properties.ValueMember = ResourceStrings.co(929548816);
            this.GridList_Warehouse.Size = new System.Drawing.Size(132, 22);
            this.GridList_Warehouse.TabIndex = 16;
            this.GridList_Warehouse.EditValueChanged += new System.EventHandler(this.GridList_Warehouse_EditValueChanged);
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl13.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.labelControl13.Location = new System.Drawing.Point(157, 289);
            this.labelControl13.Name = ResourceStrings.co(929554873);
            this.labelControl13.Size = new System.Drawing.Size(91, 16);
            this.labelControl13.TabIndex = 15;
            this.labelControl13.Text = ResourceStrings.co(929554837);
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl14.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.labelControl14.Location = new System.Drawing.Point(295, 289);
            this.labelControl14.Name = ResourceStrings.co(929554928);
            this.labelControl14.Size = new System.Drawing.Size(41, 16);
            this.labelControl14.TabIndex = 17;
            this.labelControl14.Text = ResourceStrings.co(929554924);
            // 
            // tbSuulgaPhone
            // 
            this.tbSuulgaPhone.EditValue = "";
            this.tbSuulgaPhone.Location = new System.Drawing.Point(295, 311);
            this.tbSuulgaPhone.Name = ResourceStrings.co(929554905);
            this.tbSuulgaPhone.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbSuulgaPhone.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.tbSuulgaPhone.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbSuulgaPhone.Properties.Appearance.Options.UseBorderColor = true;
            this.tbSuulgaPhone.Properties.Appearance.Options.UseFont = true;
            this.tbSuulgaPhone.Properties.Appearance.Options.UseForeColor = true;
            this.tbSuulgaPhone.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tbSuulgaPhone.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbSuulgaPhone.Size = new System.Drawing.Size(95, 22);
            this.tbSuulgaPhone.TabIndex = 18;
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl18.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.labelControl18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl18.Location = new System.Drawing.Point(16, 339);
            this.labelControl18.Name = ResourceStrings.co(929554741);
            this.labelControl18.Size = new System.Drawing.Size(374, 32);
            this.labelControl18.TabIndex = 19;
            this.labelControl18.Text = ResourceStrings.co(929554721);
            // 
            // tbSuulgaAddress
            // 
            this.tbSuulgaAddress.Location = new System.Drawing.Point(16, 377);
            this.tbSuulgaAddress.Name = ResourceStrings.co(929554602);
            this.tbSuulgaAddress.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tbSuulgaAddress.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbSuulgaAddress.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.tbSuulgaAddress.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbSuulgaAddress.Properties.Appearance.Options.UseBackColor = true;
            this.tbSuulgaAddress.Properties.Appearance.Options.UseBorderColor = true;
            this.tbSuulgaAddress.Properties.Appearance.Options.UseFont = true;
            this.tbSuulgaAddress.Properties.Appearance.Options.UseForeColor = true;
            this.tbSuulgaAddress.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tbSuulgaAddress.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbSuulgaAddress.Size = new System.Drawing.Size(374, 65);
            this.tbSuulgaAddress.TabIndex = 20;
            this.tbSuulgaAddress.EditValueChanged += new System.EventHandler(this.tbSuulgaAddress_EditValueChanged);
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.BackColor = System.Drawing.Color.Aquamarine;
            this.labelControl19.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 10F, System.Drawing.FontStyle.Bold);
            this.labelControl19.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelControl19.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl19.Location = new System.Drawing.Point(12, 149);
            this.labelControl19.Name = ResourceStrings.co(929554560);
            this.labelControl19.Size = new System.Drawing.Size(378, 16);
            this.labelControl19.TabIndex = 21;
            this.labelControl19.Text = ResourceStrings.co(929554684);
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.BackColor = System.Drawing.Color.Aquamarine;
            this.labelControl20.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 10F, System.Drawing.FontStyle.Bold);
            this.labelControl20.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelControl20.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl20.Location = new System.Drawing.Point(12, 10);
            this.labelControl20.Name = ResourceStrings.co(929554489);
            this.labelControl20.Size = new System.Drawing.Size(378, 16);
            this.labelControl20.TabIndex = 24;
            this.labelControl20.Text = ResourceStrings.co(929554453);
            // 
            // tbCompanyEmail
            // 
            this.tbCompanyEmail.Location = new System.Drawing.Point(54, 58);
            this.tbCompanyEmail.Name = ResourceStrings.co(929554522);
            this.tbCompanyEmail.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbCompanyEmail.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.tbCompanyEmail.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbCompanyEmail.Properties.Appearance.Options.UseBorderColor = true;
            this.tbCompanyEmail.Properties.Appearance.Options.UseFont = true;
            this.tbCompanyEmail.Properties.Appearance.Options.UseForeColor = true;
            this.tbCompanyEmail.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.AliceBlue;
            this.tbCompanyEmail.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tbCompanyEmail.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tbCompanyEmail.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbCompanyEmail.Properties.NullText = ResourceStrings.co(929555189);
            this.tbCompanyEmail.Properties.ReadOnly = true;
            this.tbCompanyEmail.Size = new System.Drawing.Size(336, 20);
            this.tbCompanyEmail.TabIndex = 27;
            // 
            // tbCompanyWebsite
            // 
            this.tbCompanyWebsite.Location = new System.Drawing.Point(295, 33);
            this.tbCompanyWebsite.Name = ResourceStrings.co(929556406);
            this.tbCompanyWebsite.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbCompanyWebsite.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.tbCompanyWebsite.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbCompanyWebsite.Properties.Appearance.Options.UseBorderColor = true;
            this.tbCompanyWebsite.Properties.Appearance.Options.UseFont = true;
            this.tbCompanyWebsite.Properties.Appearance.Options.UseForeColor = true;
            this.tbCompanyWebsite.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.AliceBlue;
            this.tbCompanyWebsite.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tbCompanyWebsite.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tbCompanyWebsite.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbCompanyWebsite.Properties.NullText = ResourceStrings.co(929555117);
            this.tbCompanyWebsite.Properties.ReadOnly = true;
            this.tbCompanyWebsite.Size = new System.Drawing.Size(95, 20);
            this.tbCompanyWebsite.TabIndex = 26;
            // 
            // tbCompanyPhone
            // 
            this.tbCompanyPhone.Location = new System.Drawing.Point(54, 33);
            this.tbCompanyPhone.Name = ResourceStrings.co(929556386);
            this.tbCompanyPhone.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbCompanyPhone.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.tbCompanyPhone.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbCompanyPhone.Properties.Appearance.Options.UseBorderColor = true;
            this.tbCompanyPhone.Properties.Appearance.Options.UseFont = true;
            this.tbCompanyPhone.Properties.Appearance.Options.UseForeColor = true;
            this.tbCompanyPhone.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.AliceBlue;
            this.tbCompanyPhone.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tbCompanyPhone.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tbCompanyPhone.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbCompanyPhone.Properties.NullText = ResourceStrings.co(929556383);
            this.tbCompanyPhone.Properties.ReadOnly = true;
            this.tbCompanyPhone.Size = new System.Drawing.Size(179, 20);
            this.tbCompanyPhone.TabIndex = 25;
            // 
            // labelControl48
            // 
            this.labelControl48.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl48.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.labelControl48.Location = new System.Drawing.Point(16, 86);
            this.labelControl48.Name = ResourceStrings.co(929556454);
            this.labelControl48.Size = new System.Drawing.Size(32, 16);
            this.labelControl48.TabIndex = 28;
            this.labelControl48.Text = ResourceStrings.co(929556434);
            // 
            // tbComAds
            // 
            this.tbComAds.Location = new System.Drawing.Point(54, 87);
            this.tbComAds.Name = ResourceStrings.co(929556417);
            this.tbComAds.Properties.Appearance.BackColor = System.Drawing.Color.AliceBlue;
            this.tbComAds.Properties.Appearance.BackColor2 = System.Drawing.Color.AliceBlue;
            this.tbComAds.Properties.Appearance.BorderColor = System.Drawing.Color.AliceBlue;
            this.tbComAds.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.tbComAds.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbComAds.Properties.Appearance.Options.UseBackColor = true;
            this.tbComAds.Properties.Appearance.Options.UseBorderColor = true;
            this.tbComAds.Properties.Appearance.Options.UseFont = true;
            this.tbComAds.Properties.Appearance.Options.UseForeColor = true;
            this.tbComAds.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.AliceBlue;
            this.tbComAds.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tbComAds.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tbComAds.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbComAds.Properties.ReadOnly = true;
            this.tbComAds.Size = new System.Drawing.Size(336, 56);
            this.tbComAds.TabIndex = 29;
            // 
            // labelControl49
            // 
            this.labelControl49.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl49.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelControl49.Location = new System.Drawing.Point(175, 17);
            this.labelControl49.Name = ResourceStrings.co(929556283);
            this.labelControl49.Size = new System.Drawing.Size(33, 16);
            this.labelControl49.TabIndex = 30;
            this.labelControl49.Text = ResourceStrings.co(929556246);
            // 
            // labelControl50
            // 
            this.labelControl50.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl50.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.labelControl50.Location = new System.Drawing.Point(16, 35);
            this.labelControl50.Name = ResourceStrings.co(929556229);
            this.labelControl50.Size = new System.Drawing.Size(26, 16);
            this.labelControl50.TabIndex = 35;
            this.labelControl50.Text = ResourceStrings.co(929556336);
            // 
            // labelControl51
            // 
            this.labelControl51.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl51.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.labelControl51.Location = new System.Drawing.Point(239, 35);
            this.labelControl51.Name = ResourceStrings.co(929556321);
            this.labelControl51.Size = new System.Drawing.Size(50, 16);
            this.labelControl51.TabIndex = 36;
            this.labelControl51.Text = ResourceStrings.co(929556316);
            // 
            // labelControl52
            // 
            this.labelControl52.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl52.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.labelControl52.Location = new System.Drawing.Point(16, 60);
            this.labelControl52.Name = ResourceStrings.co(929556149);
            this.labelControl52.Size = new System.Drawing.Size(31, 16);
            this.labelControl52.TabIndex = 37;
            this.labelControl52.Text = ResourceStrings.co(929556128);
            // 
            // labelControl53
            // 
            this.labelControl53.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl53.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.labelControl53.Location = new System.Drawing.Point(239, 174);
            this.labelControl53.Name = ResourceStrings.co(929556127);
            this.labelControl53.Size = new System.Drawing.Size(50, 16);
            this.labelControl53.TabIndex = 38;
            this.labelControl53.Text = ResourceStrings.co(929556316);
            // 
            // labelControl54
            // 
            this.labelControl54.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl54.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.labelControl54.Location = new System.Drawing.Point(16, 174);
            this.labelControl54.Name = ResourceStrings.co(929556106);
            this.labelControl54.Size = new System.Drawing.Size(38, 16);
            this.labelControl54.TabIndex = 39;
            this.labelControl54.Text = ResourceStrings.co(929556197);
            // 
            // labelControl55
            // 
            this.labelControl55.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl55.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.labelControl55.Location = new System.Drawing.Point(16, 224);
            this.labelControl55.Name = ResourceStrings.co(929556178);
            this.labelControl55.Size = new System.Drawing.Size(43, 16);
            this.labelControl55.TabIndex = 40;
            this.labelControl55.Text = ResourceStrings.co(929556173);
            // 
            // tbCaption_Suulgachiin_Mesej
            // 
            this.tbCaption_Suulgachiin_Mesej.EditValue = "";
            this.tbCaption_Suulgachiin_Mesej.Location = new System.Drawing.Point(12, 22);
            this.tbCaption_Suulgachiin_Mesej.Name = ResourceStrings.co(929556024);
            this.tbCaption_Suulgachiin_Mesej.Properties.Appearance.BackColor = System.Drawing.Color.Aquamarine;
            this.tbCaption_Suulgachiin_Mesej.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbCaption_Suulgachiin_Mesej.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 12F);
            this.tbCaption_Suulgachiin_Mesej.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbCaption_Suulgachiin_Mesej.Properties.Appearance.Options.UseBackColor = true;
            this.tbCaption_Suulgachiin_Mesej.Properties.Appearance.Options.UseBorderColor = true;
            this.tbCaption_Suulgachiin_Mesej.Properties.Appearance.Options.UseFont = true;
            this.tbCaption_Suulgachiin_Mesej.Properties.Appearance.Options.UseForeColor = true;
            this.tbCaption_Suulgachiin_Mesej.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.Aquamarine;
            this.tbCaption_Suulgachiin_Mesej.Properties.AppearanceReadOnly.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbCaption_Suulgachiin_Mesej.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbCaption_Suulgachiin_Mesej.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tbCaption_Suulgachiin_Mesej.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            this.tbCaption_Suulgachiin_Mesej.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.tbCaption_Suulgachiin_Mesej.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tbCaption_Suulgachiin_Mesej.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbCaption_Suulgachiin_Mesej.Properties.ReadOnly = true;
            this.tbCaption_Suulgachiin_Mesej.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tbCaption_Suulgachiin_Mesej.Size = new System.Drawing.Size(326, 50);
            this.tbCaption_Suulgachiin_Mesej.TabIndex = 41;
            this.tbCaption_Suulgachiin_Mesej.TextChanged += new System.EventHandler(this.tbCaption_Suulgachiin_Mesej_TextChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Aquamarine;
            this.panel3.Controls.Add(this.panelOptionsFrame);
            this.panel3.Controls.Add(this.btnClose);
            this.panel3.Controls.Add(this.labelControl25);
            this.panel3.Controls.Add(this.cbPayWithQPay);
            this.panel3.Controls.Add(this.tbCode);
            this.panel3.Controls.Add(this.labelControl24);
            this.panel3.Controls.Add(this.labelControl49);
            this.panel3.Controls.Add(this.btnPreOrder_Pay_Confirm);
            this.panel3.Controls.Add(this.tbTuluhDun);
            this.panel3.Controls.Add(this.labelControl3);
            this.panel3.Location = new System.Drawing.Point(408, 9);
            this.panel3.Name = ResourceStrings.co(929546250);
            this.panel3.Size = new System.Drawing.Size(377, 576);
            this.panel3.TabIndex = 43;
            // 
            // panelOptionsFrame
            // 
            this.panelOptionsFrame.Controls.Add(this.panelSepBeforeCaption);
            this.panelOptionsFrame.Controls.Add(this.panelFrameHeight_HideFrame);
            this.panelOptionsFrame.Location = new System.Drawing.Point(10, 74);
            this.panelOptionsFrame.Name = ResourceStrings.co(929555998);
            this.panelOptionsFrame.Size = new System.Drawing.Size(357, 458);
            this.panelOptionsFrame.TabIndex = 211;
            // 
            // panelSepBeforeCaption
            // 
            this.panelSepBeforeCaption.Controls.Add(this.panelCustomOption_HideFrame);
            this.panelSepBeforeCaption.Controls.Add(this.ckbOptionForCustomer);
            this.panelSepBeforeCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSepBeforeCaption.Location = new System.Drawing.Point(0, 201);
            this.panelSepBeforeCaption.Name = ResourceStrings.co(929555983);
            this.panelSepBeforeCaption.Size = new System.Drawing.Size(357, 257);
            this.panelSepBeforeCaption.TabIndex = 210;
            // 
            // panelCustomOption_HideFrame
            // 
            this.panelCustomOption_HideFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCustomOption_HideFrame.Controls.Add(this.labelControl27);
            this.panelCustomOption_HideFrame.Controls.Add(this.tbInputMessage);
            this.panelCustomOption_HideFrame.Controls.Add(this.labelControl39);
            this.panelCustomOption_HideFrame.Controls.Add(this.btnRefreshQR);
            this.panelCustomOption_HideFrame.Controls.Add(this.tbCaption_Suulgachiin_Mesej);
            this.panelCustomOption_HideFrame.Controls.Add(this.uQPay1);
            this.panelCustomOption_HideFrame.Location = new System.Drawing.Point(4, 21);
            this.panelCustomOption_HideFrame.Name = ResourceStrings.co(929556090);
            this.panelCustomOption_HideFrame.Size = new System.Drawing.Size(350, 232);
            this.panelCustomOption_HideFrame.TabIndex = 210;
            this.panelCustomOption_HideFrame.Visible = false;
            // 
            // labelControl27
            // 
            this.labelControl27.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labelControl27.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl27.Location = new System.Drawing.Point(12, 3);
            this.labelControl27.Name = ResourceStrings.co(929556062);
            this.labelControl27.Size = new System.Drawing.Size(326, 13);
            this.labelControl27.TabIndex = 48;
            this.labelControl27.Text = ResourceStrings.co(929556041);
            // 
            // tbInputMessage
            // 
            this.tbInputMessage.EditValue = "";
            this.tbInputMessage.Location = new System.Drawing.Point(12, 326);
            this.tbInputMessage.Name = ResourceStrings.co(929555928);
            this.tbInputMessage.Properties.Appearance.BackColor = System.Drawing.Color.Aquamarine;
            this.tbInputMessage.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbInputMessage.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.tbInputMessage.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbInputMessage.Properties.Appearance.Options.UseBackColor = true;
            this.tbInputMessage.Properties.Appearance.Options.UseBorderColor = true;
            this.tbInputMessage.Properties.Appearance.Options.UseFont = true;
            this.tbInputMessage.Properties.Appearance.Options.UseForeColor = true;
            this.tbInputMessage.Properties.Appearance.Options.UseTextOptions = true;
            this.tbInputMessage.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tbInputMessage.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.Aquamarine;
            this.tbInputMessage.Properties.AppearanceReadOnly.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbInputMessage.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbInputMessage.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tbInputMessage.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            this.tbInputMessage.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.tbInputMessage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tbInputMessage.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbInputMessage.Properties.ReadOnly = true;
            this.tbInputMessage.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tbInputMessage.Size = new System.Drawing.Size(326, 55);
            this.tbInputMessage.TabIndex = 204;
            // 
            // labelControl39
            // 
            this.labelControl39.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl39.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelControl39.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl39.Location = new System.Drawing.Point(12, 80);
            this.labelControl39.Name = ResourceStrings.co(929555762);
            this.labelControl39.Size = new System.Drawing.Size(326, 16);
            this.labelControl39.TabIndex = 205;
            this.labelControl39.Text = ResourceStrings.co(929555749);
            this.labelControl39.Visible = false;
            // 
            // btnRefreshQR
            // 
            this.btnRefreshQR.Appearance.BackColor = System.Drawing.Color.Aquamarine;
            this.btnRefreshQR.Appearance.BackColor2 = System.Drawing.Color.Aquamarine;
            this.btnRefreshQR.Appearance.BorderColor = System.Drawing.Color.Aquamarine;
            this.btnRefreshQR.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.btnRefreshQR.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.btnRefreshQR.Appearance.Options.UseBackColor = true;
            this.btnRefreshQR.Appearance.Options.UseBorderColor = true;
            this.btnRefreshQR.Appearance.Options.UseFont = true;
            this.btnRefreshQR.Appearance.Options.UseForeColor = true;
            this.btnRefreshQR.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnRefreshQR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefreshQR.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.co(929555820))));
            this.btnRefreshQR.Location = new System.Drawing.Point(123, 162);
            this.btnRefreshQR.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnRefreshQR.Name = ResourceStrings.co(929555791);
            this.btnRefreshQR.Size = new System.Drawing.Size(100, 100);
            this.btnRefreshQR.TabIndex = 203;
            this.btnRefreshQR.Visible = false;
            this.btnRefreshQR.Click += new System.EventHandler(this.btnRefreshQR_Click);
            // 
            // uQPay1
            // 
            this.uQPay1.Location = new System.Drawing.Point(54, 99);
            this.uQPay1.Name = ResourceStrings.co(929555640);
            this.uQPay1.Size = new System.Drawing.Size(240, 280);
            this.uQPay1.TabIndex = 168;
            this.uQPay1.Visible = false;
            // 
            // ckbOptionForCustomer
            // 
            this.ckbOptionForCustomer.Location = new System.Drawing.Point(16, 2);
            this.ckbOptionForCustomer.Name = ResourceStrings.co(929555627);
            this.ckbOptionForCustomer.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.ckbOptionForCustomer.Properties.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.ckbOptionForCustomer.Properties.Appearance.Options.UseFont = true;
            this.ckbOptionForCustomer.Properties.Appearance.Options.UseForeColor = true;
            this.ckbOptionForCustomer.Properties.Appearance.Options.UseTextOptions = true;
            this.ckbOptionForCustomer.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.ckbOptionForCustomer.Properties.Caption = ResourceStrings.co(929555586);
            this.ckbOptionForCustomer.Size = new System.Drawing.Size(326, 20);
            this.ckbOptionForCustomer.TabIndex = 209;
            this.ckbOptionForCustomer.Visible = false;
            this.ckbOptionForCustomer.CheckedChanged += new System.EventHandler(this.ckbOptionForCustomer_CheckedChanged);
            // 
            // panelFrameHeight_HideFrame
            // 
            this.panelFrameHeight_HideFrame.Controls.Add(this.panelCustomOption_Frame);
            this.panelFrameHeight_HideFrame.Controls.Add(this.ckbUseCustomConfirmOption);
            this.panelFrameHeight_HideFrame.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameHeight_HideFrame.Location = new System.Drawing.Point(0, 0);
            this.panelFrameHeight_HideFrame.Name = ResourceStrings.co(929555503);
            this.panelFrameHeight_HideFrame.Size = new System.Drawing.Size(357, 201);
            this.panelFrameHeight_HideFrame.TabIndex = 211;
            // 
            // panelCustomOption_Frame
            // 
            this.panelCustomOption_Frame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCustomOption_Frame.Controls.Add(this.tbLendAmount);
            this.panelCustomOption_Frame.Controls.Add(this.labelControl2);
            this.panelCustomOption_Frame.Controls.Add(this.tbOptionBankAccountHolderInput);
            this.panelCustomOption_Frame.Controls.Add(this.lblCoupTagName);
            this.panelCustomOption_Frame.Controls.Add(this.tbOptionMessageInput);
            this.panelCustomOption_Frame.Controls.Add(this.tbOptionMessageHolderTagInput);
            this.panelCustomOption_Frame.Controls.Add(this.tbOptionBankNameInput);
            this.panelCustomOption_Frame.Controls.Add(this.labelControl40);
            this.panelCustomOption_Frame.Controls.Add(this.tbOptionBankAccountInput);
            this.panelCustomOption_Frame.Location = new System.Drawing.Point(3, 29);
            this.panelCustomOption_Frame.Name = ResourceStrings.co(929555484);
            this.panelCustomOption_Frame.Size = new System.Drawing.Size(351, 170);
            this.panelCustomOption_Frame.TabIndex = 0;
            this.panelCustomOption_Frame.Visible = false;
            // 
            // tbLendAmount
            // 
            this.tbLendAmount.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tbLendAmount.Location = new System.Drawing.Point(68, 56);
            this.tbLendAmount.Name = ResourceStrings.co(929555570);
            this.tbLendAmount.Properties.AllowMouseWheel = false;
            this.tbLendAmount.Properties.Appearance.BackColor = System.Drawing.Color.Aquamarine;
            this.tbLendAmount.Properties.Appearance.BorderColor = System.Drawing.Color.DodgerBlue;
            this.tbLendAmount.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbLendAmount.Properties.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.tbLendAmount.Properties.Appearance.Options.UseBackColor = true;
            this.tbLendAmount.Properties.Appearance.Options.UseBorderColor = true;
            this.tbLendAmount.Properties.Appearance.Options.UseFont = true;
            this.tbLendAmount.Properties.Appearance.Options.UseForeColor = true;
            this.tbLendAmount.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tbLendAmount.Properties.DisplayFormat.FormatString = ResourceStrings.co(929555567);
            this.tbLendAmount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tbLendAmount.Properties.EditFormat.FormatString = ResourceStrings.co(929555567);
            this.tbLendAmount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tbLendAmount.Properties.Mask.EditMask = ResourceStrings.co(929555567);
            this.tbLendAmount.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.tbLendAmount.Size = new System.Drawing.Size(88, 22);
            this.tbLendAmount.TabIndex = 1;
            this.tbLendAmount.EditValueChanged += new System.EventHandler(this.tbLendAmount_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelControl2.Location = new System.Drawing.Point(31, 59);
            this.labelControl2.Name = ResourceStrings.co(929555542);
            this.labelControl2.Size = new System.Drawing.Size(31, 16);
            this.labelControl2.TabIndex = 213;
            this.labelControl2.Text = ResourceStrings.co(929555521);
            // 
            // tbOptionBankAccountHolderInput
            // 
            this.tbOptionBankAccountHolderInput.EditValue = "";
            this.tbOptionBankAccountHolderInput.Location = new System.Drawing.Point(162, 137);
            this.tbOptionBankAccountHolderInput.Name = ResourceStrings.co(929561520);
            this.tbOptionBankAccountHolderInput.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tbOptionBankAccountHolderInput.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbOptionBankAccountHolderInput.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.tbOptionBankAccountHolderInput.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbOptionBankAccountHolderInput.Properties.Appearance.Options.UseBackColor = true;
            this.tbOptionBankAccountHolderInput.Properties.Appearance.Options.UseBorderColor = true;
            this.tbOptionBankAccountHolderInput.Properties.Appearance.Options.UseFont = true;
            this.tbOptionBankAccountHolderInput.Properties.Appearance.Options.UseForeColor = true;
            this.tbOptionBankAccountHolderInput.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tbOptionBankAccountHolderInput.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tbOptionBankAccountHolderInput.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tbOptionBankAccountHolderInput.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbOptionBankAccountHolderInput.Properties.NullText = ResourceStrings.co(929561513);
            this.tbOptionBankAccountHolderInput.Properties.NullValuePrompt = ResourceStrings.co(929561513);
            this.tbOptionBankAccountHolderInput.Properties.NullValuePromptShowForEmptyValue = true;
            this.tbOptionBankAccountHolderInput.Size = new System.Drawing.Size(138, 22);
            this.tbOptionBankAccountHolderInput.TabIndex = 5;
            this.tbOptionBankAccountHolderInput.ToolTip = ResourceStrings.co(929561500);
            this.tbOptionBankAccountHolderInput.EditValueChanged += new System.EventHandler(this.tbOptionBankAccountHolderInput_EditValueChanged);
            // 
            // lblCoupTagName
            // 
            this.lblCoupTagName.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.lblCoupTagName.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblCoupTagName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCoupTagName.Location = new System.Drawing.Point(31, 31);
            this.lblCoupTagName.Name = ResourceStrings.co(929561575);
            this.lblCoupTagName.Size = new System.Drawing.Size(140, 16);
            this.lblCoupTagName.TabIndex = 209;
            this.lblCoupTagName.Text = ResourceStrings.co(929561558);
            this.lblCoupTagName.Click += new System.EventHandler(this.lblCoupTagName_Click);
            // 
            // tbOptionMessageInput
            // 
            this.tbOptionMessageInput.EditValue = "";
            this.tbOptionMessageInput.Location = new System.Drawing.Point(31, 137);
            this.tbOptionMessageInput.Name = ResourceStrings.co(929561377);
            this.tbOptionMessageInput.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tbOptionMessageInput.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbOptionMessageInput.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.tbOptionMessageInput.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbOptionMessageInput.Properties.Appearance.Options.UseBackColor = true;
            this.tbOptionMessageInput.Properties.Appearance.Options.UseBorderColor = true;
            this.tbOptionMessageInput.Properties.Appearance.Options.UseFont = true;
            this.tbOptionMessageInput.Properties.Appearance.Options.UseForeColor = true;
            this.tbOptionMessageInput.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tbOptionMessageInput.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tbOptionMessageInput.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tbOptionMessageInput.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbOptionMessageInput.Properties.NullText = ResourceStrings.co(929561371);
            this.tbOptionMessageInput.Properties.NullValuePrompt = ResourceStrings.co(929561371);
            this.tbOptionMessageInput.Properties.NullValuePromptShowForEmptyValue = true;
            this.tbOptionMessageInput.Size = new System.Drawing.Size(125, 22);
            this.tbOptionMessageInput.TabIndex = 4;
            this.tbOptionMessageInput.ToolTip = ResourceStrings.co(929561356);
            this.tbOptionMessageInput.EditValueChanged += new System.EventHandler(this.tbOptionMessageInput_EditValueChanged);
            // 
            // tbOptionMessageHolderTagInput
            // 
            this.tbOptionMessageHolderTagInput.Location = new System.Drawing.Point(31, 3);
            this.tbOptionMessageHolderTagInput.Name = ResourceStrings.co(929561267);
            this.tbOptionMessageHolderTagInput.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbOptionMessageHolderTagInput.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.tbOptionMessageHolderTagInput.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbOptionMessageHolderTagInput.Properties.Appearance.Options.UseBorderColor = true;
            this.tbOptionMessageHolderTagInput.Properties.Appearance.Options.UseFont = true;
            this.tbOptionMessageHolderTagInput.Properties.Appearance.Options.UseForeColor = true;
            this.tbOptionMessageHolderTagInput.Properties.AppearanceReadOnly.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbOptionMessageHolderTagInput.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbOptionMessageHolderTagInput.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            this.tbOptionMessageHolderTagInput.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.tbOptionMessageHolderTagInput.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tbOptionMessageHolderTagInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tbOptionMessageHolderTagInput.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.co(929561258), 100, ResourceStrings.co(929561222)),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.co(929561343), 50, ResourceStrings.co(929561312)),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.co(929561299), 50, ResourceStrings.co(929561293))});
            this.tbOptionMessageHolderTagInput.Properties.DisplayMember = ResourceStrings.co(929561258);
            this.tbOptionMessageHolderTagInput.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbOptionMessageHolderTagInput.Properties.NullText = ResourceStrings.co(929561144);
            this.tbOptionMessageHolderTagInput.Properties.PopupWidth = 270;
            this.tbOptionMessageHolderTagInput.Properties.ValueMember = ResourceStrings.co(929552991);
            this.tbOptionMessageHolderTagInput.Size = new System.Drawing.Size(307, 22);
            this.tbOptionMessageHolderTagInput.TabIndex = 0;
            // 
            // tbOptionBankNameInput
            // 
            this.tbOptionBankNameInput.EditValue = "";
            this.tbOptionBankNameInput.Location = new System.Drawing.Point(162, 109);
            this.tbOptionBankNameInput.Name = ResourceStrings.co(929561185);
            this.tbOptionBankNameInput.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tbOptionBankNameInput.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbOptionBankNameInput.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.tbOptionBankNameInput.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbOptionBankNameInput.Properties.Appearance.Options.UseBackColor = true;
            this.tbOptionBankNameInput.Properties.Appearance.Options.UseBorderColor = true;
            this.tbOptionBankNameInput.Properties.Appearance.Options.UseFont = true;
            this.tbOptionBankNameInput.Properties.Appearance.Options.UseForeColor = true;
            this.tbOptionBankNameInput.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tbOptionBankNameInput.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tbOptionBankNameInput.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tbOptionBankNameInput.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbOptionBankNameInput.Properties.NullText = ResourceStrings.co(929555189);
            this.tbOptionBankNameInput.Properties.NullValuePrompt = ResourceStrings.co(929555189);
            this.tbOptionBankNameInput.Properties.NullValuePromptShowForEmptyValue = true;
            this.tbOptionBankNameInput.Size = new System.Drawing.Size(138, 22);
            this.tbOptionBankNameInput.TabIndex = 3;
            this.tbOptionBankNameInput.ToolTip = ResourceStrings.co(929561182);
            this.tbOptionBankNameInput.EditValueChanged += new System.EventHandler(this.tbOptionBankNameInput_EditValueChanged);
            // 
            // labelControl40
            // 
            this.labelControl40.Appearance.BackColor = System.Drawing.Color.Aquamarine;
            this.labelControl40.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 10F, System.Drawing.FontStyle.Bold);
            this.labelControl40.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelControl40.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl40.Location = new System.Drawing.Point(31, 87);
            this.labelControl40.Name = ResourceStrings.co(929560981);
            this.labelControl40.Size = new System.Drawing.Size(308, 16);
            this.labelControl40.TabIndex = 126;
            this.labelControl40.Text = ResourceStrings.co(929560960);
            // 
            // tbOptionBankAccountInput
            // 
            this.tbOptionBankAccountInput.EditValue = "";
            this.tbOptionBankAccountInput.Location = new System.Drawing.Point(31, 109);
            this.tbOptionBankAccountInput.Name = ResourceStrings.co(929561025);
            this.tbOptionBankAccountInput.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tbOptionBankAccountInput.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.tbOptionBankAccountInput.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.tbOptionBankAccountInput.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.tbOptionBankAccountInput.Properties.Appearance.Options.UseBackColor = true;
            this.tbOptionBankAccountInput.Properties.Appearance.Options.UseBorderColor = true;
            this.tbOptionBankAccountInput.Properties.Appearance.Options.UseFont = true;
            this.tbOptionBankAccountInput.Properties.Appearance.Options.UseForeColor = true;
            this.tbOptionBankAccountInput.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tbOptionBankAccountInput.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tbOptionBankAccountInput.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tbOptionBankAccountInput.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbOptionBankAccountInput.Properties.NullText = ResourceStrings.co(929555117);
            this.tbOptionBankAccountInput.Properties.NullValuePrompt = ResourceStrings.co(929555117);
            this.tbOptionBankAccountInput.Properties.NullValuePromptShowForEmptyValue = true;
            this.tbOptionBankAccountInput.Size = new System.Drawing.Size(125, 22);
            this.tbOptionBankAccountInput.TabIndex = 2;
            this.tbOptionBankAccountInput.ToolTip = ResourceStrings.co(929560894);
            this.tbOptionBankAccountInput.EditValueChanged += new System.EventHandler(this.tbOptionBankAccountInput_EditValueChanged);
            // 
            // ckbUseCustomConfirmOption
            // 
            this.ckbUseCustomConfirmOption.Location = new System.Drawing.Point(16, 3);
            this.ckbUseCustomConfirmOption.Name = ResourceStrings.co(929560833);
            this.ckbUseCustomConfirmOption.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.ckbUseCustomConfirmOption.Properties.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.ckbUseCustomConfirmOption.Properties.Appearance.Options.UseFont = true;
            this.ckbUseCustomConfirmOption.Properties.Appearance.Options.UseForeColor = true;
            this.ckbUseCustomConfirmOption.Properties.Appearance.Options.UseTextOptions = true;
            this.ckbUseCustomConfirmOption.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.ckbUseCustomConfirmOption.Properties.Caption = ResourceStrings.co(929560944);
            this.ckbUseCustomConfirmOption.Size = new System.Drawing.Size(264, 20);
            this.ckbUseCustomConfirmOption.TabIndex = 206;
            this.ckbUseCustomConfirmOption.Visible = false;
            this.ckbUseCustomConfirmOption.CheckedChanged += new System.EventHandler(this.ckbUseCustomConfirmOption_CheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Appearance.BackColor = System.Drawing.Color.Aquamarine;
            this.btnClose.Appearance.Options.UseBackColor = true;
            this.btnClose.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(353, 1);
            this.btnClose.Name = ResourceStrings.co(929560743);
            this.btnClose.Size = new System.Drawing.Size(23, 23);
            this.btnClose.TabIndex = 169;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelControl25
            // 
            this.labelControl25.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl25.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labelControl25.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl25.Location = new System.Drawing.Point(63, 52);
            this.labelControl25.Name = ResourceStrings.co(929560745);
            this.labelControl25.Size = new System.Drawing.Size(143, 16);
            this.labelControl25.TabIndex = 46;
            this.labelControl25.Text = ResourceStrings.co(929560707);
            this.labelControl25.Click += new System.EventHandler(this.lblQPayBank_Click);
            // 
            // cbPayWithQPay
            // 
            this.cbPayWithQPay.Location = new System.Drawing.Point(26, 50);
            this.cbPayWithQPay.Name = ResourceStrings.co(929560784);
            this.cbPayWithQPay.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.cbPayWithQPay.Properties.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.cbPayWithQPay.Properties.Appearance.Options.UseFont = true;
            this.cbPayWithQPay.Properties.Appearance.Options.UseForeColor = true;
            this.cbPayWithQPay.Properties.Appearance.Options.UseTextOptions = true;
            this.cbPayWithQPay.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cbPayWithQPay.Properties.Caption = ResourceStrings.co(929560770);
            this.cbPayWithQPay.Size = new System.Drawing.Size(326, 20);
            this.cbPayWithQPay.TabIndex = 45;
            this.cbPayWithQPay.CheckedChanged += new System.EventHandler(this.cbPayWithQPay_CheckedChanged);
            // 
            // tbCode
            // 
            this.tbCode.Location = new System.Drawing.Point(54, 14);
            this.tbCode.Name = ResourceStrings.co(929548217);
            this.tbCode.Properties.Appearance.BackColor = System.Drawing.Color.Aquamarine;
            this.tbCode.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F, System.Drawing.FontStyle.Bold);
            this.tbCode.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tbCode.Properties.Appearance.Options.UseBackColor = true;
            this.tbCode.Properties.Appearance.Options.UseFont = true;
            this.tbCode.Properties.Appearance.Options.UseForeColor = true;
            this.tbCode.Properties.Appearance.Options.UseTextOptions = true;
            this.tbCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.tbCode.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tbCode.Size = new System.Drawing.Size(117, 20);
            this.tbCode.TabIndex = 44;
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl24.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelControl24.Location = new System.Drawing.Point(14, 17);
            this.labelControl24.Name = ResourceStrings.co(929560697);
            this.labelControl24.Size = new System.Drawing.Size(34, 16);
            this.labelControl24.TabIndex = 43;
            this.labelControl24.Text = ResourceStrings.co(929560660);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lueBuyerWarehouse
            // 
            this.lueBuyerWarehouse.Location = new System.Drawing.Point(194, 196);
            this.lueBuyerWarehouse.Name = ResourceStrings.co(929560643);
            this.lueBuyerWarehouse.Properties.Appearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.lueBuyerWarehouse.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.lueBuyerWarehouse.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.lueBuyerWarehouse.Properties.Appearance.Options.UseBorderColor = true;
            this.lueBuyerWarehouse.Properties.Appearance.Options.UseFont = true;
            this.lueBuyerWarehouse.Properties.Appearance.Options.UseForeColor = true;
            this.lueBuyerWarehouse.Properties.AppearanceReadOnly.BorderColor = System.Drawing.Color.SkyBlue;
            this.lueBuyerWarehouse.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.lueBuyerWarehouse.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            this.lueBuyerWarehouse.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.lueBuyerWarehouse.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lueBuyerWarehouse.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueBuyerWarehouse.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.co(929547327), ResourceStrings.co(929562555))});
            this.lueBuyerWarehouse.Properties.DisplayMember = ResourceStrings.co(929547327);
            this.lueBuyerWarehouse.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lueBuyerWarehouse.Properties.NullText = "";
            this.lueBuyerWarehouse.Properties.ValueMember = ResourceStrings.co(929549564);
            this.lueBuyerWarehouse.Size = new System.Drawing.Size(196, 22);
            this.lueBuyerWarehouse.TabIndex = 124;
            this.lueBuyerWarehouse.EditValueChanged += new System.EventHandler(this.lueBuyerWarehouse_EditValueChanged);
            // 
            // labelControl38
            // 
            this.labelControl38.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.labelControl38.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(53)))), ((int)(((byte)(128)))));
            this.labelControl38.Location = new System.Drawing.Point(16, 199);
            this.labelControl38.Name = ResourceStrings.co(929562520);
            this.labelControl38.Size = new System.Drawing.Size(172, 16);
            this.labelControl38.TabIndex = 125;
            this.labelControl38.Text = ResourceStrings.co(929562611);
            // 
            // panelFrame
            // 
            this.panelFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFrame.BackColor = System.Drawing.Color.AliceBlue;
            this.panelFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFrame.Controls.Add(this.labelControl20);
            this.panelFrame.Controls.Add(this.labelControl38);
            this.panelFrame.Controls.Add(this.tbUserFirstname);
            this.panelFrame.Controls.Add(this.lueBuyerWarehouse);
            this.panelFrame.Controls.Add(this.tbUserLastname);
            this.panelFrame.Controls.Add(this.panel3);
            this.panelFrame.Controls.Add(this.tbUserRegno);
            this.panelFrame.Controls.Add(this.labelControl55);
            this.panelFrame.Controls.Add(this.labelControl8);
            this.panelFrame.Controls.Add(this.labelControl54);
            this.panelFrame.Controls.Add(this.labelControl9);
            this.panelFrame.Controls.Add(this.labelControl53);
            this.panelFrame.Controls.Add(this.GridList_DefaultSuulgals);
            this.panelFrame.Controls.Add(this.labelControl52);
            this.panelFrame.Controls.Add(this.labelControl13);
            this.panelFrame.Controls.Add(this.labelControl51);
            this.panelFrame.Controls.Add(this.GridList_Warehouse);
            this.panelFrame.Controls.Add(this.labelControl50);
            this.panelFrame.Controls.Add(this.labelControl14);
            this.panelFrame.Controls.Add(this.tbComAds);
            this.panelFrame.Controls.Add(this.tbSuulgaPhone);
            this.panelFrame.Controls.Add(this.labelControl48);
            this.panelFrame.Controls.Add(this.labelControl18);
            this.panelFrame.Controls.Add(this.tbCompanyEmail);
            this.panelFrame.Controls.Add(this.tbSuulgaAddress);
            this.panelFrame.Controls.Add(this.tbCompanyWebsite);
            this.panelFrame.Controls.Add(this.labelControl19);
            this.panelFrame.Controls.Add(this.tbCompanyPhone);
            this.panelFrame.Location = new System.Drawing.Point(0, 0);
            this.panelFrame.Name = ResourceStrings.co(929562422);
            this.panelFrame.Size = new System.Drawing.Size(795, 595);
            this.panelFrame.TabIndex = 126;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.LightSeaGreen;
            this.panel1.Location = new System.Drawing.Point(795, 5);
            this.panel1.Name = ResourceStrings.co(929562425);
            this.panel1.Size = new System.Drawing.Size(5, 595);
            this.panel1.TabIndex = 200;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.LightSeaGreen;
            this.panel2.Location = new System.Drawing.Point(5, 595);
            this.panel2.Name = ResourceStrings.co(929562412);
            this.panel2.Size = new System.Drawing.Size(795, 5);
            this.panel2.TabIndex = 201;
            // 
            // tShowHideOptions
            // 
            this.tShowHideOptions.Tick += new System.EventHandler(this.tShowHideOptions_Tick);
            // 
            // FConfirmOrder
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelFrame);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ResourceStrings.co(929562399);
            this.ShowIcon = false;
            this.Text = ResourceStrings.co(929562379);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FConfirmOrder_FormClosed);
            this.Load += new System.EventHandler(this.FConfirmOrder_Load);
            this.Shown += new System.EventHandler(this.FConfirmOrder_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.tbTuluhDun.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUserFirstname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUserLastname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUserRegno.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridList_DefaultSuulgals.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridList_Warehouse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSuulgaPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSuulgaAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompanyEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompanyWebsite.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompanyPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbComAds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCaption_Suulgachiin_Mesej.Properties)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panelOptionsFrame.ResumeLayout(false);
            this.panelSepBeforeCaption.ResumeLayout(false);
            this.panelCustomOption_HideFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbInputMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckbOptionForCustomer.Properties)).EndInit();
            this.panelFrameHeight_HideFrame.ResumeLayout(false);
            this.panelCustomOption_Frame.ResumeLayout(false);
            this.panelCustomOption_Frame.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbLendAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOptionBankAccountHolderInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOptionMessageInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOptionMessageHolderTagInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOptionBankNameInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOptionBankAccountInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckbUseCustomConfirmOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPayWithQPay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueBuyerWarehouse.Properties)).EndInit();
            this.panelFrame.ResumeLayout(false);
            this.panelFrame.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		private void SendOrderConfirmation()
		{
            // Each webapi_add_sql_param call queues one named parameter (name, type, size) for the
            // webapi_dbres_fill call below; non-text types use size 0.
            webapi_add_sql_param(ResourceStrings.co(929549292), ResourceStrings.co(929548096), 0).value = this.order_id;
            webapi_add_sql_param(ResourceStrings.co(929562452), ResourceStrings.co(929553407), 50).value = ConvertAsciiToUnicode(this.tbUserRegno.Text.Trim());
            webapi_add_sql_param(ResourceStrings.co(929562433), ResourceStrings.co(929548096), 0).value = this.lueBuyerWarehouse.EditValue;            
            webapi_add_sql_param(ResourceStrings.co(929562296), ResourceStrings.co(929553407), 50).value= this.GridList_DefaultSuulgals.EditValue;
            webapi_add_sql_param(ResourceStrings.co(929562257), ResourceStrings.co(929553407), 50).value = this.GridList_Warehouse.EditValue;
            webapi_add_sql_param(ResourceStrings.co(929562358), ResourceStrings.co(929553407), 200).value = ConvertAsciiToUnicode(this.tbSuulgaAddress.Text.Trim());
            webapi_add_sql_param(ResourceStrings.co(929562337), ResourceStrings.co(929553407), 50).value = ConvertAsciiToUnicode(this.tbSuulgaPhone.Text.Trim());
            webapi_add_sql_param(ResourceStrings.co(929562333), ResourceStrings.co(929562312), 50).value = ResourceStrings.co(929562170);
            webapi_add_sql_param(ResourceStrings.co(929550198), ResourceStrings.co(929548096), 0).value = PluginInterface.FormPlugin.UserID;
            webapi_add_sql_param(ResourceStrings.co(929550177), ResourceStrings.co(929553407), 50).value = PluginInterface.FormPlugin.UserLoginName;
            webapi_add_sql_param(ResourceStrings.co(929562156), ResourceStrings.co(929553357), 0).value = false;
            // Invoice id, amount and note are filled in only from a paid session of a ready QPay
            // control.
            if(is_qpay_ready && this.uQPay1!=null && uQPay1.is_paid)
            {
                webapi_add_sql_param(ResourceStrings.co(929562121), ResourceStrings.co(929553407), 100).value = uQPay1.qpay_invoice_id;
                webapi_add_sql_param(ResourceStrings.co(929562234), ResourceStrings.co(929553180), 0).value = uQPay1.qpay_amount;
                webapi_add_sql_param(ResourceStrings.co(929562199), ResourceStrings.co(929553407), 200).value = uQPay1.qpay_note;
            }
            else
            {
                // Without payment the same three names are still added, with no value assigned, so
                // the parameter list has the same names either way.
                webapi_add_sql_param(ResourceStrings.co(929562121), ResourceStrings.co(929553407), 100);
                webapi_add_sql_param(ResourceStrings.co(929562234), ResourceStrings.co(929553180), 0);
                webapi_add_sql_param(ResourceStrings.co(929562199), ResourceStrings.co(929553407), 200);
            }
            

            webapi_add_sql_param(ResourceStrings.co(929562182), ResourceStrings.co(929553357), 0).value = this.ckbUseCustomConfirmOption.Checked;
            webapi_add_sql_param(ResourceStrings.co(929562039), ResourceStrings.co(929553180), 0).value = this.tbLendAmount.Value;
            // Flags a lend amount that differs from the total; for example, a lend of 0 against a
            // total of 50000 sends true.
            webapi_add_sql_param(ResourceStrings.co(929562020), ResourceStrings.co(929553357), 0).value = this.tbLendAmount.Value != this.tbTuluhDun.Value;
            // A null tag still gets the parameter, with no value assigned.
            if (!PluginInterface.FormPlugin.NULL.Contains(this.tbOptionMessageHolderTagInput.EditValue))
            {
                webapi_add_sql_param(ResourceStrings.co(929562010), ResourceStrings.co(929548096), 0).value = this.tbOptionMessageHolderTagInput.EditValue;
            }
            else
            {
                webapi_add_sql_param(ResourceStrings.co(929562010), ResourceStrings.co(929548096), 0);
            }
            

            webapi_add_sql_param(ResourceStrings.co(929562106), ResourceStrings.co(929553407), 50).value = ConvertAsciiToUnicode(this.tbOptionBankAccountInput.Text.Trim());
            webapi_add_sql_param(ResourceStrings.co(929562065), ResourceStrings.co(929553407), 200).value = ConvertAsciiToUnicode(this.tbOptionBankNameInput.Text.Trim());
            webapi_add_sql_param(ResourceStrings.co(929562056), ResourceStrings.co(929553407), 50).value = ConvertAsciiToUnicode(this.tbOptionMessageInput.Text.Trim());
            webapi_add_sql_param(ResourceStrings.co(929561900), ResourceStrings.co(929553407), 50).value = ConvertAsciiToUnicode(this.tbOptionBankAccountHolderInput.Text.Trim());

            // The same global setting btnRefreshQR treats as not connected when it is -1.
            webapi_add_sql_param(ResourceStrings.co(929561871), ResourceStrings.co(929548096), 0).value = PluginInterface.FormPlugin.DefaultSettings.suulgats_id;
   
            // A failed confirmation shows its message if non-empty and returns, leaving
            // current_state_code and IsDBChanged as they were.
            Common_Output output02 = base.webapi_dbres_fill(ds,
                ResourceStrings.co(929561980), ResourceStrings.co(929547901),
                ResourceStrings.co(929548861), ResourceStrings.co(929559452));
            if(!output02.is_succeeded)
            {
                if(output02.msg!=string.Empty)
                {
                    PluginInterface.FormPlugin.SetOrShowErrMsg(output02.msg);
                }
                return ;
            }
            
			// Set only after the confirmation call succeeded.
			this.IsDBChanged=true;
			PluginInterface.FormPlugin.SetProcessMsg(ResourceStrings.co(929559527));
			
            // The state query is built by concatenating order_id into the query text; the first
            // column of its first row becomes current_state_code, and with no rows the previous
            // value stays.
            Common_Output output = base.webapi_dbres_fill(ds,
                ResourceStrings.co(929559340)+order_id.ToString()+ResourceStrings.co(929559212),
                ResourceStrings.co(929547901), ResourceStrings.co(929548861), ResourceStrings.co(929559188));
            if(!output.is_succeeded)
            {
                if(output.msg!=string.Empty)
                {
                    PluginInterface.FormPlugin.SetOrShowErrMsg(output.msg);
                }
                return ;
            }

            if (ds.Tables[ResourceStrings.co(929548861)].Rows.Count > 0)
            {
                this.current_state_code = ds.Tables[ResourceStrings.co(929548861)].Rows[0][0].ToString();
            }
		}

        private sealed partial class LoadingState
        {
            /// <summary>
            /// Carries the owner form, buyer code, results and messages used by the loading form's
            /// process and success callbacks; timer1_Tick reads BuyerCode back once ShowLoading
            /// returns.
            /// </summary>
            public FConfirmOrder Owner;
            public string BuyerCode;
            public System.Data.DataSet Results;
            public string StatusMessage;
            public string SuccessMessage;
        }

        private sealed partial class MemoBoundsState
        {
            /// <summary>
            /// Carries the bounds computed in the caption's TextChanged handler to the method
            /// posted through BeginInvoke.
            /// </summary>
            public FConfirmOrder Owner;
            public System.Drawing.Rectangle Bounds;
        }
        }
}
