namespace Sto_Order_Buy
{
    partial class PMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PMain));
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcTop = new DevExpress.XtraEditors.GroupControl();
            this.pnlLogo = new System.Windows.Forms.Panel();
            this.pnlHHtatga = new System.Windows.Forms.Panel();
            this.pnlBasketIcon = new System.Windows.Forms.Panel();
            this.lblBasketHint = new DevExpress.XtraEditors.LabelControl();
            this.lblBasketTitle = new DevExpress.XtraEditors.LabelControl();
            this.l_order_cost = new DevExpress.XtraEditors.LabelControl();
            this.lblProd = new DevExpress.XtraEditors.LabelControl();
            this.lblPartner = new DevExpress.XtraEditors.LabelControl();
            this.lueProd = new OrionLUE();
            this.luePartner = new OrionLUE();
            this.pictureLogo = new DevExpress.XtraEditors.PictureEdit();
            this.pnlPartnerInfo = new System.Windows.Forms.Panel();
            this.txtPartnerInfo = new DevExpress.XtraEditors.TextEdit();
            this.pnlCateg = new DevExpress.XtraEditors.GroupControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.dataGridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pnlCategHeader = new System.Windows.Forms.Panel();
            this.lblCategTitle = new DevExpress.XtraEditors.LabelControl();
            this.pnlReclamImg = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pGrid = new _ProductGrid();
            this.tLoadProgress = new System.Windows.Forms.Timer();
            this.tAlertCost = new System.Windows.Forms.Timer();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.reclamPanel = new _ReclamPanelHuge();
            this.tShowReclamImage = new System.Windows.Forms.Timer();
            this._workerLoadZurag = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.gcTop)).BeginInit();
            this.gcTop.SuspendLayout();
            this.pnlHHtatga.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo.Properties)).BeginInit();
            this.pnlPartnerInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPartnerInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCateg)).BeginInit();
            this.pnlCateg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.pnlCategHeader.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridColumn1
            // 
            this.gridColumn1.Name = ResourceStrings.co(929535967);
            // 
            // gridColumn2
            // 
            this.gridColumn2.Name = ResourceStrings.co(929535938);
            // 
            // gridColumn3
            // 
            this.gridColumn3.Name = ResourceStrings.co(929535803);
            // 
            // gridColumn4
            // 
            this.gridColumn4.Name = ResourceStrings.co(929535789);
            // 
            // gridColumn5
            // 
            this.gridColumn5.Name = ResourceStrings.co(929535772);
            // 
            // gcTop
            // 
            this.gcTop.Appearance.BackColor = System.Drawing.Color.White;
            this.gcTop.Appearance.Options.UseBackColor = true;
            this.gcTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gcTop.CaptionLocation = DevExpress.Utils.Locations.Right;
            this.gcTop.Controls.Add(this.pnlLogo);
            this.gcTop.Controls.Add(this.pnlHHtatga);
            this.gcTop.Controls.Add(this.lblProd);
            this.gcTop.Controls.Add(this.lblPartner);
            this.gcTop.Controls.Add(this.lueProd);
            this.gcTop.Controls.Add(this.luePartner);
            this.gcTop.Controls.Add(this.pictureLogo);
            this.gcTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcTop.Location = new System.Drawing.Point(0, 0);
            this.gcTop.Name = ResourceStrings.co(929535754);
            this.gcTop.ShowCaption = false;
            this.gcTop.Size = new System.Drawing.Size(1199, 130);
            this.gcTop.TabIndex = 5;
            this.gcTop.Text = ResourceStrings.co(929535846);
            // 
            // pnlLogo
            // 
            this.pnlLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.co(929535836))));
            this.pnlLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlLogo.Location = new System.Drawing.Point(19, 1);
            this.pnlLogo.Name = ResourceStrings.co(929562422);
            this.pnlLogo.Size = new System.Drawing.Size(171, 207);
            this.pnlLogo.TabIndex = 22;
            // 
            // pnlHHtatga
            // 
            this.pnlHHtatga.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.co(929535679))));
            this.pnlHHtatga.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlHHtatga.Controls.Add(this.pnlBasketIcon);
            this.pnlHHtatga.Controls.Add(this.lblBasketHint);
            this.pnlHHtatga.Controls.Add(this.lblBasketTitle);
            this.pnlHHtatga.Controls.Add(this.l_order_cost);
            this.pnlHHtatga.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlHHtatga.Location = new System.Drawing.Point(598, 45);
            this.pnlHHtatga.Name = ResourceStrings.co(929535647);
            this.pnlHHtatga.Size = new System.Drawing.Size(300, 70);
            this.pnlHHtatga.TabIndex = 16;
            this.pnlHHtatga.Click += new System.EventHandler(this.basket_picture_Click);
            // 
            // pnlBasketIcon
            // 
            this.pnlBasketIcon.BackColor = System.Drawing.Color.Transparent;
            this.pnlBasketIcon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.co(929535631))));
            this.pnlBasketIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlBasketIcon.Location = new System.Drawing.Point(0, 0);
            this.pnlBasketIcon.Name = ResourceStrings.co(929535723);
            this.pnlBasketIcon.Size = new System.Drawing.Size(70, 70);
            this.pnlBasketIcon.TabIndex = 18;
            // 
            // lblBasketHint
            // 
            this.lblBasketHint.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 10F);
            this.lblBasketHint.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblBasketHint.Location = new System.Drawing.Point(77, 38);
            this.lblBasketHint.Name = ResourceStrings.co(929546493);
            this.lblBasketHint.Size = new System.Drawing.Size(151, 16);
            this.lblBasketHint.TabIndex = 17;
            this.lblBasketHint.Text = ResourceStrings.co(929535687);
            // 
            // lblBasketTitle
            // 
            this.lblBasketTitle.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 11F, System.Drawing.FontStyle.Bold);
            this.lblBasketTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblBasketTitle.Location = new System.Drawing.Point(76, 15);
            this.lblBasketTitle.Name = ResourceStrings.co(929548204);
            this.lblBasketTitle.Size = new System.Drawing.Size(97, 18);
            this.lblBasketTitle.TabIndex = 16;
            this.lblBasketTitle.Text = ResourceStrings.co(929535530);
            // 
            // l_order_cost
            // 
            this.l_order_cost.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 12F, System.Drawing.FontStyle.Bold);
            this.l_order_cost.Appearance.ForeColor = System.Drawing.Color.Green;
            this.l_order_cost.Location = new System.Drawing.Point(179, 15);
            this.l_order_cost.Name = ResourceStrings.co(929535501);
            this.l_order_cost.Size = new System.Drawing.Size(19, 19);
            this.l_order_cost.TabIndex = 12;
            this.l_order_cost.Text = ResourceStrings.co(929535609);
            // 
            // lblProd
            // 
            this.lblProd.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F, System.Drawing.FontStyle.Bold);
            this.lblProd.Location = new System.Drawing.Point(196, 92);
            this.lblProd.Name = ResourceStrings.co(929554741);
            this.lblProd.Size = new System.Drawing.Size(64, 16);
            this.lblProd.TabIndex = 21;
            this.lblProd.Text = ResourceStrings.co(929535598);
            // 
            // lblPartner
            // 
            this.lblPartner.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F, System.Drawing.FontStyle.Bold);
            this.lblPartner.Location = new System.Drawing.Point(196, 57);
            this.lblPartner.Name = ResourceStrings.co(929554928);
            this.lblPartner.Size = new System.Drawing.Size(82, 16);
            this.lblPartner.TabIndex = 20;
            this.lblPartner.Text = ResourceStrings.co(929535559);
            // 
            // lueProd
            // 
            this.lueProd.AdditionalFilterColumns = string.Empty;
            this.lueProd.BackColor = System.Drawing.Color.White;
            this.lueProd.BorderColor = System.Drawing.Color.Silver;
            this.lueProd.BrowseModuleName = null;
            this.lueProd.ChosenValue = resources.GetObject(ResourceStrings.co(929535420));
            this.lueProd.DB_Query = string.Empty;
            this.lueProd.DisplayColumn = "branch_name";
            this.lueProd.DisplayText = string.Empty;
            this.lueProd.DropDown_Columns = string.Empty;
            this.lueProd.DropDown_Rows = 15;
            this.lueProd.EditorFont = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.lueProd.EmphasizeBackColor = System.Drawing.Color.White;
            this.lueProd.EmphasizeColumn = string.Empty;
            this.lueProd.EmphasizeFont = null;
            this.lueProd.EmphasizeTextColor = System.Drawing.Color.Black;
            this.lueProd.EmphasizeValue = string.Empty;
            this.lueProd.IsChooseValueOnEnterKey = false;
            this.lueProd.IsFilterByContains = true;
            this.lueProd.IsReadOnly = false;
            this.lueProd.IsShowBrowseButton = true;
            this.lueProd.IsShowCloseButton = false;
            this.lueProd.IsShowDropDownButton = false;
            this.lueProd.IsShowDropDownOnMouseClick = false;
            this.lueProd.Location = new System.Drawing.Point(285, 87);
            this.lueProd.Margin = new System.Windows.Forms.Padding(4);
            this.lueProd.Name = ResourceStrings.co(929535388);
            this.lueProd.NullValuePrompt = ResourceStrings.co(929535368);
            this.lueProd.PopupCurrentSize = new System.Drawing.Size(250, 100);
            this.lueProd.PopupMinSize = new System.Drawing.Size(250, 150);
            this.lueProd.PopupShowHeader = false;
            this.lueProd.Size = new System.Drawing.Size(271, 26);
            this.lueProd.TabIndex = 0;
            this.lueProd.ValueColumn = ResourceStrings.co(929549452);
            this.lueProd.ValueColumnType = typeof(string);
            this.lueProd.onTextKeyDown += new OrionLUE.OnTextKeyDown(this.lueProd_onTextKeyDown);
            this.lueProd.onDropDownList_Click += new OrionLUE.OnDropDownList_Click(this.lueProd_onDropDownList_Click);
            this.lueProd.onBrowseButton_Click += new OrionLUE.OnBrowseButton_Click(this.FindProducts);
            // 
            // luePartner
            // 
            this.luePartner.AdditionalFilterColumns = string.Empty;
            this.luePartner.BackColor = System.Drawing.Color.White;
            this.luePartner.BorderColor = System.Drawing.Color.Silver;
            this.luePartner.BrowseModuleName = null;
            this.luePartner.ChosenValue = resources.GetObject(ResourceStrings.co(929535467));
            this.luePartner.DB_Query = string.Empty;
            this.luePartner.DisplayColumn = "branch_name";
            this.luePartner.DisplayText = string.Empty;
            this.luePartner.DropDown_Columns = string.Empty;
            this.luePartner.DropDown_Rows = 30;
            this.luePartner.EditorFont = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.luePartner.EmphasizeBackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.luePartner.EmphasizeColumn = ResourceStrings.co(929535438);
            this.luePartner.EmphasizeFont = new System.Drawing.Font(ResourceStrings.co(929555208), 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.luePartner.EmphasizeTextColor = System.Drawing.Color.Blue;
            this.luePartner.EmphasizeValue = ResourceStrings.co(929535288);
            this.luePartner.IsChooseValueOnEnterKey = true;
            this.luePartner.IsFilterByContains = true;
            this.luePartner.IsReadOnly = false;
            this.luePartner.IsShowBrowseButton = false;
            this.luePartner.IsShowCloseButton = false;
            this.luePartner.IsShowDropDownButton = true;
            this.luePartner.IsShowDropDownOnMouseClick = false;
            this.luePartner.Location = new System.Drawing.Point(285, 53);
            this.luePartner.Margin = new System.Windows.Forms.Padding(4);
            this.luePartner.Name = ResourceStrings.co(929535277);
            this.luePartner.NullValuePrompt = "None";
            this.luePartner.PopupCurrentSize = new System.Drawing.Size(250, 100);
            this.luePartner.PopupMinSize = new System.Drawing.Size(250, 150);
            this.luePartner.PopupShowHeader = false;
            this.luePartner.Size = new System.Drawing.Size(271, 26);
            this.luePartner.TabIndex = 1;
            this.luePartner.ValueColumn = "branch_code";
            this.luePartner.ValueColumnType = typeof(string);
            this.luePartner.onValueChanged += new OrionLUE.OnValueChanged(this.luePartner_ValueChanged);
            // 
            // pictureLogo
            // 
            this.pictureLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureLogo.EditValue = resources.GetObject(ResourceStrings.co(929535260));
            this.pictureLogo.Location = new System.Drawing.Point(921, 43);
            this.pictureLogo.Name = ResourceStrings.co(929535359);
            this.pictureLogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureLogo.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureLogo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.pictureLogo.Size = new System.Drawing.Size(198, 70);
            this.pictureLogo.TabIndex = 10;
            // 
            // pnlPartnerInfo
            // 
            this.pnlPartnerInfo.AutoScroll = true;
            this.pnlPartnerInfo.Controls.Add(this.txtPartnerInfo);
            this.pnlPartnerInfo.Location = new System.Drawing.Point(9, 33);
            this.pnlPartnerInfo.Name = ResourceStrings.co(929560438);
            this.pnlPartnerInfo.Size = new System.Drawing.Size(285, 20);
            this.pnlPartnerInfo.TabIndex = 18;
            // 
            // txtPartnerInfo
            // 
            this.txtPartnerInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtPartnerInfo.EditValue = "";
            this.txtPartnerInfo.Location = new System.Drawing.Point(0, 0);
            this.txtPartnerInfo.Name = ResourceStrings.co(929535340);
            this.txtPartnerInfo.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.txtPartnerInfo.Properties.Appearance.Options.UseFont = true;
            this.txtPartnerInfo.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.txtPartnerInfo.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPartnerInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtPartnerInfo.Properties.ReadOnly = true;
            this.txtPartnerInfo.Size = new System.Drawing.Size(285, 20);
            this.txtPartnerInfo.TabIndex = 9;
            this.txtPartnerInfo.Visible = false;
            this.txtPartnerInfo.Click += new System.EventHandler(this.txtPartnerInfo_Click);
            // 
            // pnlCateg
            // 
            this.pnlCateg.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlCateg.CaptionLocation = DevExpress.Utils.Locations.Right;
            this.pnlCateg.Controls.Add(this.gridControl1);
            this.pnlCateg.Controls.Add(this.pnlCategHeader);
            this.pnlCateg.Controls.Add(this.pnlReclamImg);
            this.pnlCateg.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCateg.Location = new System.Drawing.Point(0, 130);
            this.pnlCateg.Name = ResourceStrings.co(929535303);
            this.pnlCateg.ShowCaption = false;
            this.pnlCateg.Size = new System.Drawing.Size(300, 581);
            this.pnlCateg.TabIndex = 6;
            this.pnlCateg.Text = ResourceStrings.co(929535846);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 56);
            this.gridControl1.LookAndFeel.SkinName = ResourceStrings.co(929535155);
            this.gridControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControl1.MainView = this.dataGridView1;
            this.gridControl1.Name = ResourceStrings.co(929535142);
            this.gridControl1.Size = new System.Drawing.Size(300, 525);
            this.gridControl1.TabIndex = 5;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dataGridView1,
            this.gridView2});
            this.gridControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseClick);
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.dataGridView1.ColumnPanelRowHeight = 35;
            this.dataGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName});
            this.dataGridView1.GridControl = this.gridControl1;
            this.dataGridView1.Name = ResourceStrings.co(929535125);
            this.dataGridView1.OptionsBehavior.Editable = false;
            this.dataGridView1.OptionsFilter.AllowFilterEditor = false;
            this.dataGridView1.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.dataGridView1.OptionsFilter.AllowMRUFilterList = false;
            this.dataGridView1.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.dataGridView1.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.dataGridView1.OptionsFilter.ShowAllTableValuesInCheckedFilterPopup = false;
            this.dataGridView1.OptionsSelection.MultiSelect = true;
            this.dataGridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.dataGridView1.OptionsView.ShowColumnHeaders = false;
            this.dataGridView1.OptionsView.ShowGroupPanel = false;
            this.dataGridView1.OptionsView.ShowIndicator = false;
            this.dataGridView1.RowHeight = 25;
            this.dataGridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.dataGridView1_FocusedRowChanged);
            // 
            // colName
            // 
            this.colName.AppearanceCell.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F);
            this.colName.AppearanceCell.Options.UseFont = true;
            this.colName.AppearanceHeader.BackColor = System.Drawing.Color.White;
            this.colName.AppearanceHeader.BackColor2 = System.Drawing.Color.White;
            this.colName.AppearanceHeader.BorderColor = System.Drawing.Color.White;
            this.colName.AppearanceHeader.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F, System.Drawing.FontStyle.Bold);
            this.colName.AppearanceHeader.ForeColor = System.Drawing.Color.RoyalBlue;
            this.colName.AppearanceHeader.Options.UseBackColor = true;
            this.colName.AppearanceHeader.Options.UseBorderColor = true;
            this.colName.AppearanceHeader.Options.UseFont = true;
            this.colName.AppearanceHeader.Options.UseForeColor = true;
            this.colName.AppearanceHeader.Options.UseTextOptions = true;
            this.colName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colName.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.colName.Caption = ResourceStrings.co(929535108);
            this.colName.FieldName = "branch_name";
            this.colName.Name = ResourceStrings.co(929535231);
            this.colName.OptionsColumn.AllowMove = false;
            this.colName.OptionsColumn.AllowSize = false;
            this.colName.OptionsFilter.AllowAutoFilter = false;
            this.colName.OptionsFilter.AllowFilter = false;
            this.colName.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, ResourceStrings.co(929535213), ResourceStrings.co(929535197))});
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 150;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.Name = ResourceStrings.co(929535030);
            // 
            // pnlCategHeader
            // 
            this.pnlCategHeader.Controls.Add(this.lblCategTitle);
            this.pnlCategHeader.Controls.Add(this.pnlPartnerInfo);
            this.pnlCategHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCategHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlCategHeader.Name = ResourceStrings.co(929546250);
            this.pnlCategHeader.Size = new System.Drawing.Size(300, 56);
            this.pnlCategHeader.TabIndex = 9;
            // 
            // lblCategTitle
            // 
            this.lblCategTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCategTitle.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929555208), 10F, System.Drawing.FontStyle.Bold);
            this.lblCategTitle.Appearance.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblCategTitle.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblCategTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCategTitle.Location = new System.Drawing.Point(9, 11);
            this.lblCategTitle.Name = ResourceStrings.co(929554873);
            this.lblCategTitle.Size = new System.Drawing.Size(285, 16);
            this.lblCategTitle.TabIndex = 5;
            this.lblCategTitle.Text = ResourceStrings.co(929535108);
            // 
            // pnlReclamImg
            // 
            this.pnlReclamImg.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReclamImg.Location = new System.Drawing.Point(0, 0);
            this.pnlReclamImg.Name = ResourceStrings.co(929535014);
            this.pnlReclamImg.Size = new System.Drawing.Size(300, 0);
            this.pnlReclamImg.TabIndex = 10;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.splitter1.Location = new System.Drawing.Point(300, 130);
            this.splitter1.Name = ResourceStrings.co(929534995);
            this.splitter1.Size = new System.Drawing.Size(5, 581);
            this.splitter1.TabIndex = 7;
            this.splitter1.TabStop = false;
            // 
            // pGrid
            // 
            this.pGrid.BackColor = System.Drawing.Color.White;
            this.pGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pGrid.Location = new System.Drawing.Point(0, 0);
            this.pGrid.Margin = new System.Windows.Forms.Padding(4);
            this.pGrid.Name = ResourceStrings.co(929534979);
            this.pGrid.Size = new System.Drawing.Size(894, 581);
            this.pGrid.TabIndex = 8;
            // 
            // tLoadProgress
            // 
            this.tLoadProgress.Tick += new System.EventHandler(this.tLoadProgress_Tick);
            // 
            // tAlertCost
            // 
            this.tAlertCost.Interval = 500;
            this.tAlertCost.Tick += new System.EventHandler(this.tAlertCost_Tick);
            // 
            // pnlMain
            // 
            this.pnlMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlMain.Controls.Add(this.reclamPanel);
            this.pnlMain.Controls.Add(this.pGrid);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(305, 130);
            this.pnlMain.Name = ResourceStrings.co(929535089);
            this.pnlMain.Size = new System.Drawing.Size(894, 581);
            this.pnlMain.TabIndex = 9;
            // 
            // reclamPanel
            // 
            this.reclamPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.reclamPanel.Location = new System.Drawing.Point(0, 0);
            this.reclamPanel.Name = ResourceStrings.co(929535073);
            this.reclamPanel.Size = new System.Drawing.Size(894, 0);
            this.reclamPanel.TabIndex = 9;
            // 
            // tShowReclamImage
            // 
            this.tShowReclamImage.Interval = 1000;
            this.tShowReclamImage.Tick += new System.EventHandler(this.tShowReclamImage_Tick);
            // 
            // _workerLoadZurag
            // 
            this._workerLoadZurag.WorkerSupportsCancellation = true;
            this._workerLoadZurag.DoWork += new System.ComponentModel.DoWorkEventHandler(this._workerLoadZurag_DoWork);
            this._workerLoadZurag.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._workerLoadZurag_RunWorkerCompleted);
            // 
            // PMain
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1199, 711);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlCateg);
            this.Controls.Add(this.gcTop);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = ResourceStrings.co(929535056);
            this.ShowIcon = false;
            this.Text = ResourceStrings.co(929535044);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PMain_FormClosed);
            this.Load += new System.EventHandler(this.PMain_Load);
            this.Shown += new System.EventHandler(this.PMain_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gcTop)).EndInit();
            this.gcTop.ResumeLayout(false);
            this.gcTop.PerformLayout();
            this.pnlHHtatga.ResumeLayout(false);
            this.pnlHHtatga.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo.Properties)).EndInit();
            this.pnlPartnerInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPartnerInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCateg)).EndInit();
            this.pnlCateg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.pnlCategHeader.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraEditors.GroupControl gcTop;
        private DevExpress.XtraEditors.GroupControl pnlCateg;
        private DevExpress.XtraEditors.TextEdit txtPartnerInfo;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView dataGridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.Splitter splitter1;
        private DevExpress.XtraEditors.PictureEdit pictureLogo;
        private DevExpress.XtraEditors.LabelControl l_order_cost;
        private _ProductGrid pGrid;
        private System.Windows.Forms.Timer tLoadProgress;
        private System.Windows.Forms.Panel pnlCategHeader;
        private DevExpress.XtraEditors.LabelControl lblCategTitle;
        private System.Windows.Forms.Panel pnlHHtatga;
        private DevExpress.XtraEditors.LabelControl lblBasketTitle;
        private System.Windows.Forms.Timer tAlertCost;
        private System.Windows.Forms.Panel pnlPartnerInfo;
        private DevExpress.XtraEditors.LabelControl lblBasketHint;
        private System.Windows.Forms.Panel pnlBasketIcon;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlReclamImg;
        private System.Windows.Forms.Timer tShowReclamImage;
        private System.ComponentModel.BackgroundWorker _workerLoadZurag;
        private OrionLUE luePartner;
        private OrionLUE lueProd;
        private DevExpress.XtraEditors.LabelControl lblProd;
        private DevExpress.XtraEditors.LabelControl lblPartner;
        private _ReclamPanelHuge reclamPanel;
        private System.Windows.Forms.Panel pnlLogo;
    }
}
