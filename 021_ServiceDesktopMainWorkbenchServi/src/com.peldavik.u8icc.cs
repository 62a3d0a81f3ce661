/*
 * Client-side SOAP calls to a remote service for merging customers, reading chat records, visitor
 * status, registered web sites and leave-word replies, updating knowledge-base entries and editing
 * operators, and counting service use. Each operation has a blocking form that calls Invoke and
 * casts the first result, plus two Async overloads that call InvokeAsync and report back through a
 * private completion method. That completion method wraps the base-class result in a typed
 * EventArgs and raises the matching handler field. The Async overloads share one lazily created
 * SendOrPostCallback field per operation, so each callback is allocated once per proxy instance
 * and reused.
 */
namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    using System.Xml.Serialization;
    
    
    public partial class ServiceApi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void MergeCustomerInfoAsync(string sessionKey, string companyPk, MergeCustomer[] mergeCustomerList) {
            // Passing null as userState means a caller that starts several overlapping
            // MergeCustomerInfo calls gets identical user state back in each completion and cannot
            // tell them apart.
            this.MergeCustomerInfoAsync(sessionKey, companyPk, mergeCustomerList, null);
        }
        
        /// <remarks/>
        public void MergeCustomerInfoAsync(string sessionKey, string companyPk, MergeCustomer[] mergeCustomerList, object userState) {
            // The callback is created on first use only; later calls reuse the same delegate
            // instead of allocating one per request.
            if ((this.MergeCustomerInfoOperationCompleted == null)) {
                // The delegate points at OnMergeCustomerInfoOperationCompleted, which is what
                // turns the untyped completion object into the typed event arguments below.
                this.MergeCustomerInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMergeCustomerInfoOperationCompleted);
            }
            // The operation name string must match a method of this class that carries SOAP
            // metadata, because InvokeAsync looks the call up by that name; the array must list
            // the arguments in that method's parameter order, here session key, company key, then
            // the customer array.
            this.InvokeAsync("MergeCustomerInfo", new object[] {
                        sessionKey,
                        companyPk,
                        mergeCustomerList}, this.MergeCustomerInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when InvokeAsync finishes, successfully, with a fault, or after cancellation; all
        /// three cases arrive here and are told apart only by the fields of the event arguments.
        /// </summary>
        private void OnMergeCustomerInfoOperationCompleted(object arg) {
            // With no handler stored in the field, the completion is dropped silently, so the
            // result and any error from the call are never seen.
            if ((this._mergeCustomerInfoCompleted != null)) {
                // InvokeAsync passes an InvokeCompletedEventArgs as the callback argument, so this
                // cast is expected to hold for every completion.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Errors are not thrown here; invokeArgs.Error is carried into the event
                // arguments, and the handler must check it before reading the result.
                this._mergeCustomerInfoCompleted(this, new MergeCustomerInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.c" +
            "n", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ChatRecordResult GetChatRecordByChatRecordPk([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string chatRecordPk) {
            // Blocks the calling thread for the whole round trip; a SOAP fault returned by the
            // server surfaces as an exception from Invoke rather than as a value.
            object[] results = this.Invoke("GetChatRecordByChatRecordPk", new object[] {
                        sessionKey,
                        chatRecordPk});
            // Invoke returns one entry per returned value, and this operation has a single return
            // element named "return", so index 0 holds the deserialized result; a missing or nil
            // element gives null after the cast.
            return ((ChatRecordResult)(results[0]));
        }
        
        /// <remarks/>
        public void GetChatRecordByChatRecordPkAsync(string sessionKey, string chatRecordPk) {
            // Delegates to the overload below with no user state.
            this.GetChatRecordByChatRecordPkAsync(sessionKey, chatRecordPk, null);
        }
        
        /// <remarks/>
        public void GetChatRecordByChatRecordPkAsync(string sessionKey, string chatRecordPk, object userState) {
            // Same lazy setup as the other operations: one callback per proxy instance, created on
            // the first asynchronous chat-record request.
            if ((this.GetChatRecordByChatRecordPkOperationCompleted == null)) {
                this.GetChatRecordByChatRecordPkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetChatRecordByChatRecordPkOperationCompleted);
            }
            // Sends the session key and chat record key in that order under the operation name
            // "GetChatRecordByChatRecordPk", which must stay identical to the blocking method's
            // name.
            this.InvokeAsync("GetChatRecordByChatRecordPk", new object[] {
                        sessionKey,
                        chatRecordPk}, this.GetChatRecordByChatRecordPkOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion into GetChatRecordByChatRecordPkCompletedEventArgs and raises the
        /// stored handler if one is set; otherwise the outcome is discarded.
        /// </summary>
        private void OnGetChatRecordByChatRecordPkOperationCompleted(object arg) {
            if ((this._getChatRecordByChatRecordPkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._getChatRecordByChatRecordPkCompleted(this, new GetChatRecordByChatRecordPkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.c" +
            "n", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VistorStatusInfoResult GetVisitorStatusInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string visitorPks) {
            // visitorPks travels as a single string element; nothing here splits, counts or
            // validates the keys it may contain, so any formatting is left to the caller and the
            // server.
            object[] results = this.Invoke("GetVisitorStatusInfo", new object[] {
                        sessionKey,
                        companyPk,
                        visitorPks});
            // The result type is used with its name as spelled, VistorStatusInfoResult, and must
            // match the type the serializer produces for this operation.
            return ((VistorStatusInfoResult)(results[0]));
        }
        
        /// <remarks/>
        public void GetVisitorStatusInfoAsync(string sessionKey, string companyPk, string visitorPks) {
            // Forwards to the four-argument overload with null user state.
            this.GetVisitorStatusInfoAsync(sessionKey, companyPk, visitorPks, null);
        }
        
        /// <remarks/>
        public void GetVisitorStatusInfoAsync(string sessionKey, string companyPk, string visitorPks, object userState) {
            // Creates the visitor-status callback once; because the field is checked and set
            // without locking, two threads starting the first call together may each assign a
            // delegate, and either one is equivalent.
            if ((this.GetVisitorStatusInfoOperationCompleted == null)) {
                this.GetVisitorStatusInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVisitorStatusInfoOperationCompleted);
            }
            // Argument order here, session key, company key, visitor keys, must match the
            // parameter order of the blocking GetVisitorStatusInfo method.
            this.InvokeAsync("GetVisitorStatusInfo", new object[] {
                        sessionKey,
                        companyPk,
                        visitorPks}, this.GetVisitorStatusInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base-class completion into GetVisitorStatusInfoCompletedEventArgs, passing
        /// results, error, cancellation flag and user state through unchanged.
        /// </summary>
        private void OnGetVisitorStatusInfoOperationCompleted(object arg) {
            if ((this._getVisitorStatusInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._getVisitorStatusInfoCompleted(this, new GetVisitorStatusInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.c" +
            "n", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public EditWSResult UpdateKbs([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsCataPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsTitle, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsContent, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsKeyword, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsAllowOpt, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsAllowVisit) {
            // Nine string arguments are sent positionally, so reordering the parameters of this
            // method or of either UpdateKbsAsync overload without reordering this array would put
            // values into the wrong elements of the request.
            object[] results = this.Invoke("UpdateKbs", new object[] {
                        sessionKey,
                        companyPk,
                        kbsPk,
                        kbsCataPk,
                        kbsTitle,
                        kbsContent,
                        kbsKeyword,
                        kbsAllowOpt,
                        kbsAllowVisit});
            // The reply is cast to EditWSResult, the same result type EditOperator returns.
            return ((EditWSResult)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateKbsAsync(string sessionKey, string companyPk, string kbsPk, string kbsCataPk, string kbsTitle, string kbsContent, string kbsKeyword, string kbsAllowOpt, string kbsAllowVisit) {
            // All nine values are forwarded unchanged, adding only null user state.
            this.UpdateKbsAsync(sessionKey, companyPk, kbsPk, kbsCataPk, kbsTitle, kbsContent, kbsKeyword, kbsAllowOpt, kbsAllowVisit, null);
        }
        
        /// <remarks/>
        public void UpdateKbsAsync(string sessionKey, string companyPk, string kbsPk, string kbsCataPk, string kbsTitle, string kbsContent, string kbsKeyword, string kbsAllowOpt, string kbsAllowVisit, object userState) {
            // The knowledge-base update callback is allocated once and kept for later calls on
            // this proxy.
            if ((this.UpdateKbsOperationCompleted == null)) {
                this.UpdateKbsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateKbsOperationCompleted);
            }
            // The array order must mirror the blocking UpdateKbs parameter list exactly, from
            // sessionKey through kbsAllowVisit.
            this.InvokeAsync("UpdateKbs", new object[] {
                        sessionKey,
                        companyPk,
                        kbsPk,
                        kbsCataPk,
                        kbsTitle,
                        kbsContent,
                        kbsKeyword,
                        kbsAllowOpt,
                        kbsAllowVisit}, this.UpdateKbsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the stored update handler with UpdateKbsCompletedEventArgs; with no handler
        /// assigned, the result of the update is not reported anywhere.
        /// </summary>
        private void OnUpdateKbsOperationCompleted(object arg) {
            if ((this._updateKbsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._updateKbsCompleted(this, new UpdateKbsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.c" +
            "n", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public serviceUsedResult getServiceUsedCountByCode([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string serviceCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string favStartTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string favEndTime) {
            // Unlike the other operations, this call takes no session key; the two time values are
            // plain strings sent as given, with no parsing or range check on the client side.
            object[] results = this.Invoke("getServiceUsedCountByCode", new object[] {
                        serviceCode,
                        favStartTime,
                        favEndTime});
            // The cast uses the lower-case type name serviceUsedResult exactly as declared.
            return ((serviceUsedResult)(results[0]));
        }
        
        /// <remarks/>
        public void getServiceUsedCountByCodeAsync(string serviceCode, string favStartTime, string favEndTime) {
            // Passes the service code and both time strings on with null user state.
            this.getServiceUsedCountByCodeAsync(serviceCode, favStartTime, favEndTime, null);
        }
        
        /// <remarks/>
        public void getServiceUsedCountByCodeAsync(string serviceCode, string favStartTime, string favEndTime, object userState) {
            // The field and the completion method keep the lower-case "get" of the operation name,
            // so renaming must keep these members consistent with each other.
            if ((this.getServiceUsedCountByCodeOperationCompleted == null)) {
                this.getServiceUsedCountByCodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetServiceUsedCountByCodeOperationCompleted);
            }
            // The operation name here keeps its lower-case first letter; it must match the
            // blocking method's name exactly, because the lookup is by this string.
            this.InvokeAsync("getServiceUsedCountByCode", new object[] {
                        serviceCode,
                        favStartTime,
                        favEndTime}, this.getServiceUsedCountByCodeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion into getServiceUsedCountByCodeCompletedEventArgs and raises the
        /// handler stored for this operation, if any.
        /// </summary>
        private void OngetServiceUsedCountByCodeOperationCompleted(object arg) {
            if ((this._getServiceUsedCountByCodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._getServiceUsedCountByCodeCompleted(this, new getServiceUsedCountByCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.c" +
            "n", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public EditWSResult EditOperator([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] Operator @operator) {
            // The @ only lets the C# keyword serve as a parameter name; it is not part of the
            // identifier, so the element is serialized under the name operator, and the whole
            // Operator object is sent as that one element.
            object[] results = this.Invoke("EditOperator", new object[] {
                        sessionKey,
                        @operator});
            // Returns EditWSResult, whose contents report the outcome of the edit on the server
            // side.
            return ((EditWSResult)(results[0]));
        }
        
        /// <remarks/>
        public void EditOperatorAsync(string sessionKey, Operator @operator) {
            // Starts the operator edit with no user state attached.
            this.EditOperatorAsync(sessionKey, @operator, null);
        }
        
        /// <remarks/>
        public void EditOperatorAsync(string sessionKey, Operator @operator, object userState) {
            // Creates the operator-edit callback only on first asynchronous use.
            if ((this.EditOperatorOperationCompleted == null)) {
                this.EditOperatorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEditOperatorOperationCompleted);
            }
            // The Operator instance is placed in the array by reference and serialized when the
            // request is written, so changing it before the call is sent could change what gets
            // sent.
            this.InvokeAsync("EditOperator", new object[] {
                        sessionKey,
                        @operator}, this.EditOperatorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the edit completion as EditOperatorCompletedEventArgs to the stored handler, if
        /// one is set.
        /// </summary>
        private void OnEditOperatorOperationCompleted(object arg) {
            if ((this._editOperatorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._editOperatorCompleted(this, new EditOperatorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.c" +
            "n", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RegisterWebSiteResult GetRegisterWebSite([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string RegisterWebSitePk) {
            // The element name comes from the parameter name, so the capitalised RegisterWebSitePk
            // goes on the wire as written; renaming the parameter would change the request element
            // the server receives.
            object[] results = this.Invoke("GetRegisterWebSite", new object[] {
                        sessionKey,
                        companyPk,
                        RegisterWebSitePk});
            // Casts the single returned element to RegisterWebSiteResult; a nil reply gives null.
            return ((RegisterWebSiteResult)(results[0]));
        }
        
        /// <remarks/>
        public void GetRegisterWebSiteAsync(string sessionKey, string companyPk, string RegisterWebSitePk) {
            // Adds null user state and hands off to the full overload.
            this.GetRegisterWebSiteAsync(sessionKey, companyPk, RegisterWebSitePk, null);
        }
        
        /// <remarks/>
        public void GetRegisterWebSiteAsync(string sessionKey, string companyPk, string RegisterWebSitePk, object userState) {
            // Lazily creates the callback used for every asynchronous registered-web-site lookup
            // on this proxy.
            if ((this.GetRegisterWebSiteOperationCompleted == null)) {
                this.GetRegisterWebSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRegisterWebSiteOperationCompleted);
            }
            // Sends session key, company key and web-site key in the same order as the blocking
            // method's parameters.
            this.InvokeAsync("GetRegisterWebSite", new object[] {
                        sessionKey,
                        companyPk,
                        RegisterWebSitePk}, this.GetRegisterWebSiteOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds GetRegisterWebSiteCompletedEventArgs from the base completion and raises the
        /// stored handler when one is present.
        /// </summary>
        private void OnGetRegisterWebSiteOperationCompleted(object arg) {
            if ((this._getRegisterWebSiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._getRegisterWebSiteCompleted(this, new GetRegisterWebSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.c" +
            "n", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LeaveWordReplyResult GetLeaveWordReply([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string leaveWordPk) {
            // Sends only the session key and leave-word key; no company key is part of this
            // request.
            object[] results = this.Invoke("GetLeaveWordReply", new object[] {
                        sessionKey,
                        leaveWordPk});
            // Returns the deserialized LeaveWordReplyResult from the first result slot.
            return ((LeaveWordReplyResult)(results[0]));
        }
        
        /// <remarks/>
        public void GetLeaveWordReplyAsync(string sessionKey, string leaveWordPk) {
            // Forwards both keys with null user state.
            this.GetLeaveWordReplyAsync(sessionKey, leaveWordPk, null);
        }
        
        /// <remarks/>
        public void GetLeaveWordReplyAsync(string sessionKey, string leaveWordPk, object userState) {
            // As for the other operations, the callback is built once and reused for every later
            // reply lookup.
            if ((this.GetLeaveWordReplyOperationCompleted == null)) {
                this.GetLeaveWordReplyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLeaveWordReplyOperationCompleted);
            }
            // The operation name must match GetLeaveWordReply exactly for InvokeAsync to find its
            // SOAP metadata.
            this.InvokeAsync("GetLeaveWordReply", new object[] {
                        sessionKey,
                        leaveWordPk}, this.GetLeaveWordReplyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Last completion path: raises the leave-word-reply handler with the typed arguments, or
        /// drops the outcome when no handler is set.
        /// </summary>
        private void OnGetLeaveWordReplyOperationCompleted(object arg) {
            if ((this._getLeaveWordReplyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._getLeaveWordReplyCompleted(this, new GetLeaveWordReplyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
