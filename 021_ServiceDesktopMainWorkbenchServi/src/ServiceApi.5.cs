/*
 * Client-side SOAP proxy calls for leave-word lookups and counts, chat record lists and details,
 * knowledge search, resolved-number statistics, operator lookup by organization construction, and
 * registered web site deletion. Each synchronous method packs its arguments, in declared order,
 * into an object array and passes it with the operation name to the base protocol's Invoke. It
 * then casts the first response element to the typed result. All but the deletion call also have a
 * pair of Async overloads that send the same array through InvokeAsync with a lazily created
 * SendOrPostCallback. That callback wraps the base completion arguments into an operation-specific
 * event-args object and raises the matching handler if one is attached.
 */
namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class ServiceApi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Document/literal wrapped: the request is one element named after the method in the given
        /// namespace, each parameter is an unqualified child element named after that parameter,
        /// and the empty action string sends an empty SOAPAction header. The result is read from an
        /// unqualified element named return. These settings repeat on every operation below, so a
        /// change to the service namespace must be made on each one.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LeaveWordResult GetLeaveWordByLeaveWordPk([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string leaveWordPk) {
            // Invoke blocks until the response arrives and throws on a SOAP fault or transport
            // error instead of returning a value. It maps array positions to the declared
            // parameters, so the array order must stay aligned with the method signature.
            object[] results = this.Invoke("GetLeaveWordByLeaveWordPk", new object[] {
                        sessionKey,
                        leaveWordPk});
            // The wrapped response yields a single element, the return value, at index 0. If the
            // service sends no return element, the reference cast passes null through, so callers
            // can receive a null result.
            return ((LeaveWordResult)(results[0]));
        }
        
        /// <summary>
        /// Passes a null user state, so completion events from concurrent calls made through this
        /// overload cannot be told apart by UserState.
        /// </summary>
        public void GetLeaveWordByLeaveWordPkAsync(string sessionKey, string leaveWordPk) {
            this.GetLeaveWordByLeaveWordPkAsync(sessionKey, leaveWordPk, null);
        }
        
        public void GetLeaveWordByLeaveWordPkAsync(string sessionKey, string leaveWordPk, object userState) {
            // The callback delegate is built on first use and cached in its field, so later calls
            // reuse one instance rather than allocating a new delegate each time.
            if ((this.GetLeaveWordByLeaveWordPkOperationCompleted == null)) {
                this.GetLeaveWordByLeaveWordPkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLeaveWordByLeaveWordPkOperationCompleted);
            }
            // InvokeAsync returns at once and the request runs in the background. When it finishes
            // or fails, the cached callback is posted to the synchronization context captured for
            // this call, which on a UI thread means completion runs on that thread. Failures are
            // not thrown here; they arrive later in the completion arguments' Error.
            this.InvokeAsync("GetLeaveWordByLeaveWordPk", new object[] {
                        sessionKey,
                        leaveWordPk}, this.GetLeaveWordByLeaveWordPkOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion target for the asynchronous call. The base protocol passes an
        /// InvokeCompletedEventArgs typed as object, which is cast back and repackaged into the
        /// operation's own event-args type with its results array, error, cancel flag and user
        /// state.
        /// </summary>
        private void OnGetLeaveWordByLeaveWordPkOperationCompleted(object arg) {
            // If no handler is attached, the outcome, including any error, is dropped without any
            // signal.
            if ((this._getLeaveWordByLeaveWordPkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._getLeaveWordByLeaveWordPkCompleted(this, new GetLeaveWordByLeaveWordPkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same wrapped literal binding as the other operations. The five values become five
        /// unqualified child elements in the order they appear in the signature.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CountWSResult GetLeaveWordCount([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string startTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string endTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string leaveWordState) {
            // The time window and state are plain strings and are serialized exactly as given.
            // This method applies no format checking, so callers must format dates the way the
            // service expects. A null string is omitted from the request rather than sent as an
            // empty element.
            object[] results = this.Invoke("GetLeaveWordCount", new object[] {
                        sessionKey,
                        companyPk,
                        startTime,
                        endTime,
                        leaveWordState});
            // The count comes back as a CountWSResult object, not as a bare number, so callers
            // read the value from that result type.
            return ((CountWSResult)(results[0]));
        }
        
        public void GetLeaveWordCountAsync(string sessionKey, string companyPk, string startTime, string endTime, string leaveWordState) {
            // Forwards with a null user state, exactly like the other short Async overloads.
            this.GetLeaveWordCountAsync(sessionKey, companyPk, startTime, endTime, leaveWordState, null);
        }
        
        public void GetLeaveWordCountAsync(string sessionKey, string companyPk, string startTime, string endTime, string leaveWordState, object userState) {
            // Same lazy creation of the cached completion delegate as the other asynchronous
            // methods.
            if ((this.GetLeaveWordCountOperationCompleted == null)) {
                this.GetLeaveWordCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLeaveWordCountOperationCompleted);
            }
            // The five filter values must travel in the same order as in the synchronous call,
            // because the same operation name and parameter mapping apply.
            this.InvokeAsync("GetLeaveWordCount", new object[] {
                        sessionKey,
                        companyPk,
                        startTime,
                        endTime,
                        leaveWordState}, this.GetLeaveWordCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Repackages the base completion arguments into GetLeaveWordCountCompletedEventArgs.
        /// Nothing is raised when no handler is attached.
        /// </summary>
        private void OnGetLeaveWordCountOperationCompleted(object arg) {
            if ((this._getLeaveWordCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._getLeaveWordCountCompleted(this, new GetLeaveWordCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ChatRecordDetailResult GetChatRecordDetail([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string chatRecordPk) {
            // Fetches one chat record by its key. The session key goes first, matching the order
            // every session-based operation in this class uses.
            object[] results = this.Invoke("GetChatRecordDetail", new object[] {
                        sessionKey,
                        chatRecordPk});
            // Index 0 holds the single wrapped return element, cast to ChatRecordDetailResult.
            return ((ChatRecordDetailResult)(results[0]));
        }
        
        public void GetChatRecordDetailAsync(string sessionKey, string chatRecordPk) {
            this.GetChatRecordDetailAsync(sessionKey, chatRecordPk, null);
        }
        
        public void GetChatRecordDetailAsync(string sessionKey, string chatRecordPk, object userState) {
            // The delegate is created once per proxy instance and then shared by every later
            // asynchronous detail request.
            if ((this.GetChatRecordDetailOperationCompleted == null)) {
                this.GetChatRecordDetailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetChatRecordDetailOperationCompleted);
            }
            // Errors surface only through the completion event's Error, not as an exception from
            // this call.
            this.InvokeAsync("GetChatRecordDetail", new object[] {
                        sessionKey,
                        chatRecordPk}, this.GetChatRecordDetailOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base completion object into GetChatRecordDetailCompletedEventArgs for the
        /// attached handler, if any.
        /// </summary>
        private void OnGetChatRecordDetailOperationCompleted(object arg) {
            if ((this._getChatRecordDetailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._getChatRecordDetailCompleted(this, new GetChatRecordDetailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ChatRecordResult GetChatRecord([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string startTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string endTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string customServicePk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string talkType, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string startRow, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string step) {
            // Eight values go out, including startRow and step. Every argument is a string, so
            // numeric-looking values are sent as text exactly as the caller formats them; for
            // example, an int 20 must be turned into "20" before the call.
            object[] results = this.Invoke("GetChatRecord", new object[] {
                        sessionKey,
                        companyPk,
                        startTime,
                        endTime,
                        customServicePk,
                        talkType,
                        startRow,
                        step});
            // The single return element at index 0 is cast to ChatRecordResult, and may be null if
            // the response carries no return element.
            return ((ChatRecordResult)(results[0]));
        }
        
        public void GetChatRecordAsync(string sessionKey, string companyPk, string startTime, string endTime, string customServicePk, string talkType, string startRow, string step) {
            // Short overload: all eight filter values pass through unchanged with a null user
            // state.
            this.GetChatRecordAsync(sessionKey, companyPk, startTime, endTime, customServicePk, talkType, startRow, step, null);
        }
        
        public void GetChatRecordAsync(string sessionKey, string companyPk, string startTime, string endTime, string customServicePk, string talkType, string startRow, string step, object userState) {
            // Builds and caches the callback on the first asynchronous chat record request only.
            if ((this.GetChatRecordOperationCompleted == null)) {
                this.GetChatRecordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetChatRecordOperationCompleted);
            }
            // The argument array must mirror the synchronous call's order, because the operation
            // name and parameter mapping are identical.
            this.InvokeAsync("GetChatRecord", new object[] {
                        sessionKey,
                        companyPk,
                        startTime,
                        endTime,
                        customServicePk,
                        talkType,
                        startRow,
                        step}, this.GetChatRecordOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the chat record completion handler with GetChatRecordCompletedEventArgs. With no
        /// subscriber, the result is discarded.
        /// </summary>
        private void OnGetChatRecordOperationCompleted(object arg) {
            if ((this._getChatRecordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._getChatRecordCompleted(this, new GetChatRecordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KbsResult Search([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string question, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string type, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string num) {
            // Sends the question text with companyPk, type and num, all as strings. The count-like
            // num is not validated or converted here.
            object[] results = this.Invoke("Search", new object[] {
                        sessionKey,
                        companyPk,
                        question,
                        type,
                        num});
            // The search result is returned as KbsResult from the first wrapped response element.
            return ((KbsResult)(results[0]));
        }
        
        public void SearchAsync(string sessionKey, string companyPk, string question, string type, string num) {
            // Passes a null user state, so overlapping searches started through this overload
            // share an indistinguishable UserState.
            this.SearchAsync(sessionKey, companyPk, question, type, num, null);
        }
        
        public void SearchAsync(string sessionKey, string companyPk, string question, string type, string num, object userState) {
            // Lazily creates the cached search callback the first time an asynchronous search
            // runs.
            if ((this.SearchOperationCompleted == null)) {
                this.SearchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchOperationCompleted);
            }
            // Starts the background search. The call returns immediately, and the outcome is
            // delivered through OnSearchOperationCompleted.
            this.InvokeAsync("Search", new object[] {
                        sessionKey,
                        companyPk,
                        question,
                        type,
                        num}, this.SearchOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the base completion data into SearchCompletedEventArgs for the attached search
        /// handler, if one exists.
        /// </summary>
        private void OnSearchOperationCompleted(object arg) {
            if ((this._searchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._searchCompleted(this, new SearchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public serviceUsedResult getResolvedNumByUser([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string serviceCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string isAdmin, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string userEmail) {
            // Unlike the session-keyed operations, this one sends serviceCode, isAdmin and
            // userEmail with no session key. isAdmin is a string rather than a bool, so the caller
            // supplies the exact text value.
            object[] results = this.Invoke("getResolvedNumByUser", new object[] {
                        serviceCode,
                        isAdmin,
                        userEmail});
            // The first response element is cast to serviceUsedResult.
            return ((serviceUsedResult)(results[0]));
        }
        
        public void getResolvedNumByUserAsync(string serviceCode, string isAdmin, string userEmail) {
            // Forwards the three values with a null user state.
            this.getResolvedNumByUserAsync(serviceCode, isAdmin, userEmail, null);
        }
        
        public void getResolvedNumByUserAsync(string serviceCode, string isAdmin, string userEmail, object userState) {
            // Same one-time creation of the cached completion delegate as the other operations.
            if ((this.getResolvedNumByUserOperationCompleted == null)) {
                this.getResolvedNumByUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetResolvedNumByUserOperationCompleted);
            }
            // The three values keep the synchronous method's order, so both paths produce the same
            // request body.
            this.InvokeAsync("getResolvedNumByUser", new object[] {
                        serviceCode,
                        isAdmin,
                        userEmail}, this.getResolvedNumByUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getResolvedNumByUserCompleted with the repackaged completion data when that
        /// handler is set.
        /// </summary>
        private void OngetResolvedNumByUserOperationCompleted(object arg) {
            if ((this.getResolvedNumByUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getResolvedNumByUserCompleted(this, new getResolvedNumByUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OperatorResult GetOperatorByOrganizationConstructionPk([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string organizationConstructionPk) {
            // Looks up operators for one organization construction within a company. The session
            // key, company key and organization construction key are sent in that order.
            object[] results = this.Invoke("GetOperatorByOrganizationConstructionPk", new object[] {
                        sessionKey,
                        companyPk,
                        organizationConstructionPk});
            // The single return element is cast to OperatorResult.
            return ((OperatorResult)(results[0]));
        }
        
        public void GetOperatorByOrganizationConstructionPkAsync(string sessionKey, string companyPk, string organizationConstructionPk) {
            // Convenience form that supplies a null user state.
            this.GetOperatorByOrganizationConstructionPkAsync(sessionKey, companyPk, organizationConstructionPk, null);
        }
        
        public void GetOperatorByOrganizationConstructionPkAsync(string sessionKey, string companyPk, string organizationConstructionPk, object userState) {
            // The callback is created on first use and reused for every later asynchronous
            // operator lookup.
            if ((this.GetOperatorByOrganizationConstructionPkOperationCompleted == null)) {
                this.GetOperatorByOrganizationConstructionPkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOperatorByOrganizationConstructionPkOperationCompleted);
            }
            // Starts the background request. Completion, error or cancellation is reported later
            // through OnGetOperatorByOrganizationConstructionPkOperationCompleted.
            this.InvokeAsync("GetOperatorByOrganizationConstructionPk", new object[] {
                        sessionKey,
                        companyPk,
                        organizationConstructionPk}, this.GetOperatorByOrganizationConstructionPkOperationCompleted, userState);
        }
        
        /// <summary>
        /// Repackages the base completion data for
        /// GetOperatorByOrganizationConstructionPkCompleted. Nothing happens when that handler is
        /// null.
        /// </summary>
        private void OnGetOperatorByOrganizationConstructionPkOperationCompleted(object arg) {
            if ((this.GetOperatorByOrganizationConstructionPkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOperatorByOrganizationConstructionPkCompleted(this, new GetOperatorByOrganizationConstructionPkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DeleteWSResult DeleteRegisterWebSite([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string registerWebSitePk) {
            // Deletion has only this blocking form here, with no Async overload or completion
            // event. It runs on the calling thread, and any SOAP fault or network failure is
            // thrown to the caller.
            object[] results = this.Invoke("DeleteRegisterWebSite", new object[] {
                        sessionKey,
                        registerWebSitePk});
            // The outcome comes back as a DeleteWSResult from the first response element.
            return ((DeleteWSResult)(results[0]));
        }
    }
}
