namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1026")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class ServiceCode : Basic {
        
        private string activeField;
        
        private System.DateTime createdateField;
        
        private bool createdateFieldSpecified;
        
        private int customer_idField;
        
        private string customer_pkField;
        
        private int datatypeField;
        
        private int deltagField;
        
        private int deltempField;
        
        private System.DateTime enddateField;
        
        private bool enddateFieldSpecified;
        
        private System.DateTime expire_awoke_datetimeField;
        
        private bool expire_awoke_datetimeFieldSpecified;
        
        private int expire_awoke_staffField;
        
        private int expire_awokedField;
        
        private int expiredField;
        
        private int idField;
        
        private System.DateTime lastmodifiedField;
        
        private bool lastmodifiedFieldSpecified;
        
        private string lastuserField;
        
        private string passwordField;
        
        private string remarkField;
        
        private string servicecodeField;
        
        private string servicecode_pkField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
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
        public int deltemp {
            get {
                return this.deltempField;
            }
            set {
                this.deltempField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime enddate {
            get {
                return this.enddateField;
            }
            set {
                this.enddateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enddateSpecified {
            get {
                return this.enddateFieldSpecified;
            }
            set {
                this.enddateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime expire_awoke_datetime {
            get {
                return this.expire_awoke_datetimeField;
            }
            set {
                this.expire_awoke_datetimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expire_awoke_datetimeSpecified {
            get {
                return this.expire_awoke_datetimeFieldSpecified;
            }
            set {
                this.expire_awoke_datetimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int expire_awoke_staff {
            get {
                return this.expire_awoke_staffField;
            }
            set {
                this.expire_awoke_staffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int expire_awoked {
            get {
                return this.expire_awokedField;
            }
            set {
                this.expire_awokedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int expired {
            get {
                return this.expiredField;
            }
            set {
                this.expiredField = value;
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
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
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
        public string servicecode {
            get {
                return this.servicecodeField;
            }
            set {
                this.servicecodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string servicecode_pk {
            get {
                return this.servicecode_pkField;
            }
            set {
                this.servicecode_pkField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1026")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class CustomerBasic : Basic {
        
        private int activeField;
        
        private string appendixidField;
        
        private string area_pkField;
        
        private string channel_pkField;
        
        private string contactField;
        
        private int contact_default_idField;
        
        private System.DateTime createdateField;
        
        private bool createdateFieldSpecified;
        
        private int customer_aggregativeField;
        
        private int customer_area_idField;
        
        private int customer_category_idField;
        
        private string customer_emailField;
        
        private string customer_evaluateField;
        
        private string customer_faxField;
        
        private int customer_isgroupField;
        
        private int customer_status_idField;
        
        private string customer_status_id3Field;
        
        private string customer_telField;
        
        private int customer_trade_idField;
        
        private int customer_type_idField;
        
        private string customer_type_id1Field;
        
        private string customer_valueField;
        
        private string customerfullnameField;
        
        private string customerlevelField;
        
        private int customerlevel2Field;
        
        private string customernameField;
        
        private string customernumField;
        
        private string customershortnameField;
        
        private string customerwebField;
        
        private int datatypeField;
        
        private int deltagField;
        
        private int extent_idField;
        
        private string fictitiouspersonField;
        
        private int group2_privField;
        
        private int group2_pubField;
        
        private int group_privField;
        
        private int group_pubField;
        
        private int idField;
        
        private int ismaincusField;
        
        private System.DateTime last_modifiedField;
        
        private bool last_modifiedFieldSpecified;
        
        private System.DateTime lastmodifiedField;
        
        private bool lastmodifiedFieldSpecified;
        
        private string lastuserField;
        
        private int leafflagField;
        
        private string loginpwField;
        
        private int mainidField;
        
        private string mainpkField;
        
        private string maintelField;
        
        private string maintel2Field;
        
        private string mobiletelField;
        
        private int parent_customer_idField;
        
        private string pkcorpField;
        
        private string postalcodeField;
        
        private string product_typeField;
        
        private string remarkField;
        
        private string server_cardField;
        
        private int service_code_expiredField;
        
        private int staff2_idField;
        
        private int staff_idField;
        
        private int statusField;
        
        private string taxlogincodeField;
        
        private string tradelicenceField;
        
        private int update_status_idField;
        
        private string upperorganField;
        
        private int yn_yearcloseaskedField;
        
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
        public string appendixid {
            get {
                return this.appendixidField;
            }
            set {
                this.appendixidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string area_pk {
            get {
                return this.area_pkField;
            }
            set {
                this.area_pkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string channel_pk {
            get {
                return this.channel_pkField;
            }
            set {
                this.channel_pkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string contact {
            get {
                return this.contactField;
            }
            set {
                this.contactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int contact_default_id {
            get {
                return this.contact_default_idField;
            }
            set {
                this.contact_default_idField = value;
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
        public int customer_aggregative {
            get {
                return this.customer_aggregativeField;
            }
            set {
                this.customer_aggregativeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int customer_area_id {
            get {
                return this.customer_area_idField;
            }
            set {
                this.customer_area_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int customer_category_id {
            get {
                return this.customer_category_idField;
            }
            set {
                this.customer_category_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customer_email {
            get {
                return this.customer_emailField;
            }
            set {
                this.customer_emailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customer_evaluate {
            get {
                return this.customer_evaluateField;
            }
            set {
                this.customer_evaluateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customer_fax {
            get {
                return this.customer_faxField;
            }
            set {
                this.customer_faxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int customer_isgroup {
            get {
                return this.customer_isgroupField;
            }
            set {
                this.customer_isgroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int customer_status_id {
            get {
                return this.customer_status_idField;
            }
            set {
                this.customer_status_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customer_status_id3 {
            get {
                return this.customer_status_id3Field;
            }
            set {
                this.customer_status_id3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customer_tel {
            get {
                return this.customer_telField;
            }
            set {
                this.customer_telField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int customer_trade_id {
            get {
                return this.customer_trade_idField;
            }
            set {
                this.customer_trade_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int customer_type_id {
            get {
                return this.customer_type_idField;
            }
            set {
                this.customer_type_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customer_type_id1 {
            get {
                return this.customer_type_id1Field;
            }
            set {
                this.customer_type_id1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customer_value {
            get {
                return this.customer_valueField;
            }
            set {
                this.customer_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customerfullname {
            get {
                return this.customerfullnameField;
            }
            set {
                this.customerfullnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customerlevel {
            get {
                return this.customerlevelField;
            }
            set {
                this.customerlevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int customerlevel2 {
            get {
                return this.customerlevel2Field;
            }
            set {
                this.customerlevel2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customername {
            get {
                return this.customernameField;
            }
            set {
                this.customernameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customernum {
            get {
                return this.customernumField;
            }
            set {
                this.customernumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customershortname {
            get {
                return this.customershortnameField;
            }
            set {
                this.customershortnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customerweb {
            get {
                return this.customerwebField;
            }
            set {
                this.customerwebField = value;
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
        public int extent_id {
            get {
                return this.extent_idField;
            }
            set {
                this.extent_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fictitiousperson {
            get {
                return this.fictitiouspersonField;
            }
            set {
                this.fictitiouspersonField = value;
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
        public int ismaincus {
            get {
                return this.ismaincusField;
            }
            set {
                this.ismaincusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime last_modified {
            get {
                return this.last_modifiedField;
            }
            set {
                this.last_modifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool last_modifiedSpecified {
            get {
                return this.last_modifiedFieldSpecified;
            }
            set {
                this.last_modifiedFieldSpecified = value;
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
        public int leafflag {
            get {
                return this.leafflagField;
            }
            set {
                this.leafflagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string loginpw {
            get {
                return this.loginpwField;
            }
            set {
                this.loginpwField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int mainid {
            get {
                return this.mainidField;
            }
            set {
                this.mainidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mainpk {
            get {
                return this.mainpkField;
            }
            set {
                this.mainpkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string maintel {
            get {
                return this.maintelField;
            }
            set {
                this.maintelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string maintel2 {
            get {
                return this.maintel2Field;
            }
            set {
                this.maintel2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mobiletel {
            get {
                return this.mobiletelField;
            }
            set {
                this.mobiletelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int parent_customer_id {
            get {
                return this.parent_customer_idField;
            }
            set {
                this.parent_customer_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pkcorp {
            get {
                return this.pkcorpField;
            }
            set {
                this.pkcorpField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string postalcode {
            get {
                return this.postalcodeField;
            }
            set {
                this.postalcodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string product_type {
            get {
                return this.product_typeField;
            }
            set {
                this.product_typeField = value;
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
        public string server_card {
            get {
                return this.server_cardField;
            }
            set {
                this.server_cardField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int service_code_expired {
            get {
                return this.service_code_expiredField;
            }
            set {
                this.service_code_expiredField = value;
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
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string taxlogincode {
            get {
                return this.taxlogincodeField;
            }
            set {
                this.taxlogincodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tradelicence {
            get {
                return this.tradelicenceField;
            }
            set {
                this.tradelicenceField = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string upperorgan {
            get {
                return this.upperorganField;
            }
            set {
                this.upperorganField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int yn_yearcloseasked {
            get {
                return this.yn_yearcloseaskedField;
            }
            set {
                this.yn_yearcloseaskedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1026")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class MergeCustomer : Basic {
        
        private System.DateTime lastmodifiedField;
        
        private bool lastmodifiedFieldSpecified;
        
        private string lastuserField;
        
        private int primary_customer_idField;
        
        private int secondary_customer_idField;
        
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
        public int primary_customer_id {
            get {
                return this.primary_customer_idField;
            }
            set {
                this.primary_customer_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int secondary_customer_id {
            get {
                return this.secondary_customer_idField;
            }
            set {
                this.secondary_customer_idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1026")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class UpdateSdCustomer {
        
        private string sessionKeyField;
        
        private string companyPkField;
        
        private SdCustomer[] sdCustomerListField;
        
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
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SdCustomer[] sdCustomerList {
            get {
                return this.sdCustomerListField;
            }
            set {
                this.sdCustomerListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1026")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetStatusInfoResponse {
        
        private StatusInfoResult returnField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StatusInfoResult @return {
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
    public partial class GetStatusInfo {
        
        private string sessionKeyField;
        
        private string companyPkField;
        
        private string operatorPkField;
        
        private string departmentPkField;
        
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
        public string operatorPk {
            get {
                return this.operatorPkField;
            }
            set {
                this.operatorPkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string departmentPk {
            get {
                return this.departmentPkField;
            }
            set {
                this.departmentPkField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1026")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetRoleListResponse {
        
        private RoleResult returnField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RoleResult @return {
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
    public partial class GetRoleList {
        
        private string sessionKeyField;
        
        private string companyPkField;
        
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1026")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddRegisterWebSiteResponse {
        
        private AddWSResult returnField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AddWSResult @return {
            get {
                return this.returnField;
            }
            set {
                this.returnField = value;
            }
        }
    }
}
