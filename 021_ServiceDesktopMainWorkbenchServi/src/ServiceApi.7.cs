/*
 * Exposes operations of a remote SOAP service as methods of a client proxy. Each operation has
 * three parts. A blocking method passes its arguments to Invoke in declaration order and casts the
 * first returned element to the typed result. Two async overloads start the same call through
 * InvokeAsync. A private completion method turns the base class's InvokeCompletedEventArgs into an
 * operation-specific event-args object and passes it to the operation's stored handler, if one is
 * set. Each operation keeps its own SendOrPostCallback in a field, created on first async use. A
 * CancelAsync override forwards to the base class, and a private helper tests whether a URL names
 * localhost on a port of 1024 or above.
 */
namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Xml.Schema;


    public partial class ServiceApi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CountWSResult GetChatRecordCount([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string startTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string endTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string customServicePk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string talkType) {
            // Invoke writes these values as children of a wrapped request element in the request
            // namespace. It pairs them with the method's parameters by position, so this array
            // must keep the parameter order: swapping startTime and endTime here would swap them
            // on the wire. A SOAP fault from the server is thrown here as a SoapException, and no
            // result is returned.
            object[] results = this.Invoke("GetChatRecordCount", new object[] {
                        sessionKey,
                        companyPk,
                        startTime,
                        endTime,
                        customServicePk,
                        talkType});
            // Index 0 holds the deserialized "return" element. If the response carried a different
            // type, this cast throws InvalidCastException.
            return ((CountWSResult)(results[0]));
        }
        
        /// <remarks/>
        public void GetChatRecordCountAsync(string sessionKey, string companyPk, string startTime, string endTime, string customServicePk, string talkType) {
            // With a null userState, the completions of overlapping calls started through this
            // overload all report the same UserState and cannot be told apart by it.
            this.GetChatRecordCountAsync(sessionKey, companyPk, startTime, endTime, customServicePk, talkType, null);
        }
        
        /// <remarks/>
        public void GetChatRecordCountAsync(string sessionKey, string companyPk, string startTime, string endTime, string customServicePk, string talkType, object userState) {
            // The callback is built once and cached in the field, so every later async call for
            // this operation reuses the same delegate.
            if ((this.GetChatRecordCountOperationCompleted == null)) {
                this.GetChatRecordCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetChatRecordCountOperationCompleted);
            }
            // InvokeAsync returns at once. When the response or an error arrives, the base class
            // posts the cached callback with an InvokeCompletedEventArgs that carries this call's
            // userState.
            this.InvokeAsync("GetChatRecordCount", new object[] {
                        sessionKey,
                        companyPk,
                        startTime,
                        endTime,
                        customServicePk,
                        talkType}, this.GetChatRecordCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Target of the cached callback. The base class hands in an InvokeCompletedEventArgs as
        /// arg, and this method only adapts and forwards it.
        /// </summary>
        private void OnGetChatRecordCountOperationCompleted(object arg) {
            // When _getChatRecordCountCompleted is null the result, error and cancellation flag of
            // the call are discarded without any notice.
            if ((this._getChatRecordCountCompleted != null)) {
                // Results holds the deserialized response objects. When the call failed, Error
                // holds the exception, and Cancelled is set when the call was cancelled through
                // CancelAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The proxy is the sender, and the caller's userState is passed through unchanged
                // so the handler can match this completion to the request that started it.
                this._getChatRecordCountCompleted(this, new GetChatRecordCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DeleteWSResult DeleteOperator([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string operatorPk) {
            // Same wrapped call pattern with two arguments; their order must match the parameter
            // list.
            object[] results = this.Invoke("DeleteOperator", new object[] {
                        sessionKey,
                        operatorPk});
            // A DeleteWSResult is also the result type of DeleteKbsCata, so callers of both can
            // inspect the outcome the same way.
            return ((DeleteWSResult)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteOperatorAsync(string sessionKey, string operatorPk) {
            // Forwards with a null userState, so these calls share the same UserState on
            // completion.
            this.DeleteOperatorAsync(sessionKey, operatorPk, null);
        }
        
        /// <remarks/>
        public void DeleteOperatorAsync(string sessionKey, string operatorPk, object userState) {
            // Lazily caches the delegate for DeleteOperator; it is separate from every other
            // operation's callback.
            if ((this.DeleteOperatorOperationCompleted == null)) {
                this.DeleteOperatorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteOperatorOperationCompleted);
            }
            // The base class queues the request and later posts DeleteOperatorOperationCompleted
            // with the outcome.
            this.InvokeAsync("DeleteOperator", new object[] {
                        sessionKey,
                        operatorPk}, this.DeleteOperatorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Adapts the completion of DeleteOperator into DeleteOperatorCompletedEventArgs.
        /// </summary>
        private void OnDeleteOperatorOperationCompleted(object arg) {
            // With no handler set, the outcome, including any error, is dropped.
            if ((this._deleteOperatorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._deleteOperatorCompleted(this, new DeleteOperatorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WorkOrderResult GetWorkOrderByWorkOrderPk([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string workOrderPk) {
            // Sends the session key and work order key in that order as the wrapped request.
            object[] results = this.Invoke("GetWorkOrderByWorkOrderPk", new object[] {
                        sessionKey,
                        workOrderPk});
            // Index 0 is the deserialized "return" element, typed here as WorkOrderResult.
            return ((WorkOrderResult)(results[0]));
        }
        
        /// <remarks/>
        public void GetWorkOrderByWorkOrderPkAsync(string sessionKey, string workOrderPk) {
            // Null userState, as in the other short overloads.
            this.GetWorkOrderByWorkOrderPkAsync(sessionKey, workOrderPk, null);
        }
        
        /// <remarks/>
        public void GetWorkOrderByWorkOrderPkAsync(string sessionKey, string workOrderPk, object userState) {
            // Created on first async use and reused for every later GetWorkOrderByWorkOrderPk
            // call.
            if ((this.GetWorkOrderByWorkOrderPkOperationCompleted == null)) {
                this.GetWorkOrderByWorkOrderPkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWorkOrderByWorkOrderPkOperationCompleted);
            }
            // Completion arrives through GetWorkOrderByWorkOrderPkOperationCompleted with this
            // userState attached.
            this.InvokeAsync("GetWorkOrderByWorkOrderPk", new object[] {
                        sessionKey,
                        workOrderPk}, this.GetWorkOrderByWorkOrderPkOperationCompleted, userState);
        }
        
        /// <summary>
        /// Adapts the base completion arguments for GetWorkOrderByWorkOrderPk.
        /// </summary>
        private void OnGetWorkOrderByWorkOrderPkOperationCompleted(object arg) {
            if ((this._getWorkOrderByWorkOrderPkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied as they are, so a failed call
                // still reaches the handler with Error set.
                this._getWorkOrderByWorkOrderPkCompleted(this, new GetWorkOrderByWorkOrderPkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AddWSResult AddOperator([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] Operator @operator) {
            // The @ prefix lets the keyword operator serve as the parameter name. The identifier
            // is operator, so the XmlElementAttribute without a name writes the object as an
            // unqualified "operator" element.
            object[] results = this.Invoke("AddOperator", new object[] {
                        sessionKey,
                        @operator});
            // The service answers an add with an AddWSResult at index 0.
            return ((AddWSResult)(results[0]));
        }
        
        /// <remarks/>
        public void AddOperatorAsync(string sessionKey, Operator @operator) {
            // Short overload; the null userState leaves completions anonymous.
            this.AddOperatorAsync(sessionKey, @operator, null);
        }
        
        /// <remarks/>
        public void AddOperatorAsync(string sessionKey, Operator @operator, object userState) {
            // Same lazy, cached callback pattern, specific to AddOperator.
            if ((this.AddOperatorOperationCompleted == null)) {
                this.AddOperatorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddOperatorOperationCompleted);
            }
            // The Operator object is serialized at the time the request is sent, not when this
            // method returns.
            this.InvokeAsync("AddOperator", new object[] {
                        sessionKey,
                        @operator}, this.AddOperatorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Adapts the completion of AddOperator into AddOperatorCompletedEventArgs.
        /// </summary>
        private void OnAddOperatorOperationCompleted(object arg) {
            if ((this._addOperatorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._addOperatorCompleted(this, new AddOperatorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ActiveWorkOrderResult ActiveWorkOrder([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string workOrderPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string workOrderState, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string solution, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string remark, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string activeResult) {
            // All seven values go out as strings in the parameter order. The proxy does no parsing
            // or checking of workOrderState or activeResult; the server interprets them.
            object[] results = this.Invoke("ActiveWorkOrder", new object[] {
                        sessionKey,
                        companyPk,
                        workOrderPk,
                        workOrderState,
                        solution,
                        remark,
                        activeResult});
            // Index 0 holds the ActiveWorkOrderResult for the updated work order.
            return ((ActiveWorkOrderResult)(results[0]));
        }
        
        /// <remarks/>
        public void ActiveWorkOrderAsync(string sessionKey, string companyPk, string workOrderPk, string workOrderState, string solution, string remark, string activeResult) {
            // Passes all seven arguments through unchanged, adding a null userState.
            this.ActiveWorkOrderAsync(sessionKey, companyPk, workOrderPk, workOrderState, solution, remark, activeResult, null);
        }
        
        /// <remarks/>
        public void ActiveWorkOrderAsync(string sessionKey, string companyPk, string workOrderPk, string workOrderState, string solution, string remark, string activeResult, object userState) {
            // Caches the ActiveWorkOrder callback on first use.
            if ((this.ActiveWorkOrderOperationCompleted == null)) {
                this.ActiveWorkOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActiveWorkOrderOperationCompleted);
            }
            // The argument order here must match the blocking method's array, since both map to
            // the same wrapped request by position.
            this.InvokeAsync("ActiveWorkOrder", new object[] {
                        sessionKey,
                        companyPk,
                        workOrderPk,
                        workOrderState,
                        solution,
                        remark,
                        activeResult}, this.ActiveWorkOrderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Adapts the completion of ActiveWorkOrder for its handler.
        /// </summary>
        private void OnActiveWorkOrderOperationCompleted(object arg) {
            if ((this._activeWorkOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._activeWorkOrderCompleted(this, new ActiveWorkOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CodeInfoResult InitCodeInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string codeID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string color, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string lang, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string title, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string log, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string ad1, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string ad2) {
            // Nine string arguments, with ad1 and ad2 last. All of them go out in this order, and
            // a null value is passed as it is rather than replaced.
            object[] results = this.Invoke("InitCodeInfo", new object[] {
                        sessionKey,
                        companyPk,
                        codeID,
                        color,
                        lang,
                        title,
                        log,
                        ad1,
                        ad2});
            // Index 0 holds the CodeInfoResult from the "return" element.
            return ((CodeInfoResult)(results[0]));
        }
        
        /// <remarks/>
        public void InitCodeInfoAsync(string sessionKey, string companyPk, string codeID, string color, string lang, string title, string log, string ad1, string ad2) {
            // The longest short overload; it only adds a null userState.
            this.InitCodeInfoAsync(sessionKey, companyPk, codeID, color, lang, title, log, ad1, ad2, null);
        }
        
        /// <remarks/>
        public void InitCodeInfoAsync(string sessionKey, string companyPk, string codeID, string color, string lang, string title, string log, string ad1, string ad2, object userState) {
            // The InitCodeInfo callback is created once and then reused.
            if ((this.InitCodeInfoOperationCompleted == null)) {
                this.InitCodeInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInitCodeInfoOperationCompleted);
            }
            // Must list the same nine values in the same order as the blocking call.
            this.InvokeAsync("InitCodeInfo", new object[] {
                        sessionKey,
                        companyPk,
                        codeID,
                        color,
                        lang,
                        title,
                        log,
                        ad1,
                        ad2}, this.InitCodeInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Adapts the completion of InitCodeInfo into InitCodeInfoCompletedEventArgs.
        /// </summary>
        private void OnInitCodeInfoOperationCompleted(object arg) {
            if ((this._initCodeInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._initCodeInfoCompleted(this, new InitCodeInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://iccws.ufida.com.cn", ResponseNamespace="http://iccws.ufida.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DeleteWSResult DeleteKbsCata([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sessionKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string companyPk, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kbsCataPk) {
            // The company key precedes kbsCataPk, matching the parameter list.
            object[] results = this.Invoke("DeleteKbsCata", new object[] {
                        sessionKey,
                        companyPk,
                        kbsCataPk});
            // Shares DeleteWSResult with DeleteOperator.
            return ((DeleteWSResult)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteKbsCataAsync(string sessionKey, string companyPk, string kbsCataPk) {
            // Null userState, as in the other short overloads.
            this.DeleteKbsCataAsync(sessionKey, companyPk, kbsCataPk, null);
        }
        
        /// <remarks/>
        public void DeleteKbsCataAsync(string sessionKey, string companyPk, string kbsCataPk, object userState) {
            // Cached separately from DeleteOperator's callback, even though both operations return
            // DeleteWSResult.
            if ((this.DeleteKbsCataOperationCompleted == null)) {
                this.DeleteKbsCataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteKbsCataOperationCompleted);
            }
            // Completion is posted through DeleteKbsCataOperationCompleted.
            this.InvokeAsync("DeleteKbsCata", new object[] {
                        sessionKey,
                        companyPk,
                        kbsCataPk}, this.DeleteKbsCataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Adapts the completion of DeleteKbsCata into DeleteKbsCataCompletedEventArgs.
        /// </summary>
        private void OnDeleteKbsCataOperationCompleted(object arg) {
            if ((this._deleteKbsCataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._deleteKbsCataCompleted(this, new DeleteKbsCataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            // Cancels the pending async call started with the same userState; its completion then
            // arrives with Cancelled set. Because this is declared with new, a call made through a
            // base-class reference skips this method, which changes nothing since it only
            // forwards.
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            // Null and empty strings are handled before parsing, because the Uri constructor would
            // throw on them.
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // Any other string that is not an absolute URI makes this constructor throw
            // UriFormatException, and the method does not catch it.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
