namespace InsuranceHelper
{
    /// <summary>
    /// Which number fields, label and extras the policy entry shows for the current insurer
    /// (filled by DisplayUI).
    /// </summary>
    public class DisplayItem
    {
        public string TouBaoDanName { get; set; }
        public bool ShowTouBaoDanNo { get; set; }
        public bool ShowBanDanNo { get; set; }
        public bool ShowBusiDate { get; set; }
        public bool ShowDaliyJs { get; set; }
        public bool ShowAddman { get; set; }
        public bool ShowCreateDate { get; set; }
        public bool HasGongBaoSubmit { get; set; }
        public bool ShowTax { get; set; }
    }
}
