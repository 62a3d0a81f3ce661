/*
 * Calls a remote SOAP web service through the SoapHttpClientProtocol base class. Each synchronous
 * wrapper packs its arguments into an object array in declared order, passes it with the operation
 * name to Invoke, and casts the first element of the reply to the typed result. The asynchronous
 * overloads create one SendOrPostCallback per operation on first use, keep it in a field for
 * reuse, and hand it to InvokeAsync with an optional userState. When a call finishes, the matching
 * private On...Completed handler wraps the results, error, cancelled flag and user state in a
 * typed event-args object, and raises the completion delegate only if one is attached.
 */
namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class ServiceApi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// These attribute values make this a document/literal wrapped call. The three arguments
        /// become unqualified child elements of a CheckUserName wrapper element, and the result is
        /// read from an unqualified element named return. The empty first argument leaves the
        /// SOAPAction value empty.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CheckUserNameResult CheckUserName([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string username) {
            // Invoke blocks until the reply arrives, and a SOAP fault surfaces as an exception
            // thrown from here. The name string must match this method's name, because the base
            // class finds the method's SOAP attributes by that name, and the array must follow the
            // parameter order.
            object[] results = this.Invoke("CheckUserName", new object[] {
                        sessionKey,
                        companyPk,
                        username});
            // The wrapped reply carries only the return element, so index 0 holds the deserialized
            // result; the cast lets a null pass through unchanged.
            return ((CheckUserNameResult)(results[0]));
        }
        
        /// <summary>
        /// Delegates to the full overload with a null userState, so the completion event reports a
        /// null UserState.
        /// </summary>
        public void CheckUserNameAsync(string sessionKey, string companyPk, string username) {
            this.CheckUserNameAsync(sessionKey, companyPk, username, null);
        }
        
        /// <summary>
        /// Returns at once; the outcome, including any error or cancellation, arrives later through
        /// OnCheckUserNameOperationCompleted rather than as a return value or exception here.
        /// </summary>
        public void CheckUserNameAsync(string sessionKey, string companyPk, string username, object userState) {
            // The callback is built only on the first asynchronous call and kept in this field, so
            // later calls reuse the same delegate instance.
            if ((this.CheckUserNameOperationCompleted == null)) {
                this.CheckUserNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckUserNameOperationCompleted);
            }
            // Sends the same positional array as the synchronous call; when the request ends, the
            // base class calls the stored callback with userState attached.
            this.InvokeAsync("CheckUserName", new object[] {
                        sessionKey,
                        companyPk,
                        username}, this.CheckUserNameOperationCompleted, userState);
        }
        
        private void OnCheckUserNameOperationCompleted(object arg) {
            // If no handler is attached, the reply is dropped without notice, and so is any error
            // it carries.
            if ((this.CheckUserNameCompleted != null)) {
                // InvokeAsync delivers an InvokeCompletedEventArgs to its callback, so this cast
                // matches what the base class passes in.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results, Error, Cancelled and UserState unchanged into the typed event
                // args, with this proxy as sender.
                this.CheckUserNameCompleted(this, new CheckUserNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same document/literal wrapped binding as CheckUserName, with a DeleteChatType wrapper
        /// element and a DeleteWSResult read from the return element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DeleteWSResult DeleteChatType([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string chatTypePk) {
            // chatTypePk goes third because it is the third parameter; the serializer pairs array
            // slots with parameters by position.
            object[] results = this.Invoke("DeleteChatType", new object[] {
                        sessionKey,
                        companyPk,
                        chatTypePk});
            // A reply whose return element is not a DeleteWSResult makes this cast throw
            // InvalidCastException.
            return ((DeleteWSResult)(results[0]));
        }
        
        public void DeleteChatTypeAsync(string sessionKey, string companyPk, string chatTypePk) {
            // Passing null here means handlers of DeleteChatTypeCompleted cannot tell these calls
            // apart by UserState.
            this.DeleteChatTypeAsync(sessionKey, companyPk, chatTypePk, null);
        }
        
        public void DeleteChatTypeAsync(string sessionKey, string companyPk, string chatTypePk, object userState) {
            // Lazily created once, like the other operations' callbacks, and reused on later
            // calls.
            if ((this.DeleteChatTypeOperationCompleted == null)) {
                this.DeleteChatTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteChatTypeOperationCompleted);
            }
            this.InvokeAsync("DeleteChatType", new object[] {
                        sessionKey,
                        companyPk,
                        chatTypePk}, this.DeleteChatTypeOperationCompleted, userState);
        }
        
        private void OnDeleteChatTypeOperationCompleted(object arg) {
            // Without a subscriber the reply is discarded, so fire-and-forget calls never see a
            // failure.
            if ((this.DeleteChatTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteChatTypeCompleted(this, new DeleteChatTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Eight string parameters, all sent as unqualified child elements of an AddKbs wrapper;
        /// the reply is an AddWSResult.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AddWSResult AddKbs([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsCataPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsTitle, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsContent, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsKeyword, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsAllowOpt, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsAllowVisit) {
            // Every parameter is a string, so swapping two arguments such as kbsTitle and
            // kbsContent at a call site still compiles. The service would then receive each value
            // under the other's element name.
            object[] results = this.Invoke("AddKbs", new object[] {
                        sessionKey,
                        companyPk,
                        kbsCataPk,
                        kbsTitle,
                        kbsContent,
                        kbsKeyword,
                        kbsAllowOpt,
                        kbsAllowVisit});
            // AddWSResult is also the result type of AddKbsCata and AddOrganizationConstruction,
            // so one result handler can serve all three.
            return ((AddWSResult)(results[0]));
        }
        
        public void AddKbsAsync(string sessionKey, string companyPk, string kbsCataPk, string kbsTitle, string kbsContent, string kbsKeyword, string kbsAllowOpt, string kbsAllowVisit) {
            // Forwards all eight values unchanged and adds a null userState.
            this.AddKbsAsync(sessionKey, companyPk, kbsCataPk, kbsTitle, kbsContent, kbsKeyword, kbsAllowOpt, kbsAllowVisit, null);
        }
        
        public void AddKbsAsync(string sessionKey, string companyPk, string kbsCataPk, string kbsTitle, string kbsContent, string kbsKeyword, string kbsAllowOpt, string kbsAllowVisit, object userState) {
            // Created only once per proxy instance and reused on every later AddKbsAsync call.
            if ((this.AddKbsOperationCompleted == null)) {
                this.AddKbsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddKbsOperationCompleted);
            }
            // Argument order here must stay identical to the synchronous AddKbs array, since both
            // feed the same SOAP method description.
            this.InvokeAsync("AddKbs", new object[] {
                        sessionKey,
                        companyPk,
                        kbsCataPk,
                        kbsTitle,
                        kbsContent,
                        kbsKeyword,
                        kbsAllowOpt,
                        kbsAllowVisit}, this.AddKbsOperationCompleted, userState);
        }
        
        private void OnAddKbsOperationCompleted(object arg) {
            // Checks the subscriber before casting, so nothing is allocated when no one listens.
            if ((this.AddKbsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddKbsCompleted(this, new AddKbsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Reads a KbsResult for a whole category. GetKbsInfoByPk returns the same type for a
        /// single entry.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KbsResult GetKbsListByCataPk([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsCataPk) {
            // Three strings: the session, the company and the category key.
            object[] results = this.Invoke("GetKbsListByCataPk", new object[] {
                        sessionKey,
                        companyPk,
                        kbsCataPk});
            return ((KbsResult)(results[0]));
        }
        
        public void GetKbsListByCataPkAsync(string sessionKey, string companyPk, string kbsCataPk) {
            // Null userState; the event args then carry a null UserState.
            this.GetKbsListByCataPkAsync(sessionKey, companyPk, kbsCataPk, null);
        }
        
        public void GetKbsListByCataPkAsync(string sessionKey, string companyPk, string kbsCataPk, object userState) {
            // Same lazy, reuse-once pattern as the other asynchronous operations.
            if ((this.GetKbsListByCataPkOperationCompleted == null)) {
                this.GetKbsListByCataPkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetKbsListByCataPkOperationCompleted);
            }
            // The reply reaches OnGetKbsListByCataPkOperationCompleted through the stored
            // callback.
            this.InvokeAsync("GetKbsListByCataPk", new object[] {
                        sessionKey,
                        companyPk,
                        kbsCataPk}, this.GetKbsListByCataPkOperationCompleted, userState);
        }
        
        private void OnGetKbsListByCataPkOperationCompleted(object arg) {
            // No subscriber means the fetched list is thrown away.
            if ((this.GetKbsListByCataPkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetKbsListByCataPkCompleted(this, new GetKbsListByCataPkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds a category from a name and a parent key, both sent as plain strings, and returns an
        /// AddWSResult.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AddWSResult AddKbsCata([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsCataName, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsParentPk) {
            // kbsParentPk comes last, matching its position in the signature.
            object[] results = this.Invoke("AddKbsCata", new object[] {
                        sessionKey,
                        companyPk,
                        kbsCataName,
                        kbsParentPk});
            return ((AddWSResult)(results[0]));
        }
        
        public void AddKbsCataAsync(string sessionKey, string companyPk, string kbsCataName, string kbsParentPk) {
            // Supplies a null userState to the full overload.
            this.AddKbsCataAsync(sessionKey, companyPk, kbsCataName, kbsParentPk, null);
        }
        
        public void AddKbsCataAsync(string sessionKey, string companyPk, string kbsCataName, string kbsParentPk, object userState) {
            // Built on the first call only and kept for later calls.
            if ((this.AddKbsCataOperationCompleted == null)) {
                this.AddKbsCataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddKbsCataOperationCompleted);
            }
            // Both string arguments travel positionally, in the same order as the synchronous
            // AddKbsCata.
            this.InvokeAsync("AddKbsCata", new object[] {
                        sessionKey,
                        companyPk,
                        kbsCataName,
                        kbsParentPk}, this.AddKbsCataOperationCompleted, userState);
        }
        
        private void OnAddKbsCataOperationCompleted(object arg) {
            // Completion goes through the delegate field _addKbsCataCompleted, invoked directly
            // with this proxy as sender.
            if ((this._addKbsCataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._addKbsCataCompleted(this, new AddKbsCataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no company key; the OrganizationConstruction object is written by XmlSerializer as
        /// a nested element holding its serializable members.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AddWSResult AddOrganizationConstruction([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] OrganizationConstruction organizationConstruction) {
            // The array has just two slots, matching the two parameters.
            object[] results = this.Invoke("AddOrganizationConstruction", new object[] {
                        sessionKey,
                        organizationConstruction});
            return ((AddWSResult)(results[0]));
        }
        
        public void AddOrganizationConstructionAsync(string sessionKey, OrganizationConstruction organizationConstruction) {
            // Null userState, as with the other shorthand overloads.
            this.AddOrganizationConstructionAsync(sessionKey, organizationConstruction, null);
        }
        
        public void AddOrganizationConstructionAsync(string sessionKey, OrganizationConstruction organizationConstruction, object userState) {
            // Lazily created, then reused for every later call on this proxy.
            if ((this.AddOrganizationConstructionOperationCompleted == null)) {
                this.AddOrganizationConstructionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddOrganizationConstructionOperationCompleted);
            }
            // The object reference is handed to InvokeAsync and is serialized when the request is
            // written.
            this.InvokeAsync("AddOrganizationConstruction", new object[] {
                        sessionKey,
                        organizationConstruction}, this.AddOrganizationConstructionOperationCompleted, userState);
        }
        
        private void OnAddOrganizationConstructionOperationCompleted(object arg) {
            // Completion goes through the _addOrganizationConstructionCompleted delegate field and
            // runs only when that field is non-null.
            if ((this._addOrganizationConstructionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._addOrganizationConstructionCompleted(this, new AddOrganizationConstructionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches one entry by its key and returns the same KbsResult type that GetKbsListByCataPk
        /// returns.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KbsResult GetKbsInfoByPk([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsPk) {
            // kbsPk sits third, after the session and company keys.
            object[] results = this.Invoke("GetKbsInfoByPk", new object[] {
                        sessionKey,
                        companyPk,
                        kbsPk});
            return ((KbsResult)(results[0]));
        }
        
        public void GetKbsInfoByPkAsync(string sessionKey, string companyPk, string kbsPk) {
            // Forwards with a null userState.
            this.GetKbsInfoByPkAsync(sessionKey, companyPk, kbsPk, null);
        }
        
        public void GetKbsInfoByPkAsync(string sessionKey, string companyPk, string kbsPk, object userState) {
            // First call creates the delegate; later calls reuse it.
            if ((this.GetKbsInfoByPkOperationCompleted == null)) {
                this.GetKbsInfoByPkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetKbsInfoByPkOperationCompleted);
            }
            // Same argument order as the synchronous GetKbsInfoByPk.
            this.InvokeAsync("GetKbsInfoByPk", new object[] {
                        sessionKey,
                        companyPk,
                        kbsPk}, this.GetKbsInfoByPkOperationCompleted, userState);
        }
        
        private void OnGetKbsInfoByPkOperationCompleted(object arg) {
            // Invokes the _getKbsInfoByPkCompleted delegate field only when it is set.
            if ((this._getKbsInfoByPkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._getKbsInfoByPkCompleted(this, new GetKbsInfoByPkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// XmlArray with XmlArrayItem("list") writes the array as one mergeCustomerList element,
        /// with each MergeCustomer as a child element named list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MergeListWSResult MergeCustomerInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] MergeCustomer[] mergeCustomerList) {
            // The whole array is passed as a single slot, so the array itself is the third
            // parameter value rather than being spread out.
            object[] results = this.Invoke("MergeCustomerInfo", new object[] {
                        sessionKey,
                        companyPk,
                        mergeCustomerList});
            // The reply's return element is deserialized as a MergeListWSResult.
            return ((MergeListWSResult)(results[0]));
        }
    }
}
