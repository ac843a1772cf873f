using System;
using System.Collections.Generic;
using System.Windows.Forms;
using InsuranceHelper.Database;
using InsuranceHelper.webReferences;
using ZXCL.WinFormUI;

namespace InsuranceHelper
{
    /// <summary>
    /// The salesman and product choice of an upload window: the salesman is searched by name
    /// (Enter, getSalesManInfos), the product (搜索, getInsuranceList) where the insurer matches
    /// products (ItemMatchType "1"). The choice goes into Ext.
    /// </summary>
    public class SalesManSelect : ZForm
    {
        protected System.Windows.Forms.ComboBox cbMan = new System.Windows.Forms.ComboBox { Name = "cbMan" };
        protected System.Windows.Forms.ComboBox cbItem = new System.Windows.Forms.ComboBox { Name = "cbItem", DropDownStyle = ComboBoxStyle.DropDownList };
        protected ZButton btSearch = new ZButton { Name = "btSearch", Text = "搜索" };
        private List<SalesManInfo> smanlist = new List<SalesManInfo>();
        private List<InsurItem> insProduct = new List<InsurItem>();

        /// <summary>
        /// The upload's extra information, with the chosen salesman and product.
        /// </summary>
        public BaoDanInfoExt Ext { get; set; }

        public SalesManSelect()
        {
            cbMan.KeyDown += cbMan_KeyDown;
            cbMan.SelectedIndexChanged += cbMan_SelectedIndexChanged;
            cbItem.SelectedIndexChanged += cbItem_SelectedIndexChanged;
            btSearch.Click += (s, e) => getInsuranceList();
        }

        /// <summary>
        /// The salesman is chosen and, where products are matched, the product.
        /// </summary>
        protected bool CheckChoice(string itemMatchType)
        {
            if (string.IsNullOrEmpty(Ext.salesManId))
            {
                MessageBox.Show("请选择业务员(输入姓名后按回车搜索)", "提示");
                return false;
            }
            if (itemMatchType == "1" && string.IsNullOrEmpty(Ext.itemId))
            {
                MessageBox.Show("请选择保险产品", "提示");
                return false;
            }
            return true;
        }

        protected static CompClientServiceImplService Service()
        {
            return new CompClientServiceImplService { Proxy = new System.Net.WebProxy(), Url = MyApplication.CustomizeInfo.ServerUrl };
        }

        private void cbMan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter || cbMan.Text.Trim().Length == 0) return;
            if (!NetworkUtil.getInstance().IsInternetAlive(MyApplication.CustomizeInfo.ServerUrl))
            {
                MessageBoxAuto.Show("网络不通，确定网络连接正常！");
                return;
            }
            try
            {
                using (var service = Service())
                {
                    commonResponse response = service.getSalesManInfos(MyApplication.CustomizeInfo.CompCode, cbMan.Text.Trim());
                    smanlist = response != null && response.reposecode == 1 && !string.IsNullOrEmpty(response.data) ? JsonUtil.paserSalesManInfoList(response.data) : new List<SalesManInfo>();
                }
                cbMan.Items.Clear();
                foreach (SalesManInfo man in smanlist)
                {
                    cbMan.Items.Add(man.name + "-" + man.salesmanNo + "-" + man.deptName);
                }
                if (smanlist.Count == 0)
                {
                    MessageBox.Show("未找到该业务员", "提示");
                    return;
                }
                cbMan.SelectedIndex = 0;
                if (smanlist.Count > 1 && cbMan.IsHandleCreated) cbMan.DroppedDown = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("获取业务员失败: " + ex.Message, "提示");
            }
        }

        private void cbMan_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbMan.SelectedIndex < 0 || cbMan.SelectedIndex >= smanlist.Count) return;
            SalesManInfo man = smanlist[cbMan.SelectedIndex];
            Ext.salesManNo = man.salesmanNo;
            Ext.salesManName = man.name;
            Ext.salesManId = man.salesmanId;
            bool helper = !string.IsNullOrEmpty(man.helpSaleNo) && !string.IsNullOrEmpty(man.helpSaleName);
            Ext.helpSaleNo = helper ? man.helpSaleNo : man.salesmanNo;
            Ext.helpSaleName = helper ? man.helpSaleName : man.name;
        }

        private void getInsuranceList()
        {
            if (!NetworkUtil.getInstance().IsInternetAlive(MyApplication.CustomizeInfo.ServerUrl))
            {
                MessageBoxAuto.Show("网络不通，确定网络连接正常！");
                return;
            }
            cbItem.Items.Clear();
            Ext.itemId = null;
            try
            {
                using (var service = Service())
                {
                    insProduct = JsonUtil.paserInsurItem(service.getInsuranceList(Ext.companyId, Ext.channelId, Ext.salesManId, Ext.insuranceType).data);
                }
                foreach (InsurItem item in insProduct) cbItem.Items.Add(item.itemName);
                if (insProduct.Count == 0)
                    MessageBox.Show("请在业务平台中设置保险产品");
                else if (cbItem.IsHandleCreated)
                    cbItem.DroppedDown = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("获取保险产品信息失败" + ex.Message);
            }
        }

        private void cbItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbItem.SelectedIndex < 0 || cbItem.SelectedIndex >= insProduct.Count) return;
            Ext.itemId = insProduct[cbItem.SelectedIndex].itemId;
        }
    }
}
