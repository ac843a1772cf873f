using System.Collections.Generic;

namespace InsuranceHelper.Database
{
    /// <summary>
    /// The insurer, channel and address chosen in CompanySelector.
    /// </summary>
    public class InsCompInfo
    {
        public string CompId { get; set; }
        public string CompName { get; set; }
        public string ChannelId { get; set; }
        public string ChannelName { get; set; }
        public string UrlId { get; set; }
        public string CompUrl { get; set; }
        public string ClientCode { get; set; }
        public string Proxy { get; set; }
        public string HasBkNo { get; set; }
        public string HasBzNo { get; set; }
        public string HasFpNo { get; set; }
        public string HasYsNo { get; set; }
        public string ItemMatchType { get; set; }
        public int isEditBusidate { get; set; }
        public string CompLoginName { get; set; }
        public string CompLoginPwd { get; set; }
        public List<AccountInfo> UserPwdList { get; set; }

        private AccountInfo accountInfo;
        /// <summary>
        /// The account in use; the first of UserPwdList until one is chosen.
        /// </summary>
        public AccountInfo AccountInfo
        {
            get
            {
                if (accountInfo == null && UserPwdList != null && UserPwdList.Count > 0)
                {
                    return UserPwdList[0];
                }
                return accountInfo;
            }
            set { accountInfo = value; }
        }
    }

    public class AccountInfo
    {
        public string AccountID { get; set; }
        public string AccountName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string MacAddress { get; set; }
        public string Session { get; set; }
        public string Display { get; set; }
    }
}
