namespace InsuranceHelper.Database
{
    /// <summary>
    /// The agency's switches from the business platform, read from App.config.
    /// </summary>
    public class Customize
    {
        public string ServerUrl { get; set; }
        public string CompCode { get; set; }
        public bool AllowPrintJS { get; set; }
        public bool ShowJs { get; set; }
        public bool ShowAddman { get; set; }
        public bool ShowCreateDate { get; set; }
        public bool MustShoukuan { get; set; }
        public bool IsTest { get; set; }
    }

    /// <summary>
    /// The logged-in salesman.
    /// </summary>
    public class ManInfo
    {
        public string manNo { get; set; }
        public long manId { get; set; }
        public string name { get; set; }
        public string deptId { get; set; }
    }
}
