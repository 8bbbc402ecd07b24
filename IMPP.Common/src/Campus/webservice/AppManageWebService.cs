namespace IMPP.Common {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
    public class BbsPageBeanDTO {
        
        private int allRowField;
        
        private bool allRowFieldSpecified;
        
        private int currentPageField;
        
        private bool currentPageFieldSpecified;
        
        private bool firstPageField;
        
        private bool firstPageFieldSpecified;
        
        private bool hasNextPageField;
        
        private bool hasNextPageFieldSpecified;
        
        private bool hasPreviousPageField;
        
        private bool hasPreviousPageFieldSpecified;
        
        private bool lastPageField;
        
        private bool lastPageFieldSpecified;
        
        private BbsInfoMobileDTO[] listField;
        
        private int pageSizeField;
        
        private bool pageSizeFieldSpecified;
        
        private int totalPageField;
        
        private bool totalPageFieldSpecified;
        
        public int allRow {
            get {
                return this.allRowField;
            }
            set {
                this.allRowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allRowSpecified {
            get {
                return this.allRowFieldSpecified;
            }
            set {
                this.allRowFieldSpecified = value;
            }
        }
        
        public int currentPage {
            get {
                return this.currentPageField;
            }
            set {
                this.currentPageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool currentPageSpecified {
            get {
                return this.currentPageFieldSpecified;
            }
            set {
                this.currentPageFieldSpecified = value;
            }
        }
        
        public bool firstPage {
            get {
                return this.firstPageField;
            }
            set {
                this.firstPageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool firstPageSpecified {
            get {
                return this.firstPageFieldSpecified;
            }
            set {
                this.firstPageFieldSpecified = value;
            }
        }
        
        public bool hasNextPage {
            get {
                return this.hasNextPageField;
            }
            set {
                this.hasNextPageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasNextPageSpecified {
            get {
                return this.hasNextPageFieldSpecified;
            }
            set {
                this.hasNextPageFieldSpecified = value;
            }
        }
        
        public bool hasPreviousPage {
            get {
                return this.hasPreviousPageField;
            }
            set {
                this.hasPreviousPageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasPreviousPageSpecified {
            get {
                return this.hasPreviousPageFieldSpecified;
            }
            set {
                this.hasPreviousPageFieldSpecified = value;
            }
        }
        
        public bool lastPage {
            get {
                return this.lastPageField;
            }
            set {
                this.lastPageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastPageSpecified {
            get {
                return this.lastPageFieldSpecified;
            }
            set {
                this.lastPageFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public BbsInfoMobileDTO[] list {
            get {
                return this.listField;
            }
            set {
                this.listField = value;
            }
        }
        
        public int pageSize {
            get {
                return this.pageSizeField;
            }
            set {
                this.pageSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pageSizeSpecified {
            get {
                return this.pageSizeFieldSpecified;
            }
            set {
                this.pageSizeFieldSpecified = value;
            }
        }
        
        public int totalPage {
            get {
                return this.totalPageField;
            }
            set {
                this.totalPageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalPageSpecified {
            get {
                return this.totalPageFieldSpecified;
            }
            set {
                this.totalPageFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
    public class BbsInfoMobileDTO {
        
        private string bbsContentField;
        
        private string bbsIdField;
        
        private string[] bbsIdsField;
        
        private string bbsNameField;
        
        private string bbsSourceField;
        
        private string bbsTypeField;
        
        private string failureReasonField;
        
        private BbsFileDTO[] fileListField;
        
        private string haveFileField;
        
        private string launchTimeStrField;
        
        private System.DateTime launchTimingField;
        
        private bool launchTimingFieldSpecified;
        
        private string picUrlField;
        
        private string publisherJidField;
        
        private string publisherNameField;
        
        private string publisherTypeField;
        
        private string readStateField;
        
        private BbsReceiverAll[] receiverAllListField;
        
        private string revokeNameField;
        
        private System.Nullable<int> unReadCountField;
        
        private bool unReadCountFieldSpecified;
        
        private string userPicField;
        
        private string userSexField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bbsContent {
            get {
                return this.bbsContentField;
            }
            set {
                this.bbsContentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bbsId {
            get {
                return this.bbsIdField;
            }
            set {
                this.bbsIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.123.com/")]
        public string[] bbsIds {
            get {
                return this.bbsIdsField;
            }
            set {
                this.bbsIdsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bbsName {
            get {
                return this.bbsNameField;
            }
            set {
                this.bbsNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bbsSource {
            get {
                return this.bbsSourceField;
            }
            set {
                this.bbsSourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bbsType {
            get {
                return this.bbsTypeField;
            }
            set {
                this.bbsTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string failureReason {
            get {
                return this.failureReasonField;
            }
            set {
                this.failureReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public BbsFileDTO[] fileList {
            get {
                return this.fileListField;
            }
            set {
                this.fileListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string haveFile {
            get {
                return this.haveFileField;
            }
            set {
                this.haveFileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string launchTimeStr {
            get {
                return this.launchTimeStrField;
            }
            set {
                this.launchTimeStrField = value;
            }
        }
        
        public System.DateTime launchTiming {
            get {
                return this.launchTimingField;
            }
            set {
                this.launchTimingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool launchTimingSpecified {
            get {
                return this.launchTimingFieldSpecified;
            }
            set {
                this.launchTimingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string picUrl {
            get {
                return this.picUrlField;
            }
            set {
                this.picUrlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string publisherJid {
            get {
                return this.publisherJidField;
            }
            set {
                this.publisherJidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string publisherName {
            get {
                return this.publisherNameField;
            }
            set {
                this.publisherNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string publisherType {
            get {
                return this.publisherTypeField;
            }
            set {
                this.publisherTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string readState {
            get {
                return this.readStateField;
            }
            set {
                this.readStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public BbsReceiverAll[] receiverAllList {
            get {
                return this.receiverAllListField;
            }
            set {
                this.receiverAllListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string revokeName {
            get {
                return this.revokeNameField;
            }
            set {
                this.revokeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> unReadCount {
            get {
                return this.unReadCountField;
            }
            set {
                this.unReadCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unReadCountSpecified {
            get {
                return this.unReadCountFieldSpecified;
            }
            set {
                this.unReadCountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userPic {
            get {
                return this.userPicField;
            }
            set {
                this.userPicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userSex {
            get {
                return this.userSexField;
            }
            set {
                this.userSexField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
    public class BbsFileDTO {
        
        private string bbsIdField;
        
        private string fileDisplayNameField;
        
        private string fileIdField;
        
        private string filePathField;
        
        private string fileRealNameField;
        
        private string fileSizeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bbsId {
            get {
                return this.bbsIdField;
            }
            set {
                this.bbsIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fileDisplayName {
            get {
                return this.fileDisplayNameField;
            }
            set {
                this.fileDisplayNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fileId {
            get {
                return this.fileIdField;
            }
            set {
                this.fileIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string filePath {
            get {
                return this.filePathField;
            }
            set {
                this.filePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fileRealName {
            get {
                return this.fileRealNameField;
            }
            set {
                this.fileRealNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
    public class BbsReceiverAll {
        
        private string bbsIdField;
        
        private string currMenuIdField;
        
        private string idField;
        
        private int pageField;
        
        private bool pageFieldSpecified;
        
        private string receiverIdField;
        
        private string receiverNameField;
        
        private string receiverTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bbsId {
            get {
                return this.bbsIdField;
            }
            set {
                this.bbsIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string currMenuId {
            get {
                return this.currMenuIdField;
            }
            set {
                this.currMenuIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public int page {
            get {
                return this.pageField;
            }
            set {
                this.pageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pageSpecified {
            get {
                return this.pageFieldSpecified;
            }
            set {
                this.pageFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string receiverId {
            get {
                return this.receiverIdField;
            }
            set {
                this.receiverIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string receiverName {
            get {
                return this.receiverNameField;
            }
            set {
                this.receiverNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string receiverType {
            get {
                return this.receiverTypeField;
            }
            set {
                this.receiverTypeField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
    public class BbsInfoDTO {
        
        private string bbsContentField;
        
        private string bbsIdField;
        
        private string[] bbsIdsField;
        
        private string bbsNameField;
        
        private string bbsSourceField;
        
        private string bbsTypeField;
        
        private BbsFileDTO[] fileListField;
        
        private string haveFileField;
        
        private System.DateTime launchTimingField;
        
        private bool launchTimingFieldSpecified;
        
        private string picUrlField;
        
        private string publisherJidField;
        
        private string publisherNameField;
        
        private string publisherTypeField;
        
        private BbsReceiverAll[] receiverAllListField;
        
        private string revokeNameField;
        
        private string userPicField;
        
        private string userSexField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bbsContent {
            get {
                return this.bbsContentField;
            }
            set {
                this.bbsContentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bbsId {
            get {
                return this.bbsIdField;
            }
            set {
                this.bbsIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.123.com/")]
        public string[] bbsIds {
            get {
                return this.bbsIdsField;
            }
            set {
                this.bbsIdsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bbsName {
            get {
                return this.bbsNameField;
            }
            set {
                this.bbsNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bbsSource {
            get {
                return this.bbsSourceField;
            }
            set {
                this.bbsSourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bbsType {
            get {
                return this.bbsTypeField;
            }
            set {
                this.bbsTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public BbsFileDTO[] fileList {
            get {
                return this.fileListField;
            }
            set {
                this.fileListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string haveFile {
            get {
                return this.haveFileField;
            }
            set {
                this.haveFileField = value;
            }
        }
        
        public System.DateTime launchTiming {
            get {
                return this.launchTimingField;
            }
            set {
                this.launchTimingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool launchTimingSpecified {
            get {
                return this.launchTimingFieldSpecified;
            }
            set {
                this.launchTimingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string picUrl {
            get {
                return this.picUrlField;
            }
            set {
                this.picUrlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string publisherJid {
            get {
                return this.publisherJidField;
            }
            set {
                this.publisherJidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string publisherName {
            get {
                return this.publisherNameField;
            }
            set {
                this.publisherNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string publisherType {
            get {
                return this.publisherTypeField;
            }
            set {
                this.publisherTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public BbsReceiverAll[] receiverAllList {
            get {
                return this.receiverAllListField;
            }
            set {
                this.receiverAllListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string revokeName {
            get {
                return this.revokeNameField;
            }
            set {
                this.revokeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userPic {
            get {
                return this.userPicField;
            }
            set {
                this.userPicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userSex {
            get {
                return this.userSexField;
            }
            set {
                this.userSexField = value;
            }
        }
    }
}
