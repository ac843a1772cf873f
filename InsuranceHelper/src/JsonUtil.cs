using System.Collections.Generic;
using InsuranceHelper.Database;
using Newtonsoft.Json;

namespace InsuranceHelper
{
    /// <summary>
    /// Reads the JSON lists that the platform returns.
    /// </summary>
    public static class JsonUtil
    {
        public static List<SalesManInfo> paserSalesManInfoList(string json)
        {
            return JsonConvert.DeserializeObject<List<SalesManInfo>>(json) ?? new List<SalesManInfo>();
        }

        public static List<InsurItem> paserInsurItem(string json)
        {
            return JsonConvert.DeserializeObject<List<InsurItem>>(json) ?? new List<InsurItem>();
        }
    }
}
