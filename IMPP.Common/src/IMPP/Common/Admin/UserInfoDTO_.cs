namespace IMPP.Common {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
    public partial class UserInfoDTO_ {
        
        private string chatAbleField;
        
        private string companyIdField;
        
        private string deptnameField;
        
        private string domainField;
        
        private string dutyField;
        
        private string edittimeField;
        
        private EmployeeExpansionDTO[] eeField;
        
        private string emailField;
        
        private string email2Field;
        
        private string email3Field;
        
        private string enableField;
        
        private string faxField;
        
        private string idcardField;
        
        private string jidField;
        
        private string ldeptIdField;
        
        private string mobileField;
        
        private string mobile2Field;
        
        private string nameField;
        
        private string namepyField;
        
        private string sexField;
        
        private string telField;
        
        private string tel2Field;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string chatAble {
            get {
                return this.chatAbleField;
            }
            set {
                this.chatAbleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string companyId {
            get {
                return this.companyIdField;
            }
            set {
                this.companyIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string deptname {
            get {
                return this.deptnameField;
            }
            set {
                this.deptnameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string duty {
            get {
                return this.dutyField;
            }
            set {
                this.dutyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string edittime {
            get {
                return this.edittimeField;
            }
            set {
                this.edittimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public EmployeeExpansionDTO[] ee {
            get {
                return this.eeField;
            }
            set {
                this.eeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string email2 {
            get {
                return this.email2Field;
            }
            set {
                this.email2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string email3 {
            get {
                return this.email3Field;
            }
            set {
                this.email3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string idcard {
            get {
                return this.idcardField;
            }
            set {
                this.idcardField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string jid {
            get {
                return this.jidField;
            }
            set {
                this.jidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ldeptId {
            get {
                return this.ldeptIdField;
            }
            set {
                this.ldeptIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string mobile {
            get {
                return this.mobileField;
            }
            set {
                this.mobileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string mobile2 {
            get {
                return this.mobile2Field;
            }
            set {
                this.mobile2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string namepy {
            get {
                return this.namepyField;
            }
            set {
                this.namepyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sex {
            get {
                return this.sexField;
            }
            set {
                this.sexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string tel {
            get {
                return this.telField;
            }
            set {
                this.telField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string tel2 {
            get {
                return this.tel2Field;
            }
            set {
                this.tel2Field = value;
            }
        }
    }
}
