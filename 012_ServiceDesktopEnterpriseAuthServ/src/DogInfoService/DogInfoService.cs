namespace ServiceDesktop.EnterpriseAuth.ServiceProxies.DogInfoService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks>
    /// Client of the U8 application server's dongle service (U8ReadDogService.ReadDogService),
    /// served at http://&lt;server&gt;/U8Application/DogInfoService.asmx; callers set Url.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ReadDogServiceSoap", Namespace="http://tempuri.org/")]
    public partial class DogInfoService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDogInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDogInfo() {
            object[] results = this.Invoke("GetDogInfo", new object[0]);
            return ((string)(results[0]));
        }
    }
}
