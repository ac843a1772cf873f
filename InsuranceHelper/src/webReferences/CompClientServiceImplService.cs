using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace InsuranceHelper.webReferences
{
    /// <summary>
    /// Client of the business platform's service (SOAP, document/literal): duplicate check, upload,
    /// salesmen, products and insurer sessions.
    /// </summary>
    [WebServiceBinding(Name = "CompClientServiceImplServiceSoapBinding", Namespace = Ns)]
    public class CompClientServiceImplService : SoapHttpClientProtocol
    {
        public const string Ns = "http://service.platform.insurance/";

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public commonResponse queryRepeatPolicy([XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] string compCode, [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] string clientCode, [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] string insuranceType, [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] string policyNo)
        {
            return (commonResponse)Invoke("queryRepeatPolicy", new object[] { compCode, clientCode, insuranceType, policyNo })[0];
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public commonResponse save([XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] string data, [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] string html, [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] string ext)
        {
            return (commonResponse)Invoke("save", new object[] { data, html, ext })[0];
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public commonResponse getSalesManInfos([XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] string compCode, [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] string name)
        {
            return (commonResponse)Invoke("getSalesManInfos", new object[] { compCode, name })[0];
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public commonResponse getInsuranceList([XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyId, [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] string channelId, [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] string salesManId, [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] string insuranceType)
        {
            return (commonResponse)Invoke("getInsuranceList", new object[] { companyId, channelId, salesManId, insuranceType })[0];
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public commonResponse getSessionInfo([XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] string accId)
        {
            return (commonResponse)Invoke("getSessionInfo", new object[] { accId })[0];
        }
    }

    /// <summary>
    /// The answer of every platform operation.
    /// </summary>
    [XmlType(Namespace = CompClientServiceImplService.Ns)]
    public class commonResponse
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int reposecode { get; set; }
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string message { get; set; }
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string data { get; set; }
    }
}
