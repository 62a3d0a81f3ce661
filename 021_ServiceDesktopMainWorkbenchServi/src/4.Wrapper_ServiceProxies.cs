namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    
    
    /// <remarks/>
    public partial class ServiceApi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void EditOrganizationConstructionAsync(string sessionKey, OrganizationConstruction organizationConstruction) {
            this.EditOrganizationConstructionAsync(sessionKey, organizationConstruction, null);
        }
        
        /// <remarks/>
        public void EditOrganizationConstructionAsync(string sessionKey, OrganizationConstruction organizationConstruction, object userState) {
            if ((this.EditOrganizationConstructionOperationCompleted == null)) {
                this.EditOrganizationConstructionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEditOrganizationConstructionOperationCompleted);
            }
            this.InvokeAsync("EditOrganizationConstruction", new object[] {
                        sessionKey,
                        organizationConstruction}, this.EditOrganizationConstructionOperationCompleted, userState);
        }
        
        private void OnEditOrganizationConstructionOperationCompleted(object arg) {
            if ((this._editOrganizationConstructionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._editOrganizationConstructionCompleted(this, new EditOrganizationConstructionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ChatTypeResult GetChatType([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string chatTypePk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string parentPk) {
            object[] results = this.Invoke("GetChatType", new object[] {
                        sessionKey,
                        companyPk,
                        chatTypePk,
                        parentPk});
            return ((ChatTypeResult)(results[0]));
        }
        
        /// <remarks/>
        public void GetChatTypeAsync(string sessionKey, string companyPk, string chatTypePk, string parentPk) {
            this.GetChatTypeAsync(sessionKey, companyPk, chatTypePk, parentPk, null);
        }
        
        /// <remarks/>
        public void GetChatTypeAsync(string sessionKey, string companyPk, string chatTypePk, string parentPk, object userState) {
            if ((this.GetChatTypeOperationCompleted == null)) {
                this.GetChatTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetChatTypeOperationCompleted);
            }
            this.InvokeAsync("GetChatType", new object[] {
                        sessionKey,
                        companyPk,
                        chatTypePk,
                        parentPk}, this.GetChatTypeOperationCompleted, userState);
        }
        
        private void OnGetChatTypeOperationCompleted(object arg) {
            if ((this._getChatTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._getChatTypeCompleted(this, new GetChatTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AddWSResult AddChatType([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ChatType chatType) {
            object[] results = this.Invoke("AddChatType", new object[] {
                        sessionKey,
                        chatType});
            return ((AddWSResult)(results[0]));
        }
        
        /// <remarks/>
        public void AddChatTypeAsync(string sessionKey, ChatType chatType) {
            this.AddChatTypeAsync(sessionKey, chatType, null);
        }
        
        /// <remarks/>
        public void AddChatTypeAsync(string sessionKey, ChatType chatType, object userState) {
            if ((this.AddChatTypeOperationCompleted == null)) {
                this.AddChatTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddChatTypeOperationCompleted);
            }
            this.InvokeAsync("AddChatType", new object[] {
                        sessionKey,
                        chatType}, this.AddChatTypeOperationCompleted, userState);
        }
        
        private void OnAddChatTypeOperationCompleted(object arg) {
            if ((this._addChatTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._addChatTypeCompleted(this, new AddChatTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VerificationResult LogOutSystem([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey) {
            object[] results = this.Invoke("LogOutSystem", new object[] {
                        sessionKey});
            return ((VerificationResult)(results[0]));
        }
        
        /// <remarks/>
        public void LogOutSystemAsync(string sessionKey) {
            this.LogOutSystemAsync(sessionKey, null);
        }
        
        /// <remarks/>
        public void LogOutSystemAsync(string sessionKey, object userState) {
            if ((this.LogOutSystemOperationCompleted == null)) {
                this.LogOutSystemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogOutSystemOperationCompleted);
            }
            this.InvokeAsync("LogOutSystem", new object[] {
                        sessionKey}, this.LogOutSystemOperationCompleted, userState);
        }
        
        private void OnLogOutSystemOperationCompleted(object arg) {
            if ((this._logOutSystemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._logOutSystemCompleted(this, new LogOutSystemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public serviceUsedResult getServiceUsedByCode([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string serviceCode) {
            object[] results = this.Invoke("getServiceUsedByCode", new object[] {
                        serviceCode});
            return ((serviceUsedResult)(results[0]));
        }
        
        /// <remarks/>
        public void getServiceUsedByCodeAsync(string serviceCode) {
            this.getServiceUsedByCodeAsync(serviceCode, null);
        }
        
        /// <remarks/>
        public void getServiceUsedByCodeAsync(string serviceCode, object userState) {
            if ((this.getServiceUsedByCodeOperationCompleted == null)) {
                this.getServiceUsedByCodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetServiceUsedByCodeOperationCompleted);
            }
            this.InvokeAsync("getServiceUsedByCode", new object[] {
                        serviceCode}, this.getServiceUsedByCodeOperationCompleted, userState);
        }
        
        private void OngetServiceUsedByCodeOperationCompleted(object arg) {
            if ((this._getServiceUsedByCodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._getServiceUsedByCodeCompleted(this, new getServiceUsedByCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OrganizationConstructionResult GetOrganizationConstruction([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk) {
            object[] results = this.Invoke("GetOrganizationConstruction", new object[] {
                        sessionKey,
                        companyPk});
            return ((OrganizationConstructionResult)(results[0]));
        }
        
        /// <remarks/>
        public void GetOrganizationConstructionAsync(string sessionKey, string companyPk) {
            this.GetOrganizationConstructionAsync(sessionKey, companyPk, null);
        }
        
        /// <remarks/>
        public void GetOrganizationConstructionAsync(string sessionKey, string companyPk, object userState) {
            if ((this.GetOrganizationConstructionOperationCompleted == null)) {
                this.GetOrganizationConstructionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrganizationConstructionOperationCompleted);
            }
            this.InvokeAsync("GetOrganizationConstruction", new object[] {
                        sessionKey,
                        companyPk}, this.GetOrganizationConstructionOperationCompleted, userState);
        }
        
        private void OnGetOrganizationConstructionOperationCompleted(object arg) {
            if ((this._getOrganizationConstructionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._getOrganizationConstructionCompleted(this, new GetOrganizationConstructionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LeaveWordTypeResult GetLeaveWordType([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk) {
            object[] results = this.Invoke("GetLeaveWordType", new object[] {
                        sessionKey,
                        companyPk});
            return ((LeaveWordTypeResult)(results[0]));
        }
        
        /// <remarks/>
        public void GetLeaveWordTypeAsync(string sessionKey, string companyPk) {
            this.GetLeaveWordTypeAsync(sessionKey, companyPk, null);
        }
        
        /// <remarks/>
        public void GetLeaveWordTypeAsync(string sessionKey, string companyPk, object userState) {
            if ((this.GetLeaveWordTypeOperationCompleted == null)) {
                this.GetLeaveWordTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLeaveWordTypeOperationCompleted);
            }
            this.InvokeAsync("GetLeaveWordType", new object[] {
                        sessionKey,
                        companyPk}, this.GetLeaveWordTypeOperationCompleted, userState);
        }
        
        private void OnGetLeaveWordTypeOperationCompleted(object arg) {
            if ((this._getLeaveWordTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._getLeaveWordTypeCompleted(this, new GetLeaveWordTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceTypeResult GetServiceType([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string serviceTypePk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string parentPk) {
            object[] results = this.Invoke("GetServiceType", new object[] {
                        sessionKey,
                        companyPk,
                        serviceTypePk,
                        parentPk});
            return ((ServiceTypeResult)(results[0]));
        }
        
        /// <remarks/>
        public void GetServiceTypeAsync(string sessionKey, string companyPk, string serviceTypePk, string parentPk) {
            this.GetServiceTypeAsync(sessionKey, companyPk, serviceTypePk, parentPk, null);
        }
        
        /// <remarks/>
        public void GetServiceTypeAsync(string sessionKey, string companyPk, string serviceTypePk, string parentPk, object userState) {
            if ((this.GetServiceTypeOperationCompleted == null)) {
                this.GetServiceTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceTypeOperationCompleted);
            }
            this.InvokeAsync("GetServiceType", new object[] {
                        sessionKey,
                        companyPk,
                        serviceTypePk,
                        parentPk}, this.GetServiceTypeOperationCompleted, userState);
        }
        
        private void OnGetServiceTypeOperationCompleted(object arg) {
            if ((this._getServiceTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._getServiceTypeCompleted(this, new GetServiceTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public EditWSResult EditChatType([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ChatType chatType) {
            object[] results = this.Invoke("EditChatType", new object[] {
                        sessionKey,
                        chatType});
            return ((EditWSResult)(results[0]));
        }
        
        /// <remarks/>
        public void EditChatTypeAsync(string sessionKey, ChatType chatType) {
            this.EditChatTypeAsync(sessionKey, chatType, null);
        }
        
        /// <remarks/>
        public void EditChatTypeAsync(string sessionKey, ChatType chatType, object userState) {
            if ((this.EditChatTypeOperationCompleted == null)) {
                this.EditChatTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEditChatTypeOperationCompleted);
            }
            this.InvokeAsync("EditChatType", new object[] {
                        sessionKey,
                        chatType}, this.EditChatTypeOperationCompleted, userState);
        }
        
        private void OnEditChatTypeOperationCompleted(object arg) {
            if ((this._editChatTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._editChatTypeCompleted(this, new EditChatTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AddWSResult AddServiceType([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ServiceType serviceType) {
            object[] results = this.Invoke("AddServiceType", new object[] {
                        sessionKey,
                        serviceType});
            return ((AddWSResult)(results[0]));
        }
    }
}
