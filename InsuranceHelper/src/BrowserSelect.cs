/*
 * A borderless dialog that lists web browsers found in the Windows registry and returns the chosen
 * browser's path. On load, getWebBrowser fills webBrowsers from two registry locations, and the
 * combo box shows one item per entry. The button stores the selected item's value in Result and
 * closes the form with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Win32;

namespace InsuranceHelper
{
    public class BrowserSelect : ZXCL.WinFormUI.ZForm
    {
        private System.ComponentModel.IContainer components = null;
        private ZXCL.WinFormUI.ZComboBox zComboBox1;
        private ZXCL.WinFormUI.ZButton zButton1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Maps a display name to an executable or icon path. Each registry scan adds at most one
        /// entry per matched subkey name.
        /// </summary>
        private Dictionary<string, string> webBrowsers = new Dictionary<string, string>();
        public string Result
        {
            get;
            set;
        }

        public BrowserSelect()
        {
            InitializeComponent();
        }
        private string url;
        public BrowserSelect(string url)
        {
            InitializeComponent();
            this.url = url;
        }

        /// <summary>
        /// Names are matched case-sensitively. Under HKLM App Paths the path is the key's default
        /// value; under HKCU Uninstall it is the DisplayIcon value.
        /// </summary>
        private void getWebBrowser()
        {
            // HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths
            try
            {
                // If the key is missing, a matched key has no value, or Add meets a name already
                // present, the exception ends this scan and is swallowed. Entries added before it
                // are kept, and the second scan still runs.
                RegistryKey R_local = Registry.LocalMachine;
                RegistryKey R_cur = R_local.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths");
                string[] appPaths = R_cur.GetSubKeyNames();
                foreach (string appPathName in R_cur.GetSubKeyNames())
                {
                    if (appPathName.Equals("IEXPLORE.EXE"))
                    {
                        RegistryKey subReg = R_cur.OpenSubKey(appPathName);
                        webBrowsers.Add("Internet Explorer", subReg.GetValue("").ToString());
                    }
                    if (appPathName.Equals("360se6.exe"))
                    {
                        RegistryKey subReg = R_cur.OpenSubKey(appPathName);
                        webBrowsers.Add("360安全浏览器", subReg.GetValue("").ToString());
                    }
                    if (appPathName.Equals("chrome.exe"))
                    {
                        RegistryKey subReg = R_cur.OpenSubKey(appPathName);
                        webBrowsers.Add("Google Chrome", subReg.GetValue("").ToString());
                    }
                    if (appPathName.Equals("firefox.exe"))
                    {
                        RegistryKey subReg = R_cur.OpenSubKey(appPathName);
                        webBrowsers.Add("Firefox 火狐", subReg.GetValue("").ToString());
                    }
                }
                R_cur.Close();
            }
            catch (Exception ex)
            {
            }

            //HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Uninstall
            try
            {
                RegistryKey R_local = Registry.CurrentUser;
                RegistryKey R_cur = R_local.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall");
                foreach (string appPathName in R_cur.GetSubKeyNames())
                {
                    if (appPathName.Equals("360Chrome"))
                    {
                        RegistryKey subReg = R_cur.OpenSubKey(appPathName);
                        webBrowsers.Add("360极速浏览器", subReg.GetValue("DisplayIcon").ToString());
                    }
                    else if (appPathName.Equals("SogouExplorer"))
                    {
                        RegistryKey subReg = R_cur.OpenSubKey(appPathName);
                        webBrowsers.Add("搜狗高速浏览器", subReg.GetValue("DisplayIcon").ToString());
                    }
                }
                R_cur.Close();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Items carry the display name and the path, and the list drops open at once.
        /// </summary>
        private void BrowserSelect_Load(object sender, EventArgs e)
        {
            getWebBrowser();
            foreach (KeyValuePair<string, string> kv in webBrowsers)
            {
                ComboxItem it = new ComboxItem(kv.Key, kv.Value);
                zComboBox1.Items.Add(it);
            }
            zComboBox1.ShowDropDown();
        }

        /// <summary>
        /// With nothing selected, the button reopens the list instead of closing, so Result is set
        /// only after a real choice.
        /// </summary>
        private void zButton1_Click(object sender, EventArgs e)
        {
            if (zComboBox1.SelectedIndex < 0)
            {
                zComboBox1.ShowDropDown();
                return;
            }
            var it = zComboBox1.SelectedItem as ComboxItem;
            this.Result = it.Value;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowserSelect));
            this.zComboBox1 = new ZXCL.WinFormUI.ZComboBox();
            this.zButton1 = new ZXCL.WinFormUI.ZButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // zComboBox1
            // 
            this.zComboBox1.Location = new System.Drawing.Point(49, 67);
            this.zComboBox1.Name = "zComboBox1";
            this.zComboBox1.SelectedIndex = -1;
            this.zComboBox1.Size = new System.Drawing.Size(182, 23);
            this.zComboBox1.TabIndex = 3;
            this.zComboBox1.Text = "zComboBox1";
            // 
            // zButton1
            // 
            this.zButton1.BackColorNormal = System.Drawing.Color.White;
            this.zButton1.Location = new System.Drawing.Point(49, 116);
            this.zButton1.Name = "zButton1";
            this.zButton1.Size = new System.Drawing.Size(182, 23);
            this.zButton1.TabIndex = 4;
            this.zButton1.Text = "确定";
            this.zButton1.UseVisualStyleBackColor = true;
            this.zButton1.Click += new System.EventHandler(this.zButton1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "选择以下外部浏览器打开";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Tan;
            this.label2.Location = new System.Drawing.Point(25, 162);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(233, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "注: 通过此方式打开不支持抓单及密码填充";
            // 
            // BrowserSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CaptionColorStart = System.Drawing.Color.Orange;
            this.CaptionLeftSpacing = 5;
            this.ClientSize = new System.Drawing.Size(284, 185);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.zButton1);
            this.Controls.Add(this.zComboBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IconSize = new System.Drawing.Size(15, 15);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BrowserSelect";
            this.Resizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择浏览器";
            this.Load += new System.EventHandler(this.BrowserSelect_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
