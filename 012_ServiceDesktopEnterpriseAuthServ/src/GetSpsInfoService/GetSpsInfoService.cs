namespace ServiceDesktop.EnterpriseAuth.ServiceProxies.GetSpsInfoService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks>
    /// Client of the local patch server's SPS information service,
    /// http://&lt;server&gt;/UfidaSpusInfo/GetSpsInfoService.asmx; callers set Url.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GetSpsInfoServiceSoap", Namespace="http://tempuri.org/")]
    public partial class GetSpsInfoService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLocalSps", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetLocalSps(string serviceCode) {
            object[] results = this.Invoke("GetLocalSps", new object[] {
                        serviceCode});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLocalSpsDate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.DateTime GetLocalSpsDate() {
            object[] results = this.Invoke("GetLocalSpsDate", new object[0]);
            return ((System.DateTime)(results[0]));
        }
    }
}
