namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public partial class ServiceApi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public event AddKbsCataCompletedEventHandler AddKbsCataCompleted {
            // Each completion event keeps its handlers in its own field, here i, so a handler
            // added here runs only for this completion. Adding the same handler twice makes it run
            // twice and needs two removals.
            add { i += value; }
            // Removing a handler that was never added leaves i unchanged. Removing the last one
            // sets i to null.
            remove { i -= value; }
        }
        /// <remarks/>
        public event AddOrganizationConstructionCompletedEventHandler AddOrganizationConstructionCompleted {
            add { j += value; }
            remove { j -= value; }
        }
        /// <remarks/>
        public event GetKbsInfoByPkCompletedEventHandler GetKbsInfoByPkCompleted {
            add { k += value; }
            remove { k -= value; }
        }
        /// <remarks/>
        public event MergeCustomerInfoCompletedEventHandler MergeCustomerInfoCompleted {
            add { l += value; }
            remove { l -= value; }
        }
        /// <remarks/>
        public event GetChatRecordByChatRecordPkCompletedEventHandler GetChatRecordByChatRecordPkCompleted {
            add { m += value; }
            remove { m -= value; }
        }
        /// <remarks/>
        public event GetVisitorStatusInfoCompletedEventHandler GetVisitorStatusInfoCompleted {
            add { n += value; }
            remove { n -= value; }
        }
        /// <remarks/>
        public event UpdateKbsCompletedEventHandler UpdateKbsCompleted {
            add { o += value; }
            remove { o -= value; }
        }
        /// <remarks/>
        public event getServiceUsedCountByCodeCompletedEventHandler getServiceUsedCountByCodeCompleted {
            // The lower-case first letter is kept as is. Renaming this event would break every
            // subscriber that uses the current name.
            add { p += value; }
            remove { p -= value; }
        }
        /// <remarks/>
        public event EditOperatorCompletedEventHandler EditOperatorCompleted {
            add { q += value; }
            remove { q -= value; }
        }
        /// <remarks/>
        public event GetRegisterWebSiteCompletedEventHandler GetRegisterWebSiteCompleted {
            add { r += value; }
            remove { r -= value; }
        }
        /// <remarks/>
        public event GetLeaveWordReplyCompletedEventHandler GetLeaveWordReplyCompleted {
            add { s += value; }
            remove { s -= value; }
        }
        /// <remarks/>
        public event GetLeaveWordByLeaveWordPkCompletedEventHandler GetLeaveWordByLeaveWordPkCompleted {
            add { t += value; }
            remove { t -= value; }
        }
        /// <remarks/>
        public event GetLeaveWordCountCompletedEventHandler GetLeaveWordCountCompleted {
            add { u += value; }
            remove { u -= value; }
        }
        /// <remarks/>
        public event GetChatRecordDetailCompletedEventHandler GetChatRecordDetailCompleted {
            add { v += value; }
            remove { v -= value; }
        }
        /// <remarks/>
        public event GetChatRecordCompletedEventHandler GetChatRecordCompleted {
            add { w += value; }
            remove { w -= value; }
        }
        /// <remarks/>
        public event SearchCompletedEventHandler SearchCompleted {
            add { x += value; }
            remove { x -= value; }
        }
    }
}
