namespace InsuranceHelper.Database
{
    /// <summary>
    /// What the platform's save receives beside a policy's data and html (as JSON): who uploads
    /// it, for which insurer and channel, its type, numbers, salesman and product.
    /// </summary>
    public class BaoDanInfoExt
    {
        public string compCode { get; set; }
        public long userId { get; set; }
        public string userName { get; set; }
        public string deptId { get; set; }
        public string selectDept { get; set; }
        public string qdyId { get; set; }
        public string qdyName { get; set; }
        public string ddyId { get; set; }
        public string ddyName { get; set; }
        public string companyName { get; set; }
        public string companyId { get; set; }
        public string clientCode { get; set; }
        public string channelId { get; set; }
        public string channelName { get; set; }
        public string UrlId { get; set; }
        /// <summary>"0" 商业险, "1" 交强险.</summary>
        public string insuranceType { get; set; }
        /// <summary>印刷号</summary>
        public string printNo { get; set; }
        /// <summary>发票号</summary>
        public string fpNo { get; set; }
        /// <summary>标志号</summary>
        public string standNo { get; set; }
        public string dealer { get; set; }
        public string isPureData { get; set; }
        public string salesManAlias { get; set; }
        public string votePhone1 { get; set; }
        public string salesManId { get; set; }
        public string salesManNo { get; set; }
        public string salesManName { get; set; }
        public string helpSaleNo { get; set; }
        public string helpSaleName { get; set; }
        public string itemId { get; set; }
    }

    /// <summary>
    /// A salesman from the platform's getSalesManInfos.
    /// </summary>
    public class SalesManInfo
    {
        public string salesmanId { get; set; }
        public string salesmanNo { get; set; }
        public string name { get; set; }
        public string deptName { get; set; }
        public string helpSaleNo { get; set; }
        public string helpSaleName { get; set; }
    }

    /// <summary>
    /// An insurance product from the platform's getInsuranceList.
    /// </summary>
    public class InsurItem
    {
        public string itemId { get; set; }
        public string itemName { get; set; }
    }
}
