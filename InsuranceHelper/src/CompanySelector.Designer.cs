namespace InsuranceHelper
{
    partial class CompanySelector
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompanySelector));
            this.label1 = new System.Windows.Forms.Label();
            this.labelChanel = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbRefresh = new System.Windows.Forms.LinkLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.plStatus = new System.Windows.Forms.FlowLayoutPanel();
            this.lbStatus = new System.Windows.Forms.Label();
            this.channelListBox = new InsuranceHelper.ListBoxEx();
            this.companyListBox = new InsuranceHelper.ListBoxEx();
            this.titleBar1 = new InsuranceHelper.TitleBar();
            this.lkRestore = new System.Windows.Forms.LinkLabel();
            this.plStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "保险公司";
            // 
            // labelChanel
            // 
            this.labelChanel.AutoSize = true;
            this.labelChanel.Location = new System.Drawing.Point(259, 37);
            this.labelChanel.Name = "labelChanel";
            this.labelChanel.Size = new System.Drawing.Size(53, 12);
            this.labelChanel.TabIndex = 1;
            this.labelChanel.Text = "渠    道";
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.btnOk.Enabled = false;
            this.btnOk.FlatAppearance.BorderColor = System.Drawing.Color.DodgerBlue;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.Location = new System.Drawing.Point(179, 475);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(150, 28);
            this.btnOk.TabIndex = 12;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(391, 475);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.button2_Click);
            // 
            // lbRefresh
            // 
            this.lbRefresh.ActiveLinkColor = System.Drawing.Color.SteelBlue;
            this.lbRefresh.AutoSize = true;
            this.lbRefresh.LinkColor = System.Drawing.Color.RoyalBlue;
            this.lbRefresh.Location = new System.Drawing.Point(212, 38);
            this.lbRefresh.Name = "lbRefresh";
            this.lbRefresh.Size = new System.Drawing.Size(29, 12);
            this.lbRefresh.TabIndex = 7;
            this.lbRefresh.TabStop = true;
            this.lbRefresh.Text = "刷新";
            this.lbRefresh.VisitedLinkColor = System.Drawing.Color.DodgerBlue;
            this.lbRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbRefresh_LinkClicked);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.GrayText;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 28);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1, 487);
            this.panel3.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.GrayText;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 515);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(503, 1);
            this.panel1.TabIndex = 16;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.GrayText;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(503, 28);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1, 488);
            this.panel2.TabIndex = 17;
            // 
            // plStatus
            // 
            this.plStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.plStatus.Controls.Add(this.lbStatus);
            this.plStatus.Location = new System.Drawing.Point(147, 150);
            this.plStatus.Name = "plStatus";
            this.plStatus.Padding = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.plStatus.Size = new System.Drawing.Size(200, 100);
            this.plStatus.TabIndex = 18;
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new System.Drawing.Point(13, 10);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(47, 12);
            this.lbStatus.TabIndex = 0;
            this.lbStatus.Text = "loading";
            // 
            // channelListBox
            // 
            this.channelListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.channelListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.channelListBox.FormattingEnabled = true;
            this.channelListBox.Location = new System.Drawing.Point(261, 56);
            this.channelListBox.Name = "channelListBox";
            this.channelListBox.Size = new System.Drawing.Size(230, 400);
            this.channelListBox.TabIndex = 0;
            this.channelListBox.Visible = false;
            this.channelListBox.SelectedIndexChanged += new System.EventHandler(this.channelList_SelectedIndexChanged);
            // 
            // companyListBox
            // 
            this.companyListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.companyListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.companyListBox.FormattingEnabled = true;
            this.companyListBox.Location = new System.Drawing.Point(14, 56);
            this.companyListBox.Name = "companyListBox";
            this.companyListBox.Size = new System.Drawing.Size(230, 400);
            this.companyListBox.TabIndex = 0;
            this.companyListBox.Visible = false;
            this.companyListBox.SelectedIndexChanged += new System.EventHandler(this.companyList_SelectedIndexChanged);
            // 
            // titleBar1
            // 
            this.titleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBar1.Location = new System.Drawing.Point(0, 0);
            this.titleBar1.Name = "titleBar1";
            this.titleBar1.Size = new System.Drawing.Size(504, 28);
            this.titleBar1.TabIndex = 13;
            this.titleBar1.TextEdit = "选择保险公司";
            // 
            // lkRestore
            // 
            this.lkRestore.ActiveLinkColor = System.Drawing.Color.SteelBlue;
            this.lkRestore.AutoSize = true;
            this.lkRestore.LinkColor = System.Drawing.Color.RoyalBlue;
            this.lkRestore.Location = new System.Drawing.Point(12, 484);
            this.lkRestore.Name = "lkRestore";
            this.lkRestore.Size = new System.Drawing.Size(77, 12);
            this.lkRestore.TabIndex = 7;
            this.lkRestore.TabStop = true;
            this.lkRestore.Text = "清除默认设置";
            this.lkRestore.VisitedLinkColor = System.Drawing.Color.DodgerBlue;
            this.lkRestore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkRestore_LinkClicked);
            // 
            // CompanySelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(504, 516);
            this.Controls.Add(this.plStatus);
            this.Controls.Add(this.channelListBox);
            this.Controls.Add(this.companyListBox);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lkRestore);
            this.Controls.Add(this.lbRefresh);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.labelChanel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.titleBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "CompanySelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择保险公司";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CompanySelectorForIE_FormClosing);
            this.Load += new System.EventHandler(this.CompanySelector_Load);
            this.plStatus.ResumeLayout(false);
            this.plStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelChanel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.LinkLabel lbRefresh;
        private TitleBar titleBar1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private ListBoxEx companyListBox;
        private ListBoxEx channelListBox;
        private System.Windows.Forms.FlowLayoutPanel plStatus;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.LinkLabel lkRestore;
    }
}
