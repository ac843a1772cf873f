namespace InsuranceHelper
{
    partial class AccountMng
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ZXCL.WinFormUI.ZListBox ListBox;
        private ZXCL.WinFormUI.ZButton modify;
        private ZXCL.WinFormUI.ZButton Addto;
        private ZXCL.WinFormUI.ZButton Close;
        private ZXCL.WinFormUI.ZCheckBox zCheckBox1;
        private System.Windows.Forms.Label lbWait;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountMng));
            this.ListBox = new ZXCL.WinFormUI.ZListBox();
            this.modify = new ZXCL.WinFormUI.ZButton();
            this.Addto = new ZXCL.WinFormUI.ZButton();
            this.Close = new ZXCL.WinFormUI.ZButton();
            this.zCheckBox1 = new ZXCL.WinFormUI.ZCheckBox();
            this.lbWait = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ListBox
            // 
            this.ListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.ListBox.FormattingEnabled = true;
            this.ListBox.ImageSize = new System.Drawing.Size(15, 15);
            this.ListBox.ItemHeight = 23;
            this.ListBox.Location = new System.Drawing.Point(3, 35);
            this.ListBox.Name = "ListBox";
            this.ListBox.RemarksFont = new System.Drawing.Font("宋体", 7.5F);
            this.ListBox.Size = new System.Drawing.Size(278, 188);
            this.ListBox.TabIndex = 6;
            this.ListBox.TextFont = new System.Drawing.Font("微软雅黑", 10F);
            this.ListBox.SelectedIndexChanged += new System.EventHandler(this.ListBox_SelectedIndexChanged);
            // 
            // modify
            // 
            this.modify.BackColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.modify.BackColorMouseDown = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.modify.BackColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.modify.BorderColorFocus = System.Drawing.Color.Transparent;
            this.modify.BorderColorNormal = System.Drawing.Color.Transparent;
            this.modify.ForeColor = System.Drawing.Color.White;
            this.modify.Location = new System.Drawing.Point(14, 227);
            this.modify.Name = "modify";
            this.modify.Radius = 8;
            this.modify.Size = new System.Drawing.Size(75, 23);
            this.modify.TabIndex = 7;
            this.modify.Text = "修  改";
            this.modify.UseVisualStyleBackColor = true;
            this.modify.Visible = false;
            this.modify.Click += new System.EventHandler(this.modify_Click);
            // 
            // Addto
            // 
            this.Addto.BackColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.Addto.BackColorMouseDown = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.Addto.BackColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(152)))), ((int)(((byte)(152)))));
            this.Addto.BorderColorFocus = System.Drawing.Color.Transparent;
            this.Addto.BorderColorNormal = System.Drawing.Color.Transparent;
            this.Addto.ForeColor = System.Drawing.Color.White;
            this.Addto.Location = new System.Drawing.Point(104, 227);
            this.Addto.Name = "Addto";
            this.Addto.Radius = 8;
            this.Addto.Size = new System.Drawing.Size(75, 23);
            this.Addto.TabIndex = 8;
            this.Addto.Text = "添  加";
            this.Addto.UseVisualStyleBackColor = true;
            this.Addto.Visible = false;
            this.Addto.Click += new System.EventHandler(this.Addto_Click);
            // 
            // Close
            // 
            this.Close.BackColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(115)))), ((int)(((byte)(62)))));
            this.Close.BackColorMouseDown = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(115)))), ((int)(((byte)(62)))));
            this.Close.BackColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(149)))), ((int)(((byte)(80)))));
            this.Close.BorderColorFocus = System.Drawing.Color.Transparent;
            this.Close.BorderColorNormal = System.Drawing.Color.Transparent;
            this.Close.ForeColor = System.Drawing.Color.White;
            this.Close.Location = new System.Drawing.Point(192, 227);
            this.Close.Name = "Close";
            this.Close.Radius = 8;
            this.Close.Size = new System.Drawing.Size(75, 23);
            this.Close.TabIndex = 9;
            this.Close.Text = "关  闭";
            this.Close.UseVisualStyleBackColor = true;
            this.Close.Click += new System.EventHandler(this.Close_Click);
            // 
            // zCheckBox1
            // 
            this.zCheckBox1.AutoSize = true;
            this.zCheckBox1.Location = new System.Drawing.Point(14, 231);
            this.zCheckBox1.Name = "zCheckBox1";
            this.zCheckBox1.ShowInnerBox = false;
            this.zCheckBox1.Size = new System.Drawing.Size(96, 16);
            this.zCheckBox1.TabIndex = 10;
            this.zCheckBox1.Text = "记住我的选择";
            this.zCheckBox1.UseVisualStyleBackColor = true;
            this.zCheckBox1.CheckedChanged += new System.EventHandler(this.zCheckBox1_CheckedChanged);
            // 
            // lbWait
            // 
            this.lbWait.AutoSize = true;
            this.lbWait.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbWait.Location = new System.Drawing.Point(25, 60);
            this.lbWait.Name = "lbWait";
            this.lbWait.Size = new System.Drawing.Size(80, 16);
            this.lbWait.TabIndex = 11;
            this.lbWait.Text = "请等待...";
            // 
            // AccountMng
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CaptionColorStart = System.Drawing.Color.Turquoise;
            this.CaptionTextColor = System.Drawing.Color.Red;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.ListBox);
            this.Controls.Add(this.lbWait);
            this.Controls.Add(this.zCheckBox1);
            this.Controls.Add(this.Close);
            this.Controls.Add(this.Addto);
            this.Controls.Add(this.modify);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AccountMng";
            this.Resizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请选择工号密码";
            this.Load += new System.EventHandler(this.SearchMan_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
