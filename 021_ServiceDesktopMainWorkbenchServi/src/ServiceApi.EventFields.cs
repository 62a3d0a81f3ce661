namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    /// <summary>
    /// The backing fields of the events that keep their handlers in a field of their own
    /// (ServiceApi.FieldBackedEvents and ServiceApi.LockFreeEvents), and the events whose completion
    /// callbacks raise such a field.
    /// </summary>
    public partial class ServiceApi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each field here holds the combined handler list for one event. It stays null until a
        /// first handler is added, so any code that raises it has to test for null before invoking.
        /// </summary>
        private AddKbsCataCompletedEventHandler _addKbsCataCompleted;
        
        private AddOrganizationConstructionCompletedEventHandler _addOrganizationConstructionCompleted;
        
        private GetKbsInfoByPkCompletedEventHandler _getKbsInfoByPkCompleted;
        
        private MergeCustomerInfoCompletedEventHandler _mergeCustomerInfoCompleted;
        
        private GetChatRecordByChatRecordPkCompletedEventHandler _getChatRecordByChatRecordPkCompleted;
        
        private GetVisitorStatusInfoCompletedEventHandler _getVisitorStatusInfoCompleted;
        
        private UpdateKbsCompletedEventHandler _updateKbsCompleted;
        
        /// <summary>
        /// The delegate type is used under its lower-case name as declared in
        /// ServiceApiCompleted.cs; the field name alone is camel-cased.
        /// </summary>
        private getServiceUsedCountByCodeCompletedEventHandler _getServiceUsedCountByCodeCompleted;
        
        private EditOperatorCompletedEventHandler _editOperatorCompleted;
        
        private GetRegisterWebSiteCompletedEventHandler _getRegisterWebSiteCompleted;
        
        private GetLeaveWordReplyCompletedEventHandler _getLeaveWordReplyCompleted;
        
        private GetLeaveWordByLeaveWordPkCompletedEventHandler _getLeaveWordByLeaveWordPkCompleted;
        
        private GetLeaveWordCountCompletedEventHandler _getLeaveWordCountCompleted;
        
        private GetChatRecordDetailCompletedEventHandler _getChatRecordDetailCompleted;
        
        private GetChatRecordCompletedEventHandler _getChatRecordCompleted;
        
        private SearchCompletedEventHandler _searchCompleted;
        
        private GetOperatorCompletedEventHandler _getOperatorCompleted;
        
        private AddLeaveWordReplyCompletedEventHandler _addLeaveWordReplyCompleted;
        
        private EditOrganizationConstructionCompletedEventHandler _editOrganizationConstructionCompleted;
        
        private GetChatTypeCompletedEventHandler _getChatTypeCompleted;
        
        private AddChatTypeCompletedEventHandler _addChatTypeCompleted;
        
        private LogOutSystemCompletedEventHandler _logOutSystemCompleted;
        
        private getServiceUsedByCodeCompletedEventHandler _getServiceUsedByCodeCompleted;
        
        private GetOrganizationConstructionCompletedEventHandler _getOrganizationConstructionCompleted;
        
        private GetLeaveWordTypeCompletedEventHandler _getLeaveWordTypeCompleted;
        
        private GetServiceTypeCompletedEventHandler _getServiceTypeCompleted;
        
        private EditChatTypeCompletedEventHandler _editChatTypeCompleted;
        
        private AddServiceTypeCompletedEventHandler _addServiceTypeCompleted;
        
        private GetChatRecordByVisitorIDCompletedEventHandler _getChatRecordByVisitorIDCompleted;
        
        private LoginOperatorCompletedEventHandler _loginOperatorCompleted;
        
        private GetOrganizationConstructionByParentPkCompletedEventHandler _getOrganizationConstructionByParentPkCompleted;
        
        private EditRegisterWebSiteCompletedEventHandler _editRegisterWebSiteCompleted;
        
        /// <summary>
        /// The events declared below route add and remove straight into the field above them, so
        /// the field always holds exactly the handlers subscribed through the event.
        /// </summary>
        private GetChatRecordCountCompletedEventHandler _getChatRecordCountCompleted;
        
        /// <remarks/>
        public event GetChatRecordCountCompletedEventHandler GetChatRecordCountCompleted {
            // += builds a new combined delegate. Adding the same handler twice makes it run twice
            // per completion.
            add { _getChatRecordCountCompleted += value; }
            // -= drops only the last matching occurrence. Removing a handler that was never added
            // leaves the field unchanged, and removing the only one resets it to null.
            remove { _getChatRecordCountCompleted -= value; }
        }
        
        private DeleteOperatorCompletedEventHandler _deleteOperatorCompleted;
        
        /// <remarks/>
        public event DeleteOperatorCompletedEventHandler DeleteOperatorCompleted {
            // Same pattern as GetChatRecordCountCompleted: duplicates run once per subscription,
            // and removing an absent handler is a no-op.
            add { _deleteOperatorCompleted += value; }
            remove { _deleteOperatorCompleted -= value; }
        }
        
        private GetWorkOrderByWorkOrderPkCompletedEventHandler _getWorkOrderByWorkOrderPkCompleted;
        
        /// <remarks/>
        public event GetWorkOrderByWorkOrderPkCompletedEventHandler GetWorkOrderByWorkOrderPkCompleted {
            add { _getWorkOrderByWorkOrderPkCompleted += value; }
            remove { _getWorkOrderByWorkOrderPkCompleted -= value; }
        }
        
        private AddOperatorCompletedEventHandler _addOperatorCompleted;
        
        /// <remarks/>
        public event AddOperatorCompletedEventHandler AddOperatorCompleted {
            add { _addOperatorCompleted += value; }
            remove { _addOperatorCompleted -= value; }
        }
        
        private ActiveWorkOrderCompletedEventHandler _activeWorkOrderCompleted;
        
        /// <remarks/>
        public event ActiveWorkOrderCompletedEventHandler ActiveWorkOrderCompleted {
            add { _activeWorkOrderCompleted += value; }
            remove { _activeWorkOrderCompleted -= value; }
        }
        
        private InitCodeInfoCompletedEventHandler _initCodeInfoCompleted;
        
        /// <remarks/>
        public event InitCodeInfoCompletedEventHandler InitCodeInfoCompleted {
            // A null value passed to add or remove leaves the field as it was.
            add { _initCodeInfoCompleted += value; }
            remove { _initCodeInfoCompleted -= value; }
        }
        
        private DeleteKbsCataCompletedEventHandler _deleteKbsCataCompleted;
        
        /// <remarks/>
        public event DeleteKbsCataCompletedEventHandler DeleteKbsCataCompleted {
            add { _deleteKbsCataCompleted += value; }
            remove { _deleteKbsCataCompleted -= value; }
        }
    }
}
