namespace InsuranceHelper.Util
{
    public static class Constant
    {
        /// <summary>
        /// Which half of a policy BaoDanGetter fetches: the page html or the data.
        /// </summary>
        public enum DataFlags
        {
            DATA_TYPE_HTML,
            DATA_TYPE_DATA
        }
    }
}
