namespace Sto_Order_Buy {
    partial class OrionLUE {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrionLUE));
            this.btDropDown = new DevExpress.XtraEditors.SimpleButton();
            this.DropDown_grid = new DevExpress.XtraGrid.GridControl();
            this.DropDown_view = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.GridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TheTextEditor = new DevExpress.XtraEditors.TextEdit();
            this.btBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.PanelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.PanelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.PanelControl3 = new System.Windows.Forms.Panel();
            this.PanelLeft = new System.Windows.Forms.Panel();
            this.PanelRight = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.DropDown_grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DropDown_view)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TheTextEditor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelControl1)).BeginInit();
            this.PanelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelControl2)).BeginInit();
            this.PanelControl2.SuspendLayout();
            this.PanelControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDropDown
            // 
            this.btDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btDropDown.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.btDropDown.Appearance.Options.UseBackColor = true;
            this.btDropDown.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btDropDown.Image = ((System.Drawing.Image)(resources.GetObject("btDropDown.Image")));
            this.btDropDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btDropDown.Location = new System.Drawing.Point(0, 0);
            this.btDropDown.Name = "btDropDown";
            this.btDropDown.Size = new System.Drawing.Size(20, 18);
            this.btDropDown.TabIndex = 7;
            this.btDropDown.TabStop = false;
            this.btDropDown.Click += new System.EventHandler(this.btDropDown_Click);
            // 
            // DropDown_grid
            // 
            this.DropDown_grid.Location = new System.Drawing.Point(0, 24);
            this.DropDown_grid.MainView = this.DropDown_view;
            this.DropDown_grid.Name = "DropDown_grid";
            this.DropDown_grid.Size = new System.Drawing.Size(352, 200);
            this.DropDown_grid.TabIndex = 1;
            this.DropDown_grid.TabStop = false;
            this.DropDown_grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DropDown_view});
            this.DropDown_grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DropGrid_KeyDown);
            this.DropDown_grid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DropGrid_MouseClick);
            // 
            // DropDown_view
            // 
            this.DropDown_view.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.GridColumn1,
            this.GridColumn2});
            this.DropDown_view.GridControl = this.DropDown_grid;
            this.DropDown_view.Name = "DropDown_view";
            this.DropDown_view.OptionsBehavior.AutoPopulateColumns = false;
            this.DropDown_view.OptionsBehavior.Editable = false;
            this.DropDown_view.OptionsFilter.AllowColumnMRUFilterList = false;
            this.DropDown_view.OptionsFilter.AllowFilterEditor = false;
            this.DropDown_view.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.DropDown_view.OptionsFilter.AllowMRUFilterList = false;
            this.DropDown_view.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.DropDown_view.OptionsView.ColumnAutoWidth = false;
            this.DropDown_view.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.DropDown_view.OptionsView.ShowGroupPanel = false;
            this.DropDown_view.OptionsView.ShowIndicator = false;
            this.DropDown_view.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.DropDown_view_CustomDrawCell);
            this.DropDown_view.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.DropDown_view_RowStyle);
            this.DropDown_view.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DropDown_view_MouseMove);
            // 
            // GridColumn1
            // 
            this.GridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.GridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GridColumn1.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.GridColumn1.Caption = "代號";
            this.GridColumn1.FieldName = "代號";
            this.GridColumn1.Name = "GridColumn1";
            this.GridColumn1.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.GridColumn1.OptionsColumn.AllowMove = false;
            this.GridColumn1.OptionsColumn.AllowShowHide = false;
            this.GridColumn1.OptionsFilter.AllowAutoFilter = false;
            this.GridColumn1.OptionsFilter.AllowFilter = false;
            this.GridColumn1.Visible = true;
            this.GridColumn1.VisibleIndex = 0;
            this.GridColumn1.Width = 100;
            // 
            // GridColumn2
            // 
            this.GridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.GridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GridColumn2.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.GridColumn2.Caption = "名稱";
            this.GridColumn2.FieldName = "名稱";
            this.GridColumn2.Name = "GridColumn2";
            this.GridColumn2.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.GridColumn2.OptionsColumn.AllowMove = false;
            this.GridColumn2.OptionsColumn.AllowShowHide = false;
            this.GridColumn2.OptionsFilter.AllowAutoFilter = false;
            this.GridColumn2.OptionsFilter.AllowFilter = false;
            this.GridColumn2.Visible = true;
            this.GridColumn2.VisibleIndex = 1;
            this.GridColumn2.Width = 200;
            // 
            // TheTextEditor
            // 
            this.TheTextEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TheTextEditor.Location = new System.Drawing.Point(0, 3);
            this.TheTextEditor.Name = "TheTextEditor";
            this.TheTextEditor.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.TheTextEditor.Properties.Appearance.Options.UseBackColor = true;
            this.TheTextEditor.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.TheTextEditor.Size = new System.Drawing.Size(169, 18);
            this.TheTextEditor.TabIndex = 0;
            this.TheTextEditor.EditValueChanged += new System.EventHandler(this.TheTextEditor_EditValueChanged);
            this.TheTextEditor.Enter += new System.EventHandler(this.TheTextEditor_Enter);
            this.TheTextEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TheTextEditor_KeyDown);
            this.TheTextEditor.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TheTextEditor_KeyUp);
            this.TheTextEditor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TheTextEditor_MouseUp);
            // 
            // btBrowse
            // 
            this.btBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btBrowse.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.btBrowse.Appearance.Options.UseBackColor = true;
            this.btBrowse.Appearance.Options.UseTextOptions = true;
            this.btBrowse.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btBrowse.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btBrowse.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btBrowse.Location = new System.Drawing.Point(21, 0);
            this.btBrowse.Name = "btBrowse";
            this.btBrowse.Size = new System.Drawing.Size(20, 18);
            this.btBrowse.TabIndex = 8;
            this.btBrowse.TabStop = false;
            this.btBrowse.Text = "︿";
            this.btBrowse.Click += new System.EventHandler(this.btBrowse_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btClose.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.btClose.Appearance.Options.UseBackColor = true;
            this.btClose.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btClose.Image = ((System.Drawing.Image)(resources.GetObject("btClose.Image")));
            this.btClose.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btClose.Location = new System.Drawing.Point(42, 0);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(20, 18);
            this.btClose.TabIndex = 9;
            this.btClose.TabStop = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // PanelControl1
            // 
            this.PanelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.PanelControl1.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.PanelControl1.Appearance.Options.UseBackColor = true;
            this.PanelControl1.Appearance.Options.UseBorderColor = true;
            this.PanelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PanelControl1.Controls.Add(this.btClose);
            this.PanelControl1.Controls.Add(this.btDropDown);
            this.PanelControl1.Controls.Add(this.btBrowse);
            this.PanelControl1.Location = new System.Drawing.Point(170, 3);
            this.PanelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.PanelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.PanelControl1.Name = "PanelControl1";
            this.PanelControl1.Size = new System.Drawing.Size(62, 18);
            this.PanelControl1.TabIndex = 1;
            // 
            // PanelControl2
            // 
            this.PanelControl2.Appearance.BackColor = System.Drawing.Color.White;
            this.PanelControl2.Appearance.BorderColor = System.Drawing.Color.Silver;
            this.PanelControl2.Appearance.Options.UseBackColor = true;
            this.PanelControl2.Appearance.Options.UseBorderColor = true;
            this.PanelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PanelControl2.Controls.Add(this.PanelControl3);
            this.PanelControl2.Controls.Add(this.PanelRight);
            this.PanelControl2.Controls.Add(this.PanelLeft);
            this.PanelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelControl2.Location = new System.Drawing.Point(0, 0);
            this.PanelControl2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.PanelControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.PanelControl2.Name = "PanelControl2";
            this.PanelControl2.Size = new System.Drawing.Size(258, 24);
            this.PanelControl2.TabIndex = 0;
            // 
            // PanelControl3
            // 
            this.PanelControl3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.PanelControl3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.PanelControl3.Controls.Add(this.TheTextEditor);
            this.PanelControl3.Controls.Add(this.PanelControl1);
            this.PanelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelControl3.Location = new System.Drawing.Point(13, 0);
            this.PanelControl3.Name = "PanelControl3";
            this.PanelControl3.Size = new System.Drawing.Size(232, 24);
            this.PanelControl3.TabIndex = 0;
            // 
            // PanelLeft
            // 
            this.PanelLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PanelLeft.BackgroundImage")));
            this.PanelLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.PanelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanelLeft.Location = new System.Drawing.Point(0, 0);
            this.PanelLeft.Name = "PanelLeft";
            this.PanelLeft.Size = new System.Drawing.Size(13, 24);
            this.PanelLeft.TabIndex = 2;
            // 
            // PanelRight
            // 
            this.PanelRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PanelRight.BackgroundImage")));
            this.PanelRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.PanelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.PanelRight.Location = new System.Drawing.Point(245, 0);
            this.PanelRight.Name = "PanelRight";
            this.PanelRight.Size = new System.Drawing.Size(13, 24);
            this.PanelRight.TabIndex = 1;
            // 
            // OrionLUE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.PanelControl2);
            this.Controls.Add(this.DropDown_grid);
            this.Name = "OrionLUE";
            this.Size = new System.Drawing.Size(258, 24);
            ((System.ComponentModel.ISupportInitialize)(this.DropDown_grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DropDown_view)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TheTextEditor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelControl1)).EndInit();
            this.PanelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelControl2)).EndInit();
            this.PanelControl2.ResumeLayout(false);
            this.PanelControl3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public DevExpress.XtraEditors.SimpleButton btDropDown;
        public DevExpress.XtraEditors.SimpleButton btBrowse;
        public DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridview;
        private DevExpress.XtraGrid.Columns.GridColumn GridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn GridColumn2;
        private DevExpress.XtraEditors.TextEdit m_texteditor;
        private DevExpress.XtraEditors.PanelControl PanelControl1;
        private DevExpress.XtraGrid.GridControl m_griddata;
        private DevExpress.XtraEditors.PanelControl PanelControl2;
        private System.Windows.Forms.Panel PanelLeft;
        private System.Windows.Forms.Panel PanelRight;
        private System.Windows.Forms.Panel PanelControl3;

    }
}
