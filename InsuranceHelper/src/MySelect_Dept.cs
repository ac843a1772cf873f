/*
 * Holds one process-wide string, initially empty, that any code can read or overwrite through a
 * static property.
 */
namespace InsuranceHelper
{
    public class MySelect_Dept
    {
        private static string _Select_Dept = string.Empty;

        public static string Select_Dept
        {
            get { return _Select_Dept; }
            set { _Select_Dept = value; }
        }
    }
}
