namespace InsuranceHelper.Database
{
    /// <summary>
    /// One policy record kept in CacheData until it is uploaded.
    /// </summary>
    public class CacheInfo
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string PolicyNo { get; set; }
        public string TouPolicyNo { get; set; }
        public string Data { get; set; }
        public string Html { get; set; }
        public string Ext { get; set; }
        public string SaleMan { get; set; }
        public string ItemName { get; set; }
        public string ItemMatchType { get; set; }
        public bool Checked { get; set; }
    }
}
