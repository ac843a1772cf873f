using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZXCL.WinFormUI;

namespace InsuranceHelper
{
    partial class HelpWin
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
            // Components are released only on explicit disposal, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always chain to the base so the form's window resources are freed.
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpWin));
            this.lbCompanyName = new System.Windows.Forms.Label();
            this.rtbHelpText = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // lbCompanyName
            // 
            this.lbCompanyName.AutoSize = true;
            this.lbCompanyName.Location = new System.Drawing.Point(7, 39);
            this.lbCompanyName.Name = "lbCompanyName";
            this.lbCompanyName.Size = new System.Drawing.Size(53, 12);
            this.lbCompanyName.TabIndex = 0;
            this.lbCompanyName.Text = "使用说明";
            // 
            // rtbHelpText
            // 
            this.rtbHelpText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbHelpText.BackColor = System.Drawing.Color.White;
            this.rtbHelpText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbHelpText.Location = new System.Drawing.Point(8, 57);
            this.rtbHelpText.Name = "rtbHelpText";
            this.rtbHelpText.ReadOnly = true;
            this.rtbHelpText.Size = new System.Drawing.Size(457, 280);
            this.rtbHelpText.TabIndex = 0;
            this.rtbHelpText.Text = "还没有帮助文档，请联系开发人员添加相应保险公司帮助文档";
            // 
            // HelpWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(480, 350);
            this.Controls.Add(this.rtbHelpText);
            this.Controls.Add(this.lbCompanyName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpWin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "使用帮助";
            this.Load += new System.EventHandler(this.HelpWin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The label shows the insurer's help title, and the read-only box shows the help text.
        /// Both are filled during Load.
        /// </summary>
        private System.Windows.Forms.Label lbCompanyName;
        private System.Windows.Forms.RichTextBox rtbHelpText;
    }
}
