namespace Sto_Order_Buy
{
    partial class FBasket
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FBasket));
            this.panel2 = new System.Windows.Forms.Panel();
            this.bk_Delete = new DevExpress.XtraEditors.SimpleButton();
            this.btPay = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tbTuluhDun = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelBody = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textEdit2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTuluhDun.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.bk_Delete);
            this.panel2.Controls.Add(this.btPay);
            this.panel2.Controls.Add(this.labelControl2);
            this.panel2.Controls.Add(this.tbTuluhDun);
            this.panel2.Controls.Add(this.labelControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 505);
            this.panel2.Name = ResourceStrings.co(929546524);
            this.panel2.Size = new System.Drawing.Size(984, 100);
            this.panel2.TabIndex = 7;
            // 
            // bk_Delete
            // 
            this.bk_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bk_Delete.Appearance.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.bk_Delete.Appearance.BackColor2 = System.Drawing.Color.FromArgb(192, 255, 192);
            this.bk_Delete.Appearance.BorderColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.bk_Delete.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 12F, System.Drawing.FontStyle.Bold);
            this.bk_Delete.Appearance.ForeColor = System.Drawing.Color.Black;
            this.bk_Delete.Appearance.Options.UseBackColor = true;
            this.bk_Delete.Appearance.Options.UseBorderColor = true;
            this.bk_Delete.Appearance.Options.UseFont = true;
            this.bk_Delete.Appearance.Options.UseForeColor = true;
            this.bk_Delete.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.bk_Delete.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.co(929546610))));
            this.bk_Delete.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.bk_Delete.Location = new System.Drawing.Point(871, 47);
            this.bk_Delete.Name = ResourceStrings.co(929546600);
            this.bk_Delete.Size = new System.Drawing.Size(30, 30);
            this.bk_Delete.TabIndex = 17;
            this.bk_Delete.ToolTip = ResourceStrings.co(929546564);
            this.bk_Delete.Click += new System.EventHandler(this.bk_Delete_Click);
            // 
            // btPay
            // 
            this.btPay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btPay.Appearance.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btPay.Appearance.BackColor2 = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btPay.Appearance.BorderColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btPay.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 12F, System.Drawing.FontStyle.Bold);
            this.btPay.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btPay.Appearance.Options.UseBackColor = true;
            this.btPay.Appearance.Options.UseBorderColor = true;
            this.btPay.Appearance.Options.UseFont = true;
            this.btPay.Appearance.Options.UseForeColor = true;
            this.btPay.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btPay.Location = new System.Drawing.Point(641, 47);
            this.btPay.Name = ResourceStrings.co(929546391);
            this.btPay.Size = new System.Drawing.Size(224, 30);
            this.btPay.TabIndex = 16;
            this.btPay.Text = ResourceStrings.co(929546372);
            this.btPay.Click += new System.EventHandler(this.btPay_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 10F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelControl2.Location = new System.Drawing.Point(852, 20);
            this.labelControl2.Name = ResourceStrings.co(929546493);
            this.labelControl2.Size = new System.Drawing.Size(12, 16);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "*";
            // 
            // tbTuluhDun
            // 
            this.tbTuluhDun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTuluhDun.Location = new System.Drawing.Point(730, 13);
            this.tbTuluhDun.Name = ResourceStrings.co(929546473);
            this.tbTuluhDun.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 15F);
            this.tbTuluhDun.Properties.Appearance.ForeColor = System.Drawing.Color.Maroon;
            this.tbTuluhDun.Properties.Appearance.Options.UseFont = true;
            this.tbTuluhDun.Properties.Appearance.Options.UseForeColor = true;
            this.tbTuluhDun.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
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
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 10F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelControl1.Location = new System.Drawing.Point(641, 20);
            this.labelControl1.Name = ResourceStrings.co(929546290);
            this.labelControl1.Size = new System.Drawing.Size(83, 16);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = ResourceStrings.co(929546276);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panelBody
            // 
            this.panelBody.AutoScroll = true;
            this.panelBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBody.Location = new System.Drawing.Point(0, 43);
            this.panelBody.Name = ResourceStrings.co(929546247);
            this.panelBody.Size = new System.Drawing.Size(984, 462);
            this.panelBody.TabIndex = 8;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textEdit2);
            this.panel1.Controls.Add(this.labelControl4);
            this.panel1.Controls.Add(this.textEdit1);
            this.panel1.Controls.Add(this.labelControl3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = ResourceStrings.co(929546250);
            this.panel1.Size = new System.Drawing.Size(984, 43);
            this.panel1.TabIndex = 0;
            // 
            // textEdit2
            // 
            this.textEdit2.Location = new System.Drawing.Point(421, 11);
            this.textEdit2.Name = ResourceStrings.co(929546365);
            this.textEdit2.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 10F, System.Drawing.FontStyle.Bold);
            this.textEdit2.Properties.Appearance.Options.UseFont = true;
            this.textEdit2.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.textEdit2.Size = new System.Drawing.Size(256, 22);
            this.textEdit2.TabIndex = 9;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 10F, System.Drawing.FontStyle.Bold);
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelControl4.Location = new System.Drawing.Point(323, 14);
            this.labelControl4.Name = ResourceStrings.co(929546348);
            this.labelControl4.Size = new System.Drawing.Size(92, 16);
            this.labelControl4.TabIndex = 8;
            this.labelControl4.Text = ResourceStrings.co(929546328);
            // 
            // textEdit1
            // 
            this.textEdit1.Location = new System.Drawing.Point(150, 11);
            this.textEdit1.Name = ResourceStrings.co(929548217);
            this.textEdit1.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 10F, System.Drawing.FontStyle.Bold);
            this.textEdit1.Properties.Appearance.Options.UseFont = true;
            this.textEdit1.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.textEdit1.Size = new System.Drawing.Size(152, 22);
            this.textEdit1.TabIndex = 7;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font(ResourceStrings.co(929546510), 10F, System.Drawing.FontStyle.Bold);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelControl3.Location = new System.Drawing.Point(23, 14);
            this.labelControl3.Name = ResourceStrings.co(929548204);
            this.labelControl3.Size = new System.Drawing.Size(121, 16);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = ResourceStrings.co(929548184);
            // 
            // FBasket
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 605);
            this.Controls.Add(this.panelBody);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = ResourceStrings.co(929548259);
            this.ShowIcon = false;
            this.Text = ResourceStrings.co(929548245);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FBasket_FormClosed);
            this.Load += new System.EventHandler(this.FBasket_Load);
            this.Shown += new System.EventHandler(this.FBasket_Shown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTuluhDun.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panelBody;
        private DevExpress.XtraEditors.CalcEdit tbTuluhDun;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btPay;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit textEdit2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton bk_Delete;
    }
}
