namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceApiSoapBinding", Namespace="http://iccws.ufida.com.cn")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteChatTypeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetWorkOrderByWorkOrderPk))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteOperatorResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetWorkOrderByWorkOrderPkResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetChatRecordCountResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetChatRecordCount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UpdateKbsCataResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UpdateKbsCata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteKbsResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteKbs))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetCustomerInfoResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetCustomerInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EditRegisterWebSiteResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EditRegisterWebSite))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetOrganizationConstructionByParentPkResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetOrganizationConstructionByParentPk))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LoginOperatorResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LoginOperator))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetChatRecordByVisitorIDResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetChatRecordByVisitorID))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddServiceTypeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddServiceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EditChatTypeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EditChatType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetServiceTypeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetServiceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetLeaveWordTypeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetLeaveWordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetOrganizationConstructionResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetOrganizationConstruction))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getServiceUsedByCodeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getServiceUsedByCode))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LogOutSystemResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LogOutSystem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddChatTypeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddChatType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetChatTypeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetChatType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EditOrganizationConstructionResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EditOrganizationConstruction))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddLeaveWordReplyResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddLeaveWordReply))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetOperatorResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetOperator))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(invokeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(invoke))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteOrganizationConstructionResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteOrganizationConstruction))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EditServiceTypeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EditServiceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LoginSystemResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LoginSystem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CheckSdCustomerResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CheckSdCustomer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetKbsCataListByParentPkResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetKbsCataListByParentPk))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetOrganizationConstructionByPkResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetOrganizationConstructionByPk))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BasicResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UpdateSdCustomerResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UpdateSdCustomer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetStatusInfoResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetStatusInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetRoleListResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetRoleList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddRegisterWebSiteResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddRegisterWebSite))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetLeaveWordResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetLeaveWord))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServicesOrderBackResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServicesOrderBack))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteRegisterWebSiteResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteRegisterWebSite))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetOperatorByOrganizationConstructionPkResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetOperatorByOrganizationConstructionPk))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getResolvedNumByUserResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getResolvedNumByUser))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SearchResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Search))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetChatRecordResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetChatRecord))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetChatRecordDetailResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetChatRecordDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetLeaveWordCountResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetLeaveWordCount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetLeaveWordByLeaveWordPkResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetLeaveWordByLeaveWordPk))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetLeaveWordReplyResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetLeaveWordReply))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetRegisterWebSiteResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetRegisterWebSite))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EditOperatorResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EditOperator))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getServiceUsedCountByCodeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getServiceUsedCountByCode))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UpdateKbsResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UpdateKbs))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetVisitorStatusInfoResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetVisitorStatusInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetChatRecordByChatRecordPkResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetChatRecordByChatRecordPk))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MergeCustomerInfoResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Basic))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MergeCustomerInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetKbsInfoByPkResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetKbsInfoByPk))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddOrganizationConstructionResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddOrganizationConstruction))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddKbsCataResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddKbsCata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetKbsListByCataPkResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetKbsListByCataPk))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddKbsResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddKbs))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteChatType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CheckUserNameResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CheckUserName))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetKbsCataInfoByCataPkResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetKbsCataInfoByCataPk))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteServiceTypeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteServiceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetWorkOrderResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetWorkOrder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteOperator))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteKbsCataResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteKbsCata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InitCodeInfoResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InitCodeInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ActiveWorkOrderResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ActiveWorkOrder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddOperatorResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddOperator))]
    public partial class ServiceApi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetWorkOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteServiceTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetKbsCataInfoByCataPkOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckUserNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteChatTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddKbsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetKbsListByCataPkOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddKbsCataOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddOrganizationConstructionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetKbsInfoByPkOperationCompleted;
        
        private System.Threading.SendOrPostCallback MergeCustomerInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetChatRecordByChatRecordPkOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVisitorStatusInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateKbsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getServiceUsedCountByCodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback EditOperatorOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRegisterWebSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLeaveWordReplyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLeaveWordByLeaveWordPkOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLeaveWordCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetChatRecordDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetChatRecordOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchOperationCompleted;
        
        private System.Threading.SendOrPostCallback getResolvedNumByUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOperatorByOrganizationConstructionPkOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteRegisterWebSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback ServicesOrderBackOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLeaveWordOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddRegisterWebSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRoleListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStatusInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSdCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrganizationConstructionByPkOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetKbsCataListByParentPkOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckSdCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoginSystemOperationCompleted;
        
        private System.Threading.SendOrPostCallback EditServiceTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteOrganizationConstructionOperationCompleted;
        
        private System.Threading.SendOrPostCallback invokeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOperatorOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddLeaveWordReplyOperationCompleted;
        
        private System.Threading.SendOrPostCallback EditOrganizationConstructionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetChatTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddChatTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogOutSystemOperationCompleted;
        
        private System.Threading.SendOrPostCallback getServiceUsedByCodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrganizationConstructionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLeaveWordTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback EditChatTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddServiceTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetChatRecordByVisitorIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoginOperatorOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrganizationConstructionByParentPkOperationCompleted;
        
        private System.Threading.SendOrPostCallback EditRegisterWebSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustomerInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteKbsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateKbsCataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetChatRecordCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteOperatorOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWorkOrderByWorkOrderPkOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddOperatorOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActiveWorkOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback InitCodeInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteKbsCataOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        public ServiceApi() {
            this.UserAgent = null;
            this.Url = global::ServiceDesktop.MainWorkbench.ServiceProxies.Properties.Settings.Default.ServiceDesktop_MainWorkbench_ServiceProxies_com_peldavik_u8icc_ServiceApi;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event GetWorkOrderCompletedEventHandler GetWorkOrderCompleted;

        public event DeleteServiceTypeCompletedEventHandler DeleteServiceTypeCompleted;

        public event GetKbsCataInfoByCataPkCompletedEventHandler GetKbsCataInfoByCataPkCompleted;

        public event CheckUserNameCompletedEventHandler CheckUserNameCompleted;

        public event DeleteChatTypeCompletedEventHandler DeleteChatTypeCompleted;

        public event AddKbsCompletedEventHandler AddKbsCompleted;

        public event GetKbsListByCataPkCompletedEventHandler GetKbsListByCataPkCompleted;
    }
}
