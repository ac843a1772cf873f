using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZXCL.WinFormUI;

namespace InsuranceHelper
{
    partial class ErrorWin
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only dispose the designer components when called from Dispose(), not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form releases its own handle and controls whatever path was taken above.
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorWin));
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.lbSaveError = new System.Windows.Forms.LinkLabel();
            this.button1 = new ZXCL.WinFormUI.ZButton();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Location = new System.Drawing.Point(4, 32);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(279, 213);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // lbSaveError
            // 
            this.lbSaveError.ActiveLinkColor = System.Drawing.Color.DeepSkyBlue;
            this.lbSaveError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbSaveError.AutoSize = true;
            this.lbSaveError.LinkColor = System.Drawing.Color.DodgerBlue;
            this.lbSaveError.Location = new System.Drawing.Point(9, 255);
            this.lbSaveError.Name = "lbSaveError";
            this.lbSaveError.Size = new System.Drawing.Size(77, 12);
            this.lbSaveError.TabIndex = 2;
            this.lbSaveError.TabStop = true;
            this.lbSaveError.Text = "保存错误信息";
            this.lbSaveError.VisitedLinkColor = System.Drawing.Color.DodgerBlue;
            this.lbSaveError.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbSaveError_LinkClicked);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColorHover = System.Drawing.Color.FromArgb(92, 148, 222);
            this.button1.BackColorMouseDown = System.Drawing.Color.FromArgb(20, 71, 141);
            this.button1.BackColorNormal = System.Drawing.Color.LightBlue;
            this.button1.BorderColorFocus = System.Drawing.Color.Transparent;
            this.button1.BorderColorNormal = System.Drawing.Color.Transparent;
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(205, 250);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(71, 23);
            this.button1.TabIndex = 111;
            this.button1.Text = "确认";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ErrorWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CaptionColorStart = System.Drawing.Color.LightBlue;
            this.ClientSize = new System.Drawing.Size(288, 276);
            this.CloseBoxColor.BackColorHover = System.Drawing.Color.Red;
            this.CloseBoxColor.BackColorNormal = System.Drawing.Color.Transparent;
            this.CloseBoxColor.BackColorPress = System.Drawing.Color.OrangeRed;
            this.CloseBoxColor.ForeColorHover = System.Drawing.Color.White;
            this.CloseBoxColor.ForeColorNormal = System.Drawing.Color.Black;
            this.CloseBoxColor.ForeColorPress = System.Drawing.Color.White;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.lbSaveError);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBoxColor.BackColorHover = System.Drawing.Color.CornflowerBlue;
            this.MaximizeBoxColor.BackColorNormal = System.Drawing.Color.Transparent;
            this.MaximizeBoxColor.BackColorPress = System.Drawing.Color.RoyalBlue;
            this.MaximizeBoxColor.ForeColorHover = System.Drawing.Color.White;
            this.MaximizeBoxColor.ForeColorNormal = System.Drawing.Color.Black;
            this.MaximizeBoxColor.ForeColorPress = System.Drawing.Color.White;
            this.MinimizeBoxColor.BackColorHover = System.Drawing.Color.CornflowerBlue;
            this.MinimizeBoxColor.BackColorNormal = System.Drawing.Color.Transparent;
            this.MinimizeBoxColor.BackColorPress = System.Drawing.Color.RoyalBlue;
            this.MinimizeBoxColor.ForeColorHover = System.Drawing.Color.White;
            this.MinimizeBoxColor.ForeColorNormal = System.Drawing.Color.Black;
            this.MinimizeBoxColor.ForeColorPress = System.Drawing.Color.White;
            this.Name = "ErrorWin";
            this.ShowIconOnCaptionon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "提示";
            this.Load += new System.EventHandler(this.ErrorWin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// These fields are created in InitializeComponent, so they exist before the Load handler
        /// runs.
        /// </summary>
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.LinkLabel lbSaveError;
        private ZButton button1;
    
    }
}
