using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace InsuranceHelper.WebReference
{
    /// <summary>
    /// Client of the business platform's insurer service (SOAP, document/literal): the insurers,
    /// channels, addresses and accounts open to a salesman of an agency.
    /// </summary>
    [WebServiceBinding(Name = "InsCompServiceImplServiceSoapBinding", Namespace = Ns)]
    public class InsCompServiceImplService : SoapHttpClientProtocol
    {
        public const string Ns = "http://service.platform.insurance/";

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public compAndChannelResponse[] getCompAndChannelInfo([XmlElement(Form = XmlSchemaForm.Unqualified)] string manId, [XmlElement(Form = XmlSchemaForm.Unqualified)] string compCode)
        {
            return (compAndChannelResponse[])Invoke("getCompAndChannelInfo", new object[] { manId, compCode })[0];
        }
    }

    [XmlType(Namespace = InsCompServiceImplService.Ns)]
    public class compAndChannelResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string compId { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string compName { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string iconCode { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string hasBkNo { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string hasBzNo { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string hasFpNo { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string hasYsNo { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string itemMatchType { get; set; }
        [XmlElement("channelList", Form = XmlSchemaForm.Unqualified)] public channelResponse[] channelList { get; set; }
    }

    [XmlType(Namespace = InsCompServiceImplService.Ns)]
    public class channelResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string channelId { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string channelName { get; set; }
        [XmlElement("detail", Form = XmlSchemaForm.Unqualified)] public insurDetailInfo[] detail { get; set; }
    }

    /// <summary>
    /// One address of a channel, repeated once per account on it.
    /// </summary>
    [XmlType(Namespace = InsCompServiceImplService.Ns)]
    public class insurDetailInfo
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string id { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string urlName { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string compUrls { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string clientCode { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string proxyIp { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string port { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string accId { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string accountName { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string username { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string password { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string macAddr { get; set; }
    }
}
