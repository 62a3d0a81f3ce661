namespace ServiceDesktop.Plugins.U8QA.GetU8DBVersionService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <remarks>
    /// Client of the U8 application server's user service,
    /// http://&lt;server&gt;/U8Application/UserMngService.asmx (037's GetDBVersion); callers set Url.
    /// </remarks>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UserMngServiceSoap", Namespace="http://tempuri.org/")]
    public partial class UserMngService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDBVersion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDBVersion(ref string strErr) {
            object[] results = this.Invoke("GetDBVersion", new object[] {
                        strErr});
            strErr = ((string)(results[1]));
            return ((string)(results[0]));
        }
    }
}
