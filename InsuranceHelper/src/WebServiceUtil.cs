using System;
using System.Net;
using InsuranceHelper.WebReference;

namespace InsuranceHelper
{
    /// <summary>
    /// Downloads from the business platform the insurers open to a salesman.
    /// </summary>
    public class WebServiceUtil
    {
        private string url;

        /// <summary>
        /// Why the last download gave nothing.
        /// </summary>
        public string ReturnMsg { get; private set; }

        public WebServiceUtil(string url)
        {
            this.url = url;
        }

        public compAndChannelResponse[] DownloadInsCompanyInfo(string manId, string compCode)
        {
            try
            {
                using (var service = new InsCompServiceImplService { Url = url, Proxy = new WebProxy() })
                {
                    compAndChannelResponse[] result = service.getCompAndChannelInfo(manId, compCode);
                    if (result == null || result.Length == 0)
                    {
                        ReturnMsg = "未获取到保险公司信息, 请检查业务平台后台设置";
                        return null;
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                ReturnMsg = "连接业务平台失败: " + ex.Message;
                return null;
            }
        }
    }
}
