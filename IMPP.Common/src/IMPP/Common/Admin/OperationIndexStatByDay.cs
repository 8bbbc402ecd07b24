namespace IMPP.Common {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://entity.statistic.systemmanage.elverex.com")]
    public partial class OperationIndexStatByDay {
        
        private System.Nullable<long> activeGroupAmountField;
        
        private bool activeGroupAmountFieldSpecified;
        
        private System.Nullable<long> allFileAmountField;
        
        private bool allFileAmountFieldSpecified;
        
        private System.Nullable<long> allFileSizeField;
        
        private bool allFileSizeFieldSpecified;
        
        private System.Nullable<decimal> allFileSize2Field;
        
        private bool allFileSize2FieldSpecified;
        
        private System.Nullable<long> allMessageAmountField;
        
        private bool allMessageAmountFieldSpecified;
        
        private System.Nullable<long> discussGroupFileAmountField;
        
        private bool discussGroupFileAmountFieldSpecified;
        
        private System.Nullable<long> discussGroupFileSizeField;
        
        private bool discussGroupFileSizeFieldSpecified;
        
        private System.Nullable<long> discussGroupMessgeField;
        
        private bool discussGroupMessgeFieldSpecified;
        
        private System.Nullable<long> enterpriseUsersField;
        
        private bool enterpriseUsersFieldSpecified;
        
        private System.Nullable<long> groupAmountField;
        
        private bool groupAmountFieldSpecified;
        
        private System.Nullable<long> groupFileAmountField;
        
        private bool groupFileAmountFieldSpecified;
        
        private System.Nullable<long> groupFileSizeField;
        
        private bool groupFileSizeFieldSpecified;
        
        private System.Nullable<decimal> groupFileSize2Field;
        
        private bool groupFileSize2FieldSpecified;
        
        private System.Nullable<long> groupMessageAmountField;
        
        private bool groupMessageAmountFieldSpecified;
        
        private System.Nullable<long> loginAmountField;
        
        private bool loginAmountFieldSpecified;
        
        private System.Nullable<long> mobileClientAmountField;
        
        private bool mobileClientAmountFieldSpecified;
        
        private System.Nullable<long> mobileOnlineAmountField;
        
        private bool mobileOnlineAmountFieldSpecified;
        
        private System.Nullable<long> newGroupAmountField;
        
        private bool newGroupAmountFieldSpecified;
        
        private System.Nullable<long> onlineAmountField;
        
        private bool onlineAmountFieldSpecified;
        
        private System.Nullable<decimal> onlineTimeField;
        
        private bool onlineTimeFieldSpecified;
        
        private string operateIndexIdField;
        
        private string orgIdField;
        
        private System.Nullable<long> p2pFileAmountField;
        
        private bool p2pFileAmountFieldSpecified;
        
        private System.Nullable<long> p2pFileSizeField;
        
        private bool p2pFileSizeFieldSpecified;
        
        private System.Nullable<decimal> p2pFileSize2Field;
        
        private bool p2pFileSize2FieldSpecified;
        
        private System.Nullable<long> p2pMessageAmountField;
        
        private bool p2pMessageAmountFieldSpecified;
        
        private System.Nullable<long> pcClientAmountField;
        
        private bool pcClientAmountFieldSpecified;
        
        private System.Nullable<long> pcOnlineAmountField;
        
        private bool pcOnlineAmountFieldSpecified;
        
        private System.Nullable<long> pluginMessageAmountField;
        
        private bool pluginMessageAmountFieldSpecified;
        
        private string statDateField;
        
        private System.Nullable<long> sysMessageAmountField;
        
        private bool sysMessageAmountFieldSpecified;
        
        private System.Nullable<long> userClientAmountField;
        
        private bool userClientAmountFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> activeGroupAmount {
            get {
                return this.activeGroupAmountField;
            }
            set {
                this.activeGroupAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activeGroupAmountSpecified {
            get {
                return this.activeGroupAmountFieldSpecified;
            }
            set {
                this.activeGroupAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> allFileAmount {
            get {
                return this.allFileAmountField;
            }
            set {
                this.allFileAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allFileAmountSpecified {
            get {
                return this.allFileAmountFieldSpecified;
            }
            set {
                this.allFileAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> allFileSize {
            get {
                return this.allFileSizeField;
            }
            set {
                this.allFileSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allFileSizeSpecified {
            get {
                return this.allFileSizeFieldSpecified;
            }
            set {
                this.allFileSizeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> allFileSize2 {
            get {
                return this.allFileSize2Field;
            }
            set {
                this.allFileSize2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allFileSize2Specified {
            get {
                return this.allFileSize2FieldSpecified;
            }
            set {
                this.allFileSize2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> allMessageAmount {
            get {
                return this.allMessageAmountField;
            }
            set {
                this.allMessageAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allMessageAmountSpecified {
            get {
                return this.allMessageAmountFieldSpecified;
            }
            set {
                this.allMessageAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> discussGroupFileAmount {
            get {
                return this.discussGroupFileAmountField;
            }
            set {
                this.discussGroupFileAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool discussGroupFileAmountSpecified {
            get {
                return this.discussGroupFileAmountFieldSpecified;
            }
            set {
                this.discussGroupFileAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> discussGroupFileSize {
            get {
                return this.discussGroupFileSizeField;
            }
            set {
                this.discussGroupFileSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool discussGroupFileSizeSpecified {
            get {
                return this.discussGroupFileSizeFieldSpecified;
            }
            set {
                this.discussGroupFileSizeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> discussGroupMessge {
            get {
                return this.discussGroupMessgeField;
            }
            set {
                this.discussGroupMessgeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool discussGroupMessgeSpecified {
            get {
                return this.discussGroupMessgeFieldSpecified;
            }
            set {
                this.discussGroupMessgeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> enterpriseUsers {
            get {
                return this.enterpriseUsersField;
            }
            set {
                this.enterpriseUsersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enterpriseUsersSpecified {
            get {
                return this.enterpriseUsersFieldSpecified;
            }
            set {
                this.enterpriseUsersFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> groupAmount {
            get {
                return this.groupAmountField;
            }
            set {
                this.groupAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool groupAmountSpecified {
            get {
                return this.groupAmountFieldSpecified;
            }
            set {
                this.groupAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> groupFileAmount {
            get {
                return this.groupFileAmountField;
            }
            set {
                this.groupFileAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool groupFileAmountSpecified {
            get {
                return this.groupFileAmountFieldSpecified;
            }
            set {
                this.groupFileAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> groupFileSize {
            get {
                return this.groupFileSizeField;
            }
            set {
                this.groupFileSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool groupFileSizeSpecified {
            get {
                return this.groupFileSizeFieldSpecified;
            }
            set {
                this.groupFileSizeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> groupFileSize2 {
            get {
                return this.groupFileSize2Field;
            }
            set {
                this.groupFileSize2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool groupFileSize2Specified {
            get {
                return this.groupFileSize2FieldSpecified;
            }
            set {
                this.groupFileSize2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> groupMessageAmount {
            get {
                return this.groupMessageAmountField;
            }
            set {
                this.groupMessageAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool groupMessageAmountSpecified {
            get {
                return this.groupMessageAmountFieldSpecified;
            }
            set {
                this.groupMessageAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> loginAmount {
            get {
                return this.loginAmountField;
            }
            set {
                this.loginAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool loginAmountSpecified {
            get {
                return this.loginAmountFieldSpecified;
            }
            set {
                this.loginAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> mobileClientAmount {
            get {
                return this.mobileClientAmountField;
            }
            set {
                this.mobileClientAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mobileClientAmountSpecified {
            get {
                return this.mobileClientAmountFieldSpecified;
            }
            set {
                this.mobileClientAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> mobileOnlineAmount {
            get {
                return this.mobileOnlineAmountField;
            }
            set {
                this.mobileOnlineAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mobileOnlineAmountSpecified {
            get {
                return this.mobileOnlineAmountFieldSpecified;
            }
            set {
                this.mobileOnlineAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> newGroupAmount {
            get {
                return this.newGroupAmountField;
            }
            set {
                this.newGroupAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool newGroupAmountSpecified {
            get {
                return this.newGroupAmountFieldSpecified;
            }
            set {
                this.newGroupAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> onlineAmount {
            get {
                return this.onlineAmountField;
            }
            set {
                this.onlineAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool onlineAmountSpecified {
            get {
                return this.onlineAmountFieldSpecified;
            }
            set {
                this.onlineAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> onlineTime {
            get {
                return this.onlineTimeField;
            }
            set {
                this.onlineTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool onlineTimeSpecified {
            get {
                return this.onlineTimeFieldSpecified;
            }
            set {
                this.onlineTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string operateIndexId {
            get {
                return this.operateIndexIdField;
            }
            set {
                this.operateIndexIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string orgId {
            get {
                return this.orgIdField;
            }
            set {
                this.orgIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> p2pFileAmount {
            get {
                return this.p2pFileAmountField;
            }
            set {
                this.p2pFileAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool p2pFileAmountSpecified {
            get {
                return this.p2pFileAmountFieldSpecified;
            }
            set {
                this.p2pFileAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> p2pFileSize {
            get {
                return this.p2pFileSizeField;
            }
            set {
                this.p2pFileSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool p2pFileSizeSpecified {
            get {
                return this.p2pFileSizeFieldSpecified;
            }
            set {
                this.p2pFileSizeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> p2pFileSize2 {
            get {
                return this.p2pFileSize2Field;
            }
            set {
                this.p2pFileSize2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool p2pFileSize2Specified {
            get {
                return this.p2pFileSize2FieldSpecified;
            }
            set {
                this.p2pFileSize2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> p2pMessageAmount {
            get {
                return this.p2pMessageAmountField;
            }
            set {
                this.p2pMessageAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool p2pMessageAmountSpecified {
            get {
                return this.p2pMessageAmountFieldSpecified;
            }
            set {
                this.p2pMessageAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> pcClientAmount {
            get {
                return this.pcClientAmountField;
            }
            set {
                this.pcClientAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pcClientAmountSpecified {
            get {
                return this.pcClientAmountFieldSpecified;
            }
            set {
                this.pcClientAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> pcOnlineAmount {
            get {
                return this.pcOnlineAmountField;
            }
            set {
                this.pcOnlineAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pcOnlineAmountSpecified {
            get {
                return this.pcOnlineAmountFieldSpecified;
            }
            set {
                this.pcOnlineAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> pluginMessageAmount {
            get {
                return this.pluginMessageAmountField;
            }
            set {
                this.pluginMessageAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pluginMessageAmountSpecified {
            get {
                return this.pluginMessageAmountFieldSpecified;
            }
            set {
                this.pluginMessageAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string statDate {
            get {
                return this.statDateField;
            }
            set {
                this.statDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> sysMessageAmount {
            get {
                return this.sysMessageAmountField;
            }
            set {
                this.sysMessageAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sysMessageAmountSpecified {
            get {
                return this.sysMessageAmountFieldSpecified;
            }
            set {
                this.sysMessageAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> userClientAmount {
            get {
                return this.userClientAmountField;
            }
            set {
                this.userClientAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool userClientAmountSpecified {
            get {
                return this.userClientAmountFieldSpecified;
            }
            set {
                this.userClientAmountFieldSpecified = value;
            }
        }
    }
}
