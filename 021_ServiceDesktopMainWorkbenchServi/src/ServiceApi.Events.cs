namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class ServiceApi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event getResolvedNumByUserCompletedEventHandler getResolvedNumByUserCompleted;
        
        /// <remarks/>
        public event GetOperatorByOrganizationConstructionPkCompletedEventHandler GetOperatorByOrganizationConstructionPkCompleted;
        
        /// <remarks/>
        public event DeleteRegisterWebSiteCompletedEventHandler DeleteRegisterWebSiteCompleted;
        
        /// <remarks/>
        public event ServicesOrderBackCompletedEventHandler ServicesOrderBackCompleted;
        
        /// <remarks/>
        public event GetLeaveWordCompletedEventHandler GetLeaveWordCompleted;
        
        /// <remarks/>
        public event AddRegisterWebSiteCompletedEventHandler AddRegisterWebSiteCompleted;
        
        /// <remarks/>
        public event GetRoleListCompletedEventHandler GetRoleListCompleted;
        
        /// <remarks/>
        public event GetStatusInfoCompletedEventHandler GetStatusInfoCompleted;
        
        /// <remarks/>
        public event UpdateSdCustomerCompletedEventHandler UpdateSdCustomerCompleted;
        
        /// <remarks/>
        public event GetOrganizationConstructionByPkCompletedEventHandler GetOrganizationConstructionByPkCompleted;
        
        /// <remarks/>
        public event GetKbsCataListByParentPkCompletedEventHandler GetKbsCataListByParentPkCompleted;
        
        /// <remarks/>
        public event CheckSdCustomerCompletedEventHandler CheckSdCustomerCompleted;
        
        /// <remarks/>
        public event LoginSystemCompletedEventHandler LoginSystemCompleted;
        
        /// <remarks/>
        public event EditServiceTypeCompletedEventHandler EditServiceTypeCompleted;
        
        /// <remarks/>
        public event DeleteOrganizationConstructionCompletedEventHandler DeleteOrganizationConstructionCompleted;
        
        /// <remarks/>
        public event invokeCompletedEventHandler invokeCompleted;
    }
}
