namespace ServiceDesktop.EnterpriseAuth.ServiceProxies.AdminLoginService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AdminLoginServiceSoap", Namespace="http://tempuri.org/")]
    public partial class AdminLoginService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback IsU8AdminOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsU8AdminV12OperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public AdminLoginService() {
            this.Url = global::ServiceDesktop.EnterpriseAuth.ServiceProxies.Properties.Settings.Default.ServiceDesktop_EnterpriseAuth_ServiceProxies_AdminLoginService_AdminLoginService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event IsU8AdminCompletedEventHandler IsU8AdminCompleted;
        
        /// <remarks/>
        public event IsU8AdminV12CompletedEventHandler IsU8AdminV12Completed;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsU8Admin", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsU8Admin(string loginPwd, string appServer) {
            object[] results = this.Invoke("IsU8Admin", new object[] {
                        loginPwd,
                        appServer});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void IsU8AdminAsync(string loginPwd, string appServer) {
            this.IsU8AdminAsync(loginPwd, appServer, null);
        }
        
        /// <remarks/>
        public void IsU8AdminAsync(string loginPwd, string appServer, object userState) {
            if ((this.IsU8AdminOperationCompleted == null)) {
                this.IsU8AdminOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsU8AdminOperationCompleted);
            }
            this.InvokeAsync("IsU8Admin", new object[] {
                        loginPwd,
                        appServer}, this.IsU8AdminOperationCompleted, userState);
        }
        
        private void OnIsU8AdminOperationCompleted(object arg) {
            if ((this.IsU8AdminCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsU8AdminCompleted(this, new IsU8AdminCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsU8AdminV12", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string IsU8AdminV12(string loginPwd, string appServer) {
            object[] results = this.Invoke("IsU8AdminV12", new object[] {
                        loginPwd,
                        appServer});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void IsU8AdminV12Async(string loginPwd, string appServer) {
            this.IsU8AdminV12Async(loginPwd, appServer, null);
        }
        
        /// <remarks/>
        public void IsU8AdminV12Async(string loginPwd, string appServer, object userState) {
            if ((this.IsU8AdminV12OperationCompleted == null)) {
                this.IsU8AdminV12OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsU8AdminV12OperationCompleted);
            }
            this.InvokeAsync("IsU8AdminV12", new object[] {
                        loginPwd,
                        appServer}, this.IsU8AdminV12OperationCompleted, userState);
        }
        
        private void OnIsU8AdminV12OperationCompleted(object arg) {
            if ((this.IsU8AdminV12Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsU8AdminV12Completed(this, new IsU8AdminV12CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IsU8AdminCompletedEventHandler(object sender, IsU8AdminCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IsU8AdminCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal IsU8AdminCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void IsU8AdminV12CompletedEventHandler(object sender, IsU8AdminV12CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IsU8AdminV12CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal IsU8AdminV12CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
