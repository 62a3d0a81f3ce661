using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace DrasaNix
{
    /// <summary>
    /// SOAP client of the ticket system's token service: GetToken returns a one-time token.
    /// </summary>
    [WebServiceBinding(Name = "TokenServiceSoap", Namespace = "http://tempuri.org/")]
    public class TokenService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/GetToken", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetToken()
        {
            return (string)Invoke("GetToken", new object[0])[0];
        }
    }

    /// <summary>
    /// SOAP client of the ticket system: Submit takes the request envelope and returns the reply
    /// envelope.
    /// </summary>
    [WebServiceBinding(Name = "DrasaNixServiceSoap", Namespace = "http://tempuri.org/")]
    public class DrasaNixService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/Submit", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Submit(string xml)
        {
            return (string)Invoke("Submit", new object[] { xml })[0];
        }
    }
}
