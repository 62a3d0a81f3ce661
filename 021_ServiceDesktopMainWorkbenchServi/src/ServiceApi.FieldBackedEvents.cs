/*
 * Exposes the completion events of a SOAP client proxy, one per web service call, covering
 * knowledge base entries, organization structure, customer merges, chat records, visitor status,
 * operators, registered sites, leave words and search. Each event's add and remove accessors
 * forward straight to a private delegate field of the same partial class, and that field holds the
 * current list of subscribers. Because add and remove are plain read-modify-write steps on the
 * field, subscribe and unsubscribe from one thread at a time, or a concurrent change can be lost.
 */
namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public partial class ServiceApi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public event AddKbsCataCompletedEventHandler AddKbsCataCompleted {
            // Each completion event keeps its handlers in its own field, here _addKbsCataCompleted,
            // so a handler added here runs only for this completion. Adding the same handler twice
            // makes it run twice and needs two removals.
            add { _addKbsCataCompleted += value; }
            // Removing a handler that was never added leaves the field unchanged. Removing the last
            // one sets it to null.
            remove { _addKbsCataCompleted -= value; }
        }
        /// <remarks/>
        public event AddOrganizationConstructionCompletedEventHandler AddOrganizationConstructionCompleted {
            // The handler goes onto _addOrganizationConstructionCompleted and is not shared with
            // any other completion event.
            add { _addOrganizationConstructionCompleted += value; }
            remove { _addOrganizationConstructionCompleted -= value; }
        }
        /// <remarks/>
        public event GetKbsInfoByPkCompletedEventHandler GetKbsInfoByPkCompleted {
            // A handler attached after a GetKbsInfoByPk completion has been raised does not see
            // that completion, so attach it before starting the call.
            add { _getKbsInfoByPkCompleted += value; }
            remove { _getKbsInfoByPkCompleted -= value; }
        }
        /// <remarks/>
        public event MergeCustomerInfoCompletedEventHandler MergeCustomerInfoCompleted {
            // The field keeps a reference to each handler's target object for as long as the
            // handler is subscribed, so detach it when the listener goes away.
            add { _mergeCustomerInfoCompleted += value; }
            remove { _mergeCustomerInfoCompleted -= value; }
        }
        /// <remarks/>
        public event GetChatRecordByChatRecordPkCompletedEventHandler GetChatRecordByChatRecordPkCompleted {
            add { _getChatRecordByChatRecordPkCompleted += value; }
            remove { _getChatRecordByChatRecordPkCompleted -= value; }
        }
        /// <remarks/>
        public event GetVisitorStatusInfoCompletedEventHandler GetVisitorStatusInfoCompleted {
            add { _getVisitorStatusInfoCompleted += value; }
            remove { _getVisitorStatusInfoCompleted -= value; }
        }
        /// <remarks/>
        public event UpdateKbsCompletedEventHandler UpdateKbsCompleted {
            add { _updateKbsCompleted += value; }
            remove { _updateKbsCompleted -= value; }
        }
        /// <remarks/>
        public event getServiceUsedCountByCodeCompletedEventHandler getServiceUsedCountByCodeCompleted {
            // The event name starts with a lowercase letter, unlike the others. Subscribers must
            // use it exactly as written.
            add { _getServiceUsedCountByCodeCompleted += value; }
            remove { _getServiceUsedCountByCodeCompleted -= value; }
        }
        /// <remarks/>
        public event EditOperatorCompletedEventHandler EditOperatorCompleted {
            add { _editOperatorCompleted += value; }
            remove { _editOperatorCompleted -= value; }
        }
        /// <remarks/>
        public event GetRegisterWebSiteCompletedEventHandler GetRegisterWebSiteCompleted {
            add { _getRegisterWebSiteCompleted += value; }
            remove { _getRegisterWebSiteCompleted -= value; }
        }
        /// <remarks/>
        public event GetLeaveWordReplyCompletedEventHandler GetLeaveWordReplyCompleted {
            add { _getLeaveWordReplyCompleted += value; }
            remove { _getLeaveWordReplyCompleted -= value; }
        }
        /// <remarks/>
        public event GetLeaveWordByLeaveWordPkCompletedEventHandler GetLeaveWordByLeaveWordPkCompleted {
            // Removal needs an equal delegate, meaning the same method on the same target. A
            // second lambda with an identical body does not match, and the first stays subscribed.
            add { _getLeaveWordByLeaveWordPkCompleted += value; }
            remove { _getLeaveWordByLeaveWordPkCompleted -= value; }
        }
        /// <remarks/>
        public event GetLeaveWordCountCompletedEventHandler GetLeaveWordCountCompleted {
            add { _getLeaveWordCountCompleted += value; }
            remove { _getLeaveWordCountCompleted -= value; }
        }
        /// <remarks/>
        public event GetChatRecordDetailCompletedEventHandler GetChatRecordDetailCompleted {
            // Detail and plain chat record completions use separate fields, so a handler on one
            // does not run for the other.
            add { _getChatRecordDetailCompleted += value; }
            remove { _getChatRecordDetailCompleted -= value; }
        }
        /// <remarks/>
        public event GetChatRecordCompletedEventHandler GetChatRecordCompleted {
            add { _getChatRecordCompleted += value; }
            remove { _getChatRecordCompleted -= value; }
        }
        /// <remarks/>
        public event SearchCompletedEventHandler SearchCompleted {
            // SearchCompleted follows the same forwarding pattern, and its list lives only in
            // _searchCompleted.
            add { _searchCompleted += value; }
            remove { _searchCompleted -= value; }
        }
    }
}
