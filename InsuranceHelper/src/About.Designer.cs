namespace InsuranceHelper
{
    partial class About
    {
        /// <summary>
        /// 必须的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(229, 241);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "1.0.0.0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.label2.Location = new System.Drawing.Point(48, 140);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label2.Size = new System.Drawing.Size(178, 21);
            this.label2.TabIndex = 7;
            this.label2.Text = "保险应用服务平台";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(50, 218);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(173, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "(c) 某示例企业";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::InsuranceHelper.Properties.Resources.icon;
            this.pictureBox1.Location = new System.Drawing.Point(108, 53);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(60, 60);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.CloseBoxColor.BackColorHover = System.Drawing.Color.Red;
            this.CloseBoxColor.BackColorNormal = System.Drawing.Color.Transparent;
            this.CloseBoxColor.BackColorPress = System.Drawing.Color.OrangeRed;
            this.CloseBoxColor.ForeColorHover = System.Drawing.Color.White;
            this.CloseBoxColor.ForeColorNormal = System.Drawing.Color.Black;
            this.CloseBoxColor.ForeColorPress = System.Drawing.Color.White;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximizeBoxColor.BackColorHover = System.Drawing.Color.CornflowerBlue;
            this.MaximizeBoxColor.BackColorNormal = System.Drawing.Color.Transparent;
            this.MaximizeBoxColor.BackColorPress = System.Drawing.Color.RoyalBlue;
            this.MaximizeBoxColor.ForeColorHover = System.Drawing.Color.White;
            this.MaximizeBoxColor.ForeColorNormal = System.Drawing.Color.Black;
            this.MaximizeBoxColor.ForeColorPress = System.Drawing.Color.White;
            this.MinimizeBox = false;
            this.MinimizeBoxColor.BackColorHover = System.Drawing.Color.CornflowerBlue;
            this.MinimizeBoxColor.BackColorNormal = System.Drawing.Color.Transparent;
            this.MinimizeBoxColor.BackColorPress = System.Drawing.Color.RoyalBlue;
            this.MinimizeBoxColor.ForeColorHover = System.Drawing.Color.White;
            this.MinimizeBoxColor.ForeColorNormal = System.Drawing.Color.Black;
            this.MinimizeBoxColor.ForeColorPress = System.Drawing.Color.White;
            this.Name = "About";
            this.Resizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "关于";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
