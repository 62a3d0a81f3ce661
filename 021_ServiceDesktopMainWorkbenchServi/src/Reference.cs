namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1026")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceCode))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerBasic))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MergeCustomer))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public abstract partial class Basic {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1026")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class CustomerContact : Basic {
        
        private int activeField;
        
        private System.DateTime birthcontactField;
        
        private bool birthcontactFieldSpecified;
        
        private string birthcontact_dbField;
        
        private string charactercontactField;
        
        private System.DateTime createdateField;
        
        private bool createdateFieldSpecified;
        
        private int customer_idField;
        
        private string customer_pkField;
        
        private int datatypeField;
        
        private int deltagField;
        
        private string departmentField;
        
        private string dutyField;
        
        private string edu_levelField;
        
        private string emailcontactField;
        
        private string faxchiefcontactField;
        
        private int flagField;
        
        private string gendercontactField;
        
        private int group2_privField;
        
        private int group2_pubField;
        
        private int group_privField;
        
        private int group_pubField;
        
        private string hobbycontactField;
        
        private int idField;
        
        private int iskeysignField;
        
        private System.DateTime lastmodifiedField;
        
        private bool lastmodifiedFieldSpecified;
        
        private string lastuserField;
        
        private string linkman_pkField;
        
        private string marriageField;
        
        private string mobilecontactField;
        
        private string namecontactField;
        
        private string parentdepartmentField;
        
        private string postField;
        
        private string postnumcontactField;
        
        private string remarkField;
        
        private int staff2_idField;
        
        private int staff_idField;
        
        private string telcontactField;
        
        private int update_status_idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime birthcontact {
            get {
                return this.birthcontactField;
            }
            set {
                this.birthcontactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool birthcontactSpecified {
            get {
                return this.birthcontactFieldSpecified;
            }
            set {
                this.birthcontactFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string birthcontact_db {
            get {
                return this.birthcontact_dbField;
            }
            set {
                this.birthcontact_dbField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string charactercontact {
            get {
                return this.charactercontactField;
            }
            set {
                this.charactercontactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime createdate {
            get {
                return this.createdateField;
            }
            set {
                this.createdateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool createdateSpecified {
            get {
                return this.createdateFieldSpecified;
            }
            set {
                this.createdateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int customer_id {
            get {
                return this.customer_idField;
            }
            set {
                this.customer_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customer_pk {
            get {
                return this.customer_pkField;
            }
            set {
                this.customer_pkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int datatype {
            get {
                return this.datatypeField;
            }
            set {
                this.datatypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int deltag {
            get {
                return this.deltagField;
            }
            set {
                this.deltagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string department {
            get {
                return this.departmentField;
            }
            set {
                this.departmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string duty {
            get {
                return this.dutyField;
            }
            set {
                this.dutyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string edu_level {
            get {
                return this.edu_levelField;
            }
            set {
                this.edu_levelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string emailcontact {
            get {
                return this.emailcontactField;
            }
            set {
                this.emailcontactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string faxchiefcontact {
            get {
                return this.faxchiefcontactField;
            }
            set {
                this.faxchiefcontactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int flag {
            get {
                return this.flagField;
            }
            set {
                this.flagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string gendercontact {
            get {
                return this.gendercontactField;
            }
            set {
                this.gendercontactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int group2_priv {
            get {
                return this.group2_privField;
            }
            set {
                this.group2_privField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int group2_pub {
            get {
                return this.group2_pubField;
            }
            set {
                this.group2_pubField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int group_priv {
            get {
                return this.group_privField;
            }
            set {
                this.group_privField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int group_pub {
            get {
                return this.group_pubField;
            }
            set {
                this.group_pubField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string hobbycontact {
            get {
                return this.hobbycontactField;
            }
            set {
                this.hobbycontactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int iskeysign {
            get {
                return this.iskeysignField;
            }
            set {
                this.iskeysignField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime lastmodified {
            get {
                return this.lastmodifiedField;
            }
            set {
                this.lastmodifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastmodifiedSpecified {
            get {
                return this.lastmodifiedFieldSpecified;
            }
            set {
                this.lastmodifiedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string lastuser {
            get {
                return this.lastuserField;
            }
            set {
                this.lastuserField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string linkman_pk {
            get {
                return this.linkman_pkField;
            }
            set {
                this.linkman_pkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string marriage {
            get {
                return this.marriageField;
            }
            set {
                this.marriageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mobilecontact {
            get {
                return this.mobilecontactField;
            }
            set {
                this.mobilecontactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string namecontact {
            get {
                return this.namecontactField;
            }
            set {
                this.namecontactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string parentdepartment {
            get {
                return this.parentdepartmentField;
            }
            set {
                this.parentdepartmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string post {
            get {
                return this.postField;
            }
            set {
                this.postField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string postnumcontact {
            get {
                return this.postnumcontactField;
            }
            set {
                this.postnumcontactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string remark {
            get {
                return this.remarkField;
            }
            set {
                this.remarkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int staff2_id {
            get {
                return this.staff2_idField;
            }
            set {
                this.staff2_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int staff_id {
            get {
                return this.staff_idField;
            }
            set {
                this.staff_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string telcontact {
            get {
                return this.telcontactField;
            }
            set {
                this.telcontactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int update_status_id {
            get {
                return this.update_status_idField;
            }
            set {
                this.update_status_idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1026")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class SdCustomer {
        
        private CustomerContact[] contactListField;
        
        private CustomerBasic customerBasicField;
        
        private ServiceCode[] serviceCodeListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("contactList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public CustomerContact[] contactList {
            get {
                return this.contactListField;
            }
            set {
                this.contactListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CustomerBasic customerBasic {
            get {
                return this.customerBasicField;
            }
            set {
                this.customerBasicField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("serviceCodeList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public ServiceCode[] serviceCodeList {
            get {
                return this.serviceCodeListField;
            }
            set {
                this.serviceCodeListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1026")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class UpdateSdCustomerResponse {
        
        private EditListSdWSResult returnField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public EditListSdWSResult @return {
            get {
                return this.returnField;
            }
            set {
                this.returnField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1026")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetOrganizationConstructionByPk {
        
        private string sessionKeyField;
        
        private string companyPkField;
        
        private string organizationConstructionPkField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionKey {
            get {
                return this.sessionKeyField;
            }
            set {
                this.sessionKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyPk {
            get {
                return this.companyPkField;
            }
            set {
                this.companyPkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string organizationConstructionPk {
            get {
                return this.organizationConstructionPkField;
            }
            set {
                this.organizationConstructionPkField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1026")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetOrganizationConstructionByPkResponse {
        
        private OrganizationConstructionResult returnField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OrganizationConstructionResult @return {
            get {
                return this.returnField;
            }
            set {
                this.returnField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1026")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetKbsCataListByParentPk {
        
        private string sessionKeyField;
        
        private string companyPkField;
        
        private string kbsParentPkField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionKey {
            get {
                return this.sessionKeyField;
            }
            set {
                this.sessionKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyPk {
            get {
                return this.companyPkField;
            }
            set {
                this.companyPkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string kbsParentPk {
            get {
                return this.kbsParentPkField;
            }
            set {
                this.kbsParentPkField = value;
            }
        }
    }
}
