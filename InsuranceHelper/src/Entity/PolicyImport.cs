namespace InsuranceHelper.Entity
{
    /// <summary>
    /// One row of an imported Excel sheet: the salesman's alias, the key to query by (plate,
    /// applicant or policy number) and the applicant's phone.
    /// </summary>
    public class PolicyImport
    {
        public string salesManAlias { get; set; }
        public string carNo { get; set; }
        public string man { get; set; }
        public string policyNo { get; set; }
        public string votePhone1 { get; set; }
    }
}
