namespace InsuranceHelper.Database
{
    /// <summary>
    /// One policy found by an insurer query (a row of 查询).
    /// </summary>
    public class SelectData
    {
        public string AppPolicyNo { get; set; }
        public string PolicyNo { get; set; }
        public string BigProposalNo { get; set; }
        public string CarNo { get; set; }
        public string Customer { get; set; }
        /// <summary>"0" 商业险, "1" 交强险.</summary>
        public string InsuranceType { get; set; }
        public string OperationTime { get; set; }
        public string salesManAlias { get; set; }
        public string votePhone1 { get; set; }
    }
}
