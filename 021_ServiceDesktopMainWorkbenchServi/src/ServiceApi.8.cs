namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    /// <summary>
    /// The backing fields of the events that keep their handlers in a field of their own (ServiceApi.2
    /// and .4), and the events whose completion callbacks (ServiceApi.7) raise such a field.
    /// </summary>
    public partial class ServiceApi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private AddKbsCataCompletedEventHandler i;
        
        private AddOrganizationConstructionCompletedEventHandler j;
        
        private GetKbsInfoByPkCompletedEventHandler k;
        
        private MergeCustomerInfoCompletedEventHandler l;
        
        private GetChatRecordByChatRecordPkCompletedEventHandler m;
        
        private GetVisitorStatusInfoCompletedEventHandler n;
        
        private UpdateKbsCompletedEventHandler o;
        
        private getServiceUsedCountByCodeCompletedEventHandler p;
        
        private EditOperatorCompletedEventHandler q;
        
        private GetRegisterWebSiteCompletedEventHandler r;
        
        private GetLeaveWordReplyCompletedEventHandler s;
        
        private GetLeaveWordByLeaveWordPkCompletedEventHandler t;
        
        private GetLeaveWordCountCompletedEventHandler u;
        
        private GetChatRecordDetailCompletedEventHandler v;
        
        private GetChatRecordCompletedEventHandler w;
        
        private SearchCompletedEventHandler x;
        
        private GetOperatorCompletedEventHandler ao;
        
        private AddLeaveWordReplyCompletedEventHandler ap;
        
        private EditOrganizationConstructionCompletedEventHandler aq;
        
        private GetChatTypeCompletedEventHandler ar;
        
        private AddChatTypeCompletedEventHandler at;
        
        private LogOutSystemCompletedEventHandler au;
        
        private getServiceUsedByCodeCompletedEventHandler av;
        
        private GetOrganizationConstructionCompletedEventHandler aw;
        
        private GetLeaveWordTypeCompletedEventHandler ax;
        
        private GetServiceTypeCompletedEventHandler ay;
        
        private EditChatTypeCompletedEventHandler az;
        
        private AddServiceTypeCompletedEventHandler ba;
        
        private GetChatRecordByVisitorIDCompletedEventHandler bb;
        
        private LoginOperatorCompletedEventHandler bc;
        
        private GetOrganizationConstructionByParentPkCompletedEventHandler bd;
        
        private EditRegisterWebSiteCompletedEventHandler be;
        
        private GetChatRecordCountCompletedEventHandler bi;
        
        /// <remarks/>
        public event GetChatRecordCountCompletedEventHandler GetChatRecordCountCompleted {
            add { bi += value; }
            remove { bi -= value; }
        }
        
        private DeleteOperatorCompletedEventHandler bj;
        
        /// <remarks/>
        public event DeleteOperatorCompletedEventHandler DeleteOperatorCompleted {
            add { bj += value; }
            remove { bj -= value; }
        }
        
        private GetWorkOrderByWorkOrderPkCompletedEventHandler bk;
        
        /// <remarks/>
        public event GetWorkOrderByWorkOrderPkCompletedEventHandler GetWorkOrderByWorkOrderPkCompleted {
            add { bk += value; }
            remove { bk -= value; }
        }
        
        private AddOperatorCompletedEventHandler bl;
        
        /// <remarks/>
        public event AddOperatorCompletedEventHandler AddOperatorCompleted {
            add { bl += value; }
            remove { bl -= value; }
        }
        
        private ActiveWorkOrderCompletedEventHandler bm;
        
        /// <remarks/>
        public event ActiveWorkOrderCompletedEventHandler ActiveWorkOrderCompleted {
            add { bm += value; }
            remove { bm -= value; }
        }
        
        private InitCodeInfoCompletedEventHandler bn;
        
        /// <remarks/>
        public event InitCodeInfoCompletedEventHandler InitCodeInfoCompleted {
            add { bn += value; }
            remove { bn -= value; }
        }
        
        private DeleteKbsCataCompletedEventHandler bo;
        
        /// <remarks/>
        public event DeleteKbsCataCompletedEventHandler DeleteKbsCataCompleted {
            add { bo += value; }
            remove { bo -= value; }
        }
    }
}
