/*
 * Declares BaoDanProcess, a public class whose only member is an empty constructor.
 */
using System.Windows.Forms;
using Newtonsoft.Json;
using HtmlAgilityPack;
using InsuranceHelper;
using System.ServiceModel;
namespace InsuranceHelper
{
    public class BaoDanProcess
    {
        public BaoDanProcess()
        {

        }
    }
}
