/*
 * Client-side SOAP wrappers for a remote web service, each operation exposed as a blocking call
 * plus an event-based asynchronous pair on the shared SoapHttpClientProtocol base. A blocking
 * method packs its arguments into an object array and passes it to Invoke, which serializes them
 * into a wrapped document/literal request, sends it, and returns the deserialized response whose
 * first element is cast to the declared result type. An asynchronous method lazily creates a
 * per-operation SendOrPostCallback, then calls InvokeAsync. On completion, the matching
 * On...OperationCompleted handler repackages the base completion arguments into an
 * operation-specific event args object and raises the operation's Completed event.
 */
namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    public partial class ServiceApi : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Passes a null userState, so this call cannot be told apart from other pending
        /// DeleteRegisterWebSite calls by state and cannot be cancelled on its own through
        /// CancelAsync.
        /// </summary>
        public void DeleteRegisterWebSiteAsync(string sessionKey, string registerWebSitePk) {
            this.DeleteRegisterWebSiteAsync(sessionKey, registerWebSitePk, null);
        }
        
        /// <summary>
        /// Starts the remote delete without blocking. The outcome arrives only through
        /// DeleteRegisterWebSiteCompleted; nothing is returned here, and errors surface in the
        /// event args rather than as exceptions from this method.
        /// </summary>
        public void DeleteRegisterWebSiteAsync(string sessionKey, string registerWebSitePk, object userState) {
            // The callback delegate is built once on the first asynchronous call and kept in a
            // field, so later calls reuse the same instance instead of allocating a new one each
            // time.
            if ((this.DeleteRegisterWebSiteOperationCompleted == null)) {
                this.DeleteRegisterWebSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteRegisterWebSiteOperationCompleted);
            }
            // The operation name and argument order must match the method metadata the base class
            // resolves, because arguments are mapped to SOAP parts by position. A non-null
            // userState should differ from that of any call still pending, since the base class
            // tracks pending calls by it.
            this.InvokeAsync("DeleteRegisterWebSite", new object[] {
                        sessionKey,
                        registerWebSitePk}, this.DeleteRegisterWebSiteOperationCompleted, userState);
        }

        /// <summary>
        /// Runs when InvokeAsync finishes, receiving the base class's InvokeCompletedEventArgs
        /// boxed as object; the cast below depends on that contract.
        /// </summary>
        private void OnDeleteRegisterWebSiteOperationCompleted(object arg) {
            // With no subscriber the result, including any error or cancellation, is discarded
            // silently.
            if ((this.DeleteRegisterWebSiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are forwarded unchanged, so a subscriber
                // sees the same userState it passed in and can match the reply to its request.
                this.DeleteRegisterWebSiteCompleted(this, new DeleteRegisterWebSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Document/literal wrapped style: the arguments travel as child elements of one wrapper
        /// element named after the operation, and the empty first argument leaves the SOAPAction
        /// value empty. Unqualified form means the parameter and return elements carry no
        /// namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceOrderResult ServicesOrderBack([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ServicesOrder servicesOrder) {
            // Blocks until the response arrives; a SOAP fault or transport failure is thrown from
            // here rather than returned.
            object[] results = this.Invoke("ServicesOrderBack", new object[] {
                        sessionKey,
                        companyPk,
                        servicesOrder});
            // The return value is the first entry of the results array; a response carrying a
            // different type would fail this cast with InvalidCastException.
            return ((ServiceOrderResult)(results[0]));
        }
        
        /// <summary>
        /// Shortcut with null userState, as with the other single-state overloads.
        /// </summary>
        public void ServicesOrderBackAsync(string sessionKey, string companyPk, ServicesOrder servicesOrder) {
            this.ServicesOrderBackAsync(sessionKey, companyPk, servicesOrder, null);
        }
        
        /// <summary>
        /// Sends the servicesOrder object graph as it is when this call serializes it; the
        /// ServicesOrderBackCompleted event reports the ServiceOrderResult or the error.
        /// </summary>
        public void ServicesOrderBackAsync(string sessionKey, string companyPk, ServicesOrder servicesOrder, object userState) {
            if ((this.ServicesOrderBackOperationCompleted == null)) {
                this.ServicesOrderBackOperationCompleted = new System.Threading.SendOrPostCallback(this.OnServicesOrderBackOperationCompleted);
            }
            this.InvokeAsync("ServicesOrderBack", new object[] {
                        sessionKey,
                        companyPk,
                        servicesOrder}, this.ServicesOrderBackOperationCompleted, userState);
        }

        /// <summary>
        /// Fires ServicesOrderBackCompleted only if someone is subscribed, wrapping the raw results
        /// so the typed args can expose the result.
        /// </summary>
        private void OnServicesOrderBackOperationCompleted(object arg) {
            if ((this.ServicesOrderBackCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ServicesOrderBackCompleted(this, new ServicesOrderBackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same wrapped document/literal binding as the other operations; all seven parameters are
        /// plain strings on the wire.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LeaveWordResult GetLeaveWord([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string startTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string endTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string leaveWordState, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string startRow, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string step) {
            // startTime, endTime, leaveWordState, startRow and step are all sent as text, so any
            // date or numeric formatting is the caller's responsibility and is not checked here.
            object[] results = this.Invoke("GetLeaveWord", new object[] {
                        sessionKey,
                        companyPk,
                        startTime,
                        endTime,
                        leaveWordState,
                        startRow,
                        step});
            // The first results entry is the LeaveWordResult; a null response element yields a
            // null return value rather than an exception.
            return ((LeaveWordResult)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload forwarding null as userState.
        /// </summary>
        public void GetLeaveWordAsync(string sessionKey, string companyPk, string startTime, string endTime, string leaveWordState, string startRow, string step) {
            this.GetLeaveWordAsync(sessionKey, companyPk, startTime, endTime, leaveWordState, startRow, step, null);
        }
        
        /// <summary>
        /// Argument order in the array below must stay identical to the synchronous GetLeaveWord
        /// signature, because both calls resolve the same operation metadata by name.
        /// </summary>
        public void GetLeaveWordAsync(string sessionKey, string companyPk, string startTime, string endTime, string leaveWordState, string startRow, string step, object userState) {
            if ((this.GetLeaveWordOperationCompleted == null)) {
                this.GetLeaveWordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLeaveWordOperationCompleted);
            }
            this.InvokeAsync("GetLeaveWord", new object[] {
                        sessionKey,
                        companyPk,
                        startTime,
                        endTime,
                        leaveWordState,
                        startRow,
                        step}, this.GetLeaveWordOperationCompleted, userState);
        }

        /// <summary>
        /// Raises GetLeaveWordCompleted with the reply. Swapping two string arguments above would
        /// still compile and silently send wrong values.
        /// </summary>
        private void OnGetLeaveWordOperationCompleted(object arg) {
            if ((this.GetLeaveWordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLeaveWordCompleted(this, new GetLeaveWordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes a RegisterWebSite object rather than separate fields; it is serialized as one
        /// unqualified child element of the wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AddWSResult AddRegisterWebSite([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] RegisterWebSite registerWebSite) {
            // Synchronous add; unlike most operations here it sends no company key, only the
            // session key and the object.
            object[] results = this.Invoke("AddRegisterWebSite", new object[] {
                        sessionKey,
                        registerWebSite});
            // The service's reply is returned as an AddWSResult taken from the first results
            // entry.
            return ((AddWSResult)(results[0]));
        }
        
        /// <summary>
        /// Null-userState shortcut to the overload below.
        /// </summary>
        public void AddRegisterWebSiteAsync(string sessionKey, RegisterWebSite registerWebSite) {
            this.AddRegisterWebSiteAsync(sessionKey, registerWebSite, null);
        }
        
        /// <summary>
        /// Lazily creates the shared callback, then queues the add; completion is reported through
        /// AddRegisterWebSiteCompleted.
        /// </summary>
        public void AddRegisterWebSiteAsync(string sessionKey, RegisterWebSite registerWebSite, object userState) {
            if ((this.AddRegisterWebSiteOperationCompleted == null)) {
                this.AddRegisterWebSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddRegisterWebSiteOperationCompleted);
            }
            this.InvokeAsync("AddRegisterWebSite", new object[] {
                        sessionKey,
                        registerWebSite}, this.AddRegisterWebSiteOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the base completion args into AddRegisterWebSiteCompletedEventArgs; skipped
        /// entirely when no handler is attached.
        /// </summary>
        private void OnAddRegisterWebSiteOperationCompleted(object arg) {
            if ((this.AddRegisterWebSiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddRegisterWebSiteCompleted(this, new AddRegisterWebSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Two-string request returning a RoleResult, bound the same way as the other operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RoleResult GetRoleList([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk) {
            // Blocks the calling thread for the whole round trip, so calling it from a UI thread
            // freezes that thread until the service replies.
            object[] results = this.Invoke("GetRoleList", new object[] {
                        sessionKey,
                        companyPk});
            // Casts the first results entry to RoleResult.
            return ((RoleResult)(results[0]));
        }
        
        public void GetRoleListAsync(string sessionKey, string companyPk) {
            this.GetRoleListAsync(sessionKey, companyPk, null);
        }
        
        /// <summary>
        /// Non-blocking variant; the completion is posted through the synchronization context
        /// captured by the base class, so handlers run on that context rather than on an arbitrary
        /// worker thread.
        /// </summary>
        public void GetRoleListAsync(string sessionKey, string companyPk, object userState) {
            if ((this.GetRoleListOperationCompleted == null)) {
                this.GetRoleListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRoleListOperationCompleted);
            }
            this.InvokeAsync("GetRoleList", new object[] {
                        sessionKey,
                        companyPk}, this.GetRoleListOperationCompleted, userState);
        }

        /// <summary>
        /// Forwards the finished GetRoleList call to subscribers of GetRoleListCompleted.
        /// </summary>
        private void OnGetRoleListOperationCompleted(object arg) {
            if ((this.GetRoleListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRoleListCompleted(this, new GetRoleListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Four string keys go into the request in the order sessionKey, companyPk, operatorPk,
        /// departmentPk.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StatusInfoResult GetStatusInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string operatorPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string departmentPk) {
            // The array order here defines which value lands in which SOAP element; reordering it
            // would send keys under the wrong names.
            object[] results = this.Invoke("GetStatusInfo", new object[] {
                        sessionKey,
                        companyPk,
                        operatorPk,
                        departmentPk});
            // The deserialized StatusInfoResult is the only value read from the results array.
            return ((StatusInfoResult)(results[0]));
        }
        
        /// <summary>
        /// Delegates with a null userState.
        /// </summary>
        public void GetStatusInfoAsync(string sessionKey, string companyPk, string operatorPk, string departmentPk) {
            this.GetStatusInfoAsync(sessionKey, companyPk, operatorPk, departmentPk, null);
        }
        
        /// <summary>
        /// Reuses or creates the GetStatusInfo callback, then starts the request; the result is
        /// delivered via GetStatusInfoCompleted.
        /// </summary>
        public void GetStatusInfoAsync(string sessionKey, string companyPk, string operatorPk, string departmentPk, object userState) {
            if ((this.GetStatusInfoOperationCompleted == null)) {
                this.GetStatusInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStatusInfoOperationCompleted);
            }
            this.InvokeAsync("GetStatusInfo", new object[] {
                        sessionKey,
                        companyPk,
                        operatorPk,
                        departmentPk}, this.GetStatusInfoOperationCompleted, userState);
        }

        /// <summary>
        /// Repackages results for GetStatusInfoCompleted; Cancelled is true when the call was
        /// stopped via CancelAsync with its userState.
        /// </summary>
        private void OnGetStatusInfoOperationCompleted(object arg) {
            if ((this.GetStatusInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetStatusInfoCompleted(this, new GetStatusInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The customer array is serialized as an element whose items are each written as a child
        /// element named "list" in unqualified form, not under the type's own name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public EditListSdWSResult UpdateSdCustomer([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlArrayItemAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SdCustomer[] sdCustomerList) {
            // Sends the whole SdCustomer array in one request; an empty array produces an empty
            // wrapper element.
            object[] results = this.Invoke("UpdateSdCustomer", new object[] {
                        sessionKey,
                        companyPk,
                        sdCustomerList});
            // The service answers the batch with one EditListSdWSResult, taken from the first
            // results entry.
            return ((EditListSdWSResult)(results[0]));
        }
        
        /// <summary>
        /// Null-userState overload.
        /// </summary>
        public void UpdateSdCustomerAsync(string sessionKey, string companyPk, SdCustomer[] sdCustomerList) {
            this.UpdateSdCustomerAsync(sessionKey, companyPk, sdCustomerList, null);
        }
        
        /// <summary>
        /// The array is serialized when the request is sent, so the caller should not change its
        /// contents before the request has gone out.
        /// </summary>
        public void UpdateSdCustomerAsync(string sessionKey, string companyPk, SdCustomer[] sdCustomerList, object userState) {
            if ((this.UpdateSdCustomerOperationCompleted == null)) {
                this.UpdateSdCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSdCustomerOperationCompleted);
            }
            this.InvokeAsync("UpdateSdCustomer", new object[] {
                        sessionKey,
                        companyPk,
                        sdCustomerList}, this.UpdateSdCustomerOperationCompleted, userState);
        }

        /// <summary>
        /// Raises UpdateSdCustomerCompleted with the service's reply or the error that ended the
        /// call.
        /// </summary>
        private void OnUpdateSdCustomerOperationCompleted(object arg) {
            if ((this.UpdateSdCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSdCustomerCompleted(this, new UpdateSdCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Lookup by key; returns an OrganizationConstructionResult under the shared wrapped
        /// binding.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OrganizationConstructionResult GetOrganizationConstructionByPk([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string organizationConstructionPk) {
            // Three strings are passed in the order sessionKey, companyPk,
            // organizationConstructionPk, matching the method signature.
            object[] results = this.Invoke("GetOrganizationConstructionByPk", new object[] {
                        sessionKey,
                        companyPk,
                        organizationConstructionPk});
            // The first results entry is the OrganizationConstructionResult.
            return ((OrganizationConstructionResult)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetOrganizationConstructionByPkAsync(string sessionKey, string companyPk, string organizationConstructionPk) {
            this.GetOrganizationConstructionByPkAsync(sessionKey, companyPk, organizationConstructionPk, null);
        }
        
        /// <summary>
        /// Ensures the callback exists, then issues the lookup without blocking; listen on
        /// GetOrganizationConstructionByPkCompleted for the answer.
        /// </summary>
        public void GetOrganizationConstructionByPkAsync(string sessionKey, string companyPk, string organizationConstructionPk, object userState) {
            if ((this.GetOrganizationConstructionByPkOperationCompleted == null)) {
                this.GetOrganizationConstructionByPkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrganizationConstructionByPkOperationCompleted);
            }
            this.InvokeAsync("GetOrganizationConstructionByPk", new object[] {
                        sessionKey,
                        companyPk,
                        organizationConstructionPk}, this.GetOrganizationConstructionByPkOperationCompleted, userState);
        }

        /// <summary>
        /// Final dispatcher for the lookup. Like every handler here, it only wraps and forwards, so
        /// result and error checks belong to the event subscriber.
        /// </summary>
        private void OnGetOrganizationConstructionByPkOperationCompleted(object arg) {
            if ((this.GetOrganizationConstructionByPkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrganizationConstructionByPkCompleted(this, new GetOrganizationConstructionByPkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
