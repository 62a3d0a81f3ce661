namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    
    /// <remarks/>
    public delegate void ActiveWorkOrderCompletedEventHandler(object sender, ActiveWorkOrderCompletedEventArgs e);
    
    /// <remarks/>
    public partial class ActiveWorkOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Holds the values the call returned; only index 0 is ever read. The array is kept by
        /// reference, not copied, so later writes to it by whoever built it show through Result.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Internal, so only this assembly creates these. AsyncCompletedEventArgs exposes
        /// exception, cancelled and userState as Error, Cancelled and UserState.
        /// </summary>
        internal ActiveWorkOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ActiveWorkOrderResult Result {
            get {
                // If the call failed, this throws TargetInvocationException wrapping Error. If it
                // was cancelled, it throws InvalidOperationException. Handlers should check Error
                // and Cancelled before reading Result.
                this.RaiseExceptionIfNecessary();
                // This is a direct cast, so a null element comes back as null and an element of
                // another type throws InvalidCastException. A zero-length array throws
                // IndexOutOfRangeException.
                return ((ActiveWorkOrderResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void AddChatTypeCompletedEventHandler(object sender, AddChatTypeCompletedEventArgs e);
    
    /// <remarks/>
    public partial class AddChatTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Same layout as ActiveWorkOrderCompletedEventArgs: the first element is the only one
        /// used.
        /// </summary>
        private object[] results;
        
        internal AddChatTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public AddWSResult Result {
            get {
                // The check runs on every read, so reading Result twice after a failure throws
                // twice.
                this.RaiseExceptionIfNecessary();
                // AddWSResult is shared by every Add completion except AddLeaveWordReply; handlers
                // cannot tell which call produced it from the type alone.
                return ((AddWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void AddKbsCataCompletedEventHandler(object sender, AddKbsCataCompletedEventArgs e);
    
    /// <remarks/>
    public partial class AddKbsCataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// The reference is stored as given, so a null array only fails when Result indexes it
        /// after a successful, uncancelled call.
        /// </summary>
        private object[] results;
        
        internal AddKbsCataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public AddWSResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // This throws InvalidCastException if the first element is not an AddWSResult.
                return ((AddWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void AddKbsCompletedEventHandler(object sender, AddKbsCompletedEventArgs e);
    
    /// <remarks/>
    public partial class AddKbsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// The results array may hold more than one element, but only index 0 reaches callers.
        /// </summary>
        private object[] results;
        
        internal AddKbsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public AddWSResult Result {
            get {
                // This must stay ahead of the indexing: on failure, Error is raised instead of an
                // index or cast error on the results array.
                this.RaiseExceptionIfNecessary();
                return ((AddWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void AddLeaveWordReplyCompletedEventHandler(object sender, AddLeaveWordReplyCompletedEventArgs e);
    
    /// <remarks/>
    public partial class AddLeaveWordReplyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddLeaveWordReplyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((object)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void AddOperatorCompletedEventHandler(object sender, AddOperatorCompletedEventArgs e);
    
    /// <remarks/>
    public partial class AddOperatorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddOperatorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Stored without copying, so this object and its creator share one array.
            this.results = results;
        }
        
        /// <remarks/>
        public AddWSResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Same result type as AddChatType, AddKbs and the other Add calls.
                return ((AddWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void AddOrganizationConstructionCompletedEventHandler(object sender, AddOrganizationConstructionCompletedEventArgs e);
    
    /// <remarks/>
    public partial class AddOrganizationConstructionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddOrganizationConstructionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public AddWSResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null first element returns null rather than throwing.
                return ((AddWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void AddRegisterWebSiteCompletedEventHandler(object sender, AddRegisterWebSiteCompletedEventArgs e);
    
    /// <remarks/>
    public partial class AddRegisterWebSiteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddRegisterWebSiteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Assigned once in the constructor and never reassigned.
            this.results = results;
        }
        
        /// <remarks/>
        public AddWSResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // This throws InvalidCastException if the first element is of another type.
                return ((AddWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void AddServiceTypeCompletedEventHandler(object sender, AddServiceTypeCompletedEventArgs e);
    
    /// <remarks/>
    public partial class AddServiceTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddServiceTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public AddWSResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // This is read only after the cancel and error check passes.
                return ((AddWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void CheckSdCustomerCompletedEventHandler(object sender, CheckSdCustomerCompletedEventArgs e);
    
    /// <remarks/>
    public partial class CheckSdCustomerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CheckSdCustomerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Untyped Result: whatever object sits at index 0 comes back, including null.
                return ((object)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void CheckUserNameCompletedEventHandler(object sender, CheckUserNameCompletedEventArgs e);
    
    /// <remarks/>
    public partial class CheckUserNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CheckUserNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Each completion gets its own args object, so results are not shared between calls.
            this.results = results;
        }
        
        /// <remarks/>
        public CheckUserNameResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // CheckUserNameResult is used only by this completion here.
                return ((CheckUserNameResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void DeleteChatTypeCompletedEventHandler(object sender, DeleteChatTypeCompletedEventArgs e);
    
    /// <remarks/>
    public partial class DeleteChatTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeleteChatTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public DeleteWSResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // DeleteWSResult is shared by DeleteChatType, DeleteKbsCata, DeleteOperator and
                // DeleteRegisterWebSite.
                return ((DeleteWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void DeleteKbsCataCompletedEventHandler(object sender, DeleteKbsCataCompletedEventArgs e);
    
    /// <remarks/>
    public partial class DeleteKbsCataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeleteKbsCataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public DeleteWSResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A cancelled call throws InvalidOperationException at the line above and never
                // reaches this cast.
                return ((DeleteWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void DeleteOperatorCompletedEventHandler(object sender, DeleteOperatorCompletedEventArgs e);
    
    /// <remarks/>
    public partial class DeleteOperatorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeleteOperatorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public DeleteWSResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The same indexing and cast rules as the other typed Result getters apply.
                return ((DeleteWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void DeleteOrganizationConstructionCompletedEventHandler(object sender, DeleteOrganizationConstructionCompletedEventArgs e);
    
    /// <remarks/>
    public partial class DeleteOrganizationConstructionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeleteOrganizationConstructionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unlike most Delete completions, this one exposes object rather than
                // DeleteWSResult, so callers must cast.
                return ((object)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void DeleteRegisterWebSiteCompletedEventHandler(object sender, DeleteRegisterWebSiteCompletedEventArgs e);
    
    /// <remarks/>
    public partial class DeleteRegisterWebSiteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeleteRegisterWebSiteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public DeleteWSResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The cast throws if index 0 holds anything but a DeleteWSResult or null.
                return ((DeleteWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void DeleteServiceTypeCompletedEventHandler(object sender, DeleteServiceTypeCompletedEventArgs e);
    
    /// <remarks/>
    public partial class DeleteServiceTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeleteServiceTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Typed as object; no cast is done here.
                return ((object)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void EditChatTypeCompletedEventHandler(object sender, EditChatTypeCompletedEventArgs e);
    
    /// <remarks/>
    public partial class EditChatTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EditChatTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public EditWSResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // EditWSResult is shared by EditChatType, EditOperator and UpdateKbs.
                return ((EditWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void EditOperatorCompletedEventHandler(object sender, EditOperatorCompletedEventArgs e);
    
    /// <remarks/>
    public partial class EditOperatorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EditOperatorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public EditWSResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Error takes precedence over Cancelled in the check above, so a failed call
                // reports its exception even if it was also cancelled.
                return ((EditWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void EditOrganizationConstructionCompletedEventHandler(object sender, EditOrganizationConstructionCompletedEventArgs e);
    
    /// <remarks/>
    public partial class EditOrganizationConstructionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EditOrganizationConstructionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Untyped: the caller decides what to cast the element to.
                return ((object)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void EditRegisterWebSiteCompletedEventHandler(object sender, EditRegisterWebSiteCompletedEventArgs e);
    
    /// <remarks/>
    public partial class EditRegisterWebSiteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EditRegisterWebSiteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                // This returns the element as stored, including null.
                return ((object)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void EditServiceTypeCompletedEventHandler(object sender, EditServiceTypeCompletedEventArgs e);
    
    /// <remarks/>
    public partial class EditServiceTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EditServiceTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                // As with the other Edit completions typed as object, nothing is checked beyond
                // the error state and the index.
                return ((object)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetChatRecordByChatRecordPkCompletedEventHandler(object sender, GetChatRecordByChatRecordPkCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetChatRecordByChatRecordPkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetChatRecordByChatRecordPkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // The array reference is shared with the creator, not cloned.
            this.results = results;
        }
        
        /// <remarks/>
        public ChatRecordResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // ChatRecordResult is also returned by GetChatRecord.
                return ((ChatRecordResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetChatRecordByVisitorIDCompletedEventHandler(object sender, GetChatRecordByVisitorIDCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetChatRecordByVisitorIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetChatRecordByVisitorIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Typed as object, unlike the other chat-record lookups that return
                // ChatRecordResult.
                return ((object)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetChatRecordCompletedEventHandler(object sender, GetChatRecordCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetChatRecordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetChatRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ChatRecordResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The same type as GetChatRecordByChatRecordPk, so one handler body can serve
                // both.
                return ((ChatRecordResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetChatRecordCountCompletedEventHandler(object sender, GetChatRecordCountCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetChatRecordCountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetChatRecordCountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public CountWSResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // CountWSResult is shared with GetLeaveWordCount.
                return ((CountWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetChatRecordDetailCompletedEventHandler(object sender, GetChatRecordDetailCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetChatRecordDetailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetChatRecordDetailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ChatRecordDetailResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // This throws InvalidCastException for any element that is not a
                // ChatRecordDetailResult.
                return ((ChatRecordDetailResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetChatTypeCompletedEventHandler(object sender, GetChatTypeCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetChatTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetChatTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ChatTypeResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // ChatTypeResult is read only after the error and cancel check.
                return ((ChatTypeResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetKbsCataInfoByCataPkCompletedEventHandler(object sender, GetKbsCataInfoByCataPkCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetKbsCataInfoByCataPkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetKbsCataInfoByCataPkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Returned untyped; callers must cast.
                return ((object)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetKbsCataListByParentPkCompletedEventHandler(object sender, GetKbsCataListByParentPkCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetKbsCataListByParentPkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetKbsCataListByParentPkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Returned untyped, as with GetKbsCataInfoByCataPk.
                return ((object)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetKbsInfoByPkCompletedEventHandler(object sender, GetKbsInfoByPkCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetKbsInfoByPkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetKbsInfoByPkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public KbsResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // KbsResult is shared by GetKbsInfoByPk, GetKbsListByCataPk and Search.
                return ((KbsResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetKbsListByCataPkCompletedEventHandler(object sender, GetKbsListByCataPkCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetKbsListByCataPkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetKbsListByCataPkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public KbsResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The same type as GetKbsInfoByPk, so the shape cannot tell a list call from a
                // single lookup.
                return ((KbsResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetLeaveWordByLeaveWordPkCompletedEventHandler(object sender, GetLeaveWordByLeaveWordPkCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetLeaveWordByLeaveWordPkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetLeaveWordByLeaveWordPkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public LeaveWordResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // LeaveWordResult is shared with GetLeaveWord.
                return ((LeaveWordResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetLeaveWordCompletedEventHandler(object sender, GetLeaveWordCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetLeaveWordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetLeaveWordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public LeaveWordResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null first element passes the cast and returns null.
                return ((LeaveWordResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetLeaveWordCountCompletedEventHandler(object sender, GetLeaveWordCountCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetLeaveWordCountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetLeaveWordCountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public CountWSResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The same CountWSResult type as GetChatRecordCount.
                return ((CountWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetLeaveWordReplyCompletedEventHandler(object sender, GetLeaveWordReplyCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetLeaveWordReplyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetLeaveWordReplyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public LeaveWordReplyResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Only index 0 is read, whatever the array length.
                return ((LeaveWordReplyResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetLeaveWordTypeCompletedEventHandler(object sender, GetLeaveWordTypeCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetLeaveWordTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetLeaveWordTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public LeaveWordTypeResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // This throws if index 0 is not a LeaveWordTypeResult.
                return ((LeaveWordTypeResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetOperatorByOrganizationConstructionPkCompletedEventHandler(object sender, GetOperatorByOrganizationConstructionPkCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetOperatorByOrganizationConstructionPkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOperatorByOrganizationConstructionPkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public OperatorResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // OperatorResult is used here, while GetOperator returns object.
                return ((OperatorResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetOperatorCompletedEventHandler(object sender, GetOperatorCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetOperatorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOperatorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Untyped, unlike GetOperatorByOrganizationConstructionPk.
                return ((object)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetOrganizationConstructionByParentPkCompletedEventHandler(object sender, GetOrganizationConstructionByParentPkCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetOrganizationConstructionByParentPkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOrganizationConstructionByParentPkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Untyped, while the other two organization-construction lookups return
                // OrganizationConstructionResult.
                return ((object)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetOrganizationConstructionByPkCompletedEventHandler(object sender, GetOrganizationConstructionByPkCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetOrganizationConstructionByPkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOrganizationConstructionByPkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public OrganizationConstructionResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // OrganizationConstructionResult is shared with GetOrganizationConstruction.
                return ((OrganizationConstructionResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetOrganizationConstructionCompletedEventHandler(object sender, GetOrganizationConstructionCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetOrganizationConstructionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOrganizationConstructionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public OrganizationConstructionResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The same type as GetOrganizationConstructionByPk.
                return ((OrganizationConstructionResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetRegisterWebSiteCompletedEventHandler(object sender, GetRegisterWebSiteCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetRegisterWebSiteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetRegisterWebSiteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RegisterWebSiteResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // This throws InvalidCastException for an element of another type.
                return ((RegisterWebSiteResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetRoleListCompletedEventHandler(object sender, GetRoleListCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetRoleListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetRoleListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RoleResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // RoleResult is read only after a successful, uncancelled call.
                return ((RoleResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetServiceTypeCompletedEventHandler(object sender, GetServiceTypeCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetServiceTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetServiceTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ServiceTypeResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The same cast and index rules as the other typed getters apply.
                return ((ServiceTypeResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetStatusInfoCompletedEventHandler(object sender, GetStatusInfoCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetStatusInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetStatusInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public StatusInfoResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A zero-length results array throws IndexOutOfRangeException here.
                return ((StatusInfoResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetVisitorStatusInfoCompletedEventHandler(object sender, GetVisitorStatusInfoCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetVisitorStatusInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetVisitorStatusInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public VistorStatusInfoResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The result type name is used as declared.
                return ((VistorStatusInfoResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetWorkOrderByWorkOrderPkCompletedEventHandler(object sender, GetWorkOrderByWorkOrderPkCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetWorkOrderByWorkOrderPkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetWorkOrderByWorkOrderPkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public WorkOrderResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The cast fails if index 0 holds anything but a WorkOrderResult or null.
                return ((WorkOrderResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetWorkOrderCompletedEventHandler(object sender, GetWorkOrderCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetWorkOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetWorkOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Typed as object, unlike GetWorkOrderByWorkOrderPk.
                return ((object)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void InitCodeInfoCompletedEventHandler(object sender, InitCodeInfoCompletedEventArgs e);
    
    /// <remarks/>
    public partial class InitCodeInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InitCodeInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public CodeInfoResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // CodeInfoResult is returned only after the error and cancel check passes.
                return ((CodeInfoResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void LogOutSystemCompletedEventHandler(object sender, LogOutSystemCompletedEventArgs e);
    
    /// <remarks/>
    public partial class LogOutSystemCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal LogOutSystemCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public VerificationResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // VerificationResult is used only by this completion here.
                return ((VerificationResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void LoginOperatorCompletedEventHandler(object sender, LoginOperatorCompletedEventArgs e);
    
    /// <remarks/>
    public partial class LoginOperatorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal LoginOperatorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Untyped; the caller casts the element.
                return ((object)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void LoginSystemCompletedEventHandler(object sender, LoginSystemCompletedEventArgs e);
    
    /// <remarks/>
    public partial class LoginSystemCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal LoginSystemCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Untyped, like LoginOperator.
                return ((object)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void MergeCustomerInfoCompletedEventHandler(object sender, MergeCustomerInfoCompletedEventArgs e);
    
    /// <remarks/>
    public partial class MergeCustomerInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal MergeCustomerInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public MergeListWSResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // This throws InvalidCastException if index 0 is not a MergeListWSResult.
                return ((MergeListWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void SearchCompletedEventHandler(object sender, SearchCompletedEventArgs e);
    
    /// <remarks/>
    public partial class SearchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public KbsResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The same KbsResult type as the Kbs lookups.
                return ((KbsResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void ServicesOrderBackCompletedEventHandler(object sender, ServicesOrderBackCompletedEventArgs e);
    
    /// <remarks/>
    public partial class ServicesOrderBackCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ServicesOrderBackCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ServiceOrderResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // ServiceOrderResult is read only after the check above passes.
                return ((ServiceOrderResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void UpdateKbsCompletedEventHandler(object sender, UpdateKbsCompletedEventArgs e);
    
    /// <remarks/>
    public partial class UpdateKbsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateKbsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public EditWSResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // This shares EditWSResult with EditChatType and EditOperator.
                return ((EditWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void UpdateSdCustomerCompletedEventHandler(object sender, UpdateSdCustomerCompletedEventArgs e);
    
    /// <remarks/>
    public partial class UpdateSdCustomerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateSdCustomerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public EditListSdWSResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // EditListSdWSResult differs from the EditWSResult used by the other edit calls.
                return ((EditListSdWSResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void getResolvedNumByUserCompletedEventHandler(object sender, getResolvedNumByUserCompletedEventArgs e);
    
    /// <remarks/>
    public partial class getResolvedNumByUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getResolvedNumByUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public serviceUsedResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // serviceUsedResult is shared by the three lower-case completions that follow.
                return ((serviceUsedResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void getServiceUsedByCodeCompletedEventHandler(object sender, getServiceUsedByCodeCompletedEventArgs e);
    
    /// <remarks/>
    public partial class getServiceUsedByCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getServiceUsedByCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public serviceUsedResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The same serviceUsedResult type as getResolvedNumByUser.
                return ((serviceUsedResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void getServiceUsedCountByCodeCompletedEventHandler(object sender, getServiceUsedCountByCodeCompletedEventArgs e);
    
    /// <remarks/>
    public partial class getServiceUsedCountByCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getServiceUsedCountByCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public serviceUsedResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The name says count, but the type is the same serviceUsedResult as the two calls
                // above.
                return ((serviceUsedResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void invokeCompletedEventHandler(object sender, invokeCompletedEventArgs e);
    
    /// <remarks/>
    public partial class invokeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal invokeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Untyped: the element comes back as stored, and only the index can fail.
                return ((object)(this.results[0]));
            }
        }
    }
    
}
