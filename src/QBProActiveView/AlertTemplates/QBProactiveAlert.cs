namespace QBProActiveView.AlertTemplates
{
    using System.Xml.Serialization;
    using System;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class QBProactiveAlert {
        
        private string idField;
        
        private string alertStateField;

        private string alertCategoryField;
        
        private string thresholdField;
        
        private string multiUserThresholdField;
        
        private string singleUserThresholdField;
        
        private string dialogTitleField;
        
        private string typeField;
        
        private string multiUserTypeField;
        
        private string singleUserTypeField;
        
        private string headerField;

        private string backupFailedHeaderField;

        private string backupRetryHeaderField;

        private string backupErrorHeaderField;

        private string backupOneDayOldHeaderField;

        private string backupDaysOldHeaderField;

        private string backupTooOldHeaderField;

        private string backupReLoginHeaderField;

        private string backupExpiredHeaderField;

        private string bodyField;

        private string backupFailedBodyField;

        private string backupRetryBodyField;

        private string backupErrorBodyField;

        private string backupOneDayOldBodyField;

        private string backupDaysOldBodyField;

        private string backupTooOldBodyField;

        private string backupReLoginBodyField;

        private string backupExpiredBodyField;
        
        private string additionalContentLinkField;
        
        private string additionalContentLinkTextField;
        
        private string actionButtonTextField;
        
        private string oLBUOpenActionButtonTextField;

        private string oLBULoginActionButtonTextField;
        
        private string oLBUSetupActionButtonTextField;
        
        private string actionField;

        private string oLBUOpenActionField;

        private string oLBULoginActionField;

        private string oLBUSetupActionField;
        
        private string ignoreBtnTextField;
        
        private string remindLaterBtnTextField;
        
        private string remindMeLaterIntervalField;
        
        private string dialogMinHeightField;
        
        private string showPopupField;
        
        /// <remarks/>
        public QBProactiveAlert() {
            this.idField = "";
            this.alertStateField = "";
            this.alertCategoryField = "";
            this.thresholdField = "";
            this.multiUserThresholdField = "";
            this.singleUserThresholdField = "";
            this.dialogTitleField = "";
            this.typeField = "";
            this.multiUserTypeField = "";
            this.singleUserTypeField = "";
            this.headerField = "";
            this.backupFailedHeaderField = "";
            this.backupRetryHeaderField = "";
            this.backupErrorHeaderField = "";
            this.backupOneDayOldHeaderField = "";
            this.backupDaysOldHeaderField = "";
            this.backupTooOldHeaderField = "";
            this.backupReLoginHeaderField = "";
            this.backupExpiredHeaderField = "";
            this.bodyField = "";
            this.backupFailedBodyField = "";
            this.backupRetryBodyField = "";
            this.backupErrorBodyField = "";
            this.backupOneDayOldBodyField = "";
            this.backupDaysOldBodyField = "";
            this.backupTooOldBodyField = "";
            this.backupReLoginBodyField = "";
            this.backupExpiredBodyField = "";
            this.additionalContentLinkField = "";
            this.additionalContentLinkTextField = "";
            this.actionButtonTextField = "";
            this.oLBUOpenActionButtonTextField = "";
            this.oLBULoginActionButtonTextField = "";
            this.oLBUSetupActionButtonTextField = "";
            this.actionField = "";
            this.oLBUOpenActionField = "";
            this.oLBULoginActionField = "";
            this.oLBUSetupActionField = "";
            this.ignoreBtnTextField = "";
            this.remindLaterBtnTextField = "";
            this.remindMeLaterIntervalField = "";
            this.dialogMinHeightField = "";
            this.showPopupField = "";
        }
        
        /// <remarks/>
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string AlertState {
            get {
                return this.alertStateField;
            }
            set {
                this.alertStateField = value;
            }
        }

        /// <remarks/>
        public string AlertCategory
        {
            get
            {
                return this.alertCategoryField;
            }
            set
            {
                this.alertCategoryField = value;
            }
        }
        
        /// <remarks/>
        public string Threshold {
            get {
                return this.thresholdField;
            }
            set {
                this.thresholdField = value;
            }
        }
        
        /// <remarks/>
        public string MultiUserThreshold {
            get {
                return this.multiUserThresholdField;
            }
            set {
                this.multiUserThresholdField = value;
            }
        }
        
        /// <remarks/>
        public string SingleUserThreshold {
            get {
                return this.singleUserThresholdField;
            }
            set {
                this.singleUserThresholdField = value;
            }
        }
        
        /// <remarks/>
        public string DialogTitle {
            get {
                return this.dialogTitleField;
            }
            set {
                this.dialogTitleField = value;
            }
        }
        
        /// <remarks/>
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string MultiUserType {
            get {
                return this.multiUserTypeField;
            }
            set {
                this.multiUserTypeField = value;
            }
        }
        
        /// <remarks/>
        public string SingleUserType {
            get {
                return this.singleUserTypeField;
            }
            set {
                this.singleUserTypeField = value;
            }
        }
        
        /// <remarks/>
        public string Header {
            get {
                return this.headerField;
            }
            set {
                this.headerField = value;
            }
        }

        /// <remarks/>
        public string BackupFailedHeader {
            get {
                return this.backupFailedHeaderField;
            }
            set {
                this.backupFailedHeaderField = value;
            }
        }

        /// <remarks/>
        public string BackupRetryHeader {
            get {
                return this.backupRetryHeaderField;
            }
            set {
                this.backupRetryHeaderField = value;
            }
        }

        /// <remarks/>
        public string BackupErrorHeader {
            get {
                return this.backupErrorHeaderField;
            }
            set {
                this.backupErrorHeaderField = value;
            }
        }

        /// <remarks/>
        public string BackupOneDayOldHeader {
            get {
                return this.backupOneDayOldHeaderField;
            }
            set {
                this.backupOneDayOldHeaderField = value;
            }
        }

        /// <remarks/>
        public string BackupDaysOldHeader {
            get {
                return this.backupDaysOldHeaderField;
            }
            set {
                this.backupDaysOldHeaderField = value;
            }
        }

        /// <remarks/>
        public string BackupTooOldHeader {
            get {
                return this.backupTooOldHeaderField;
            }
            set {
                this.backupTooOldHeaderField = value;
            }
        }

        /// <remarks/>
        public string BackupReLoginHeader {
            get {
                return this.backupReLoginHeaderField;
            }
            set {
                this.backupReLoginHeaderField = value;
            }
        }

        /// <remarks/>
        public string BackupExpiredHeader {
            get {
                return this.backupExpiredHeaderField;
            }
            set {
                this.backupExpiredHeaderField = value;
            }
        }

        /// <remarks/>
        public string Body {
            get {
                return this.bodyField;
            }
            set {
                this.bodyField = value;
            }
        }

        /// <remarks/>
        public string BackupFailedBody {
            get {
                return this.backupFailedBodyField;
            }
            set {
                this.backupFailedBodyField = value;
            }
        }

        /// <remarks/>
        public string BackupRetryBody {
            get {
                return this.backupRetryBodyField;
            }
            set {
                this.backupRetryBodyField = value;
            }
        }

        /// <remarks/>
        public string BackupErrorBody {
            get {
                return this.backupErrorBodyField;
            }
            set {
                this.backupErrorBodyField = value;
            }
        }

        /// <remarks/>
        public string BackupOneDayOldBody {
            get {
                return this.backupOneDayOldBodyField;
            }
            set {
                this.backupOneDayOldBodyField = value;
            }
        }

        /// <remarks/>
        public string BackupDaysOldBody {
            get {
                return this.backupDaysOldBodyField;
            }
            set {
                this.backupDaysOldBodyField = value;
            }
        }

        /// <remarks/>
        public string BackupTooOldBody {
            get {
                return this.backupTooOldBodyField;
            }
            set {
                this.backupTooOldBodyField = value;
            }
        }

        /// <remarks/>
        public string BackupReLoginBody {
            get {
                return this.backupReLoginBodyField;
            }
            set {
                this.backupReLoginBodyField = value;
            }
        }

        /// <remarks/>
        public string BackupExpiredBody {
            get {
                return this.backupExpiredBodyField;
            }
            set {
                this.backupExpiredBodyField = value;
            }
        }

        /// <remarks/>
        public string AdditionalContentLink {
            get {
                return this.additionalContentLinkField;
            }
            set {
                this.additionalContentLinkField = value;
            }
        }
        
        /// <remarks/>
        public string AdditionalContentLinkText {
            get {
                return this.additionalContentLinkTextField;
            }
            set {
                this.additionalContentLinkTextField = value;
            }
        }
        
        /// <remarks/>
        public string ActionButtonText {
            get {
                return this.actionButtonTextField;
            }
            set {
                this.actionButtonTextField = value;
            }
        }

        /// <remarks/>
        public string OLBUOpenActionButtonText {
            get {
                return this.oLBUOpenActionButtonTextField;
            }
            set {
                this.oLBUOpenActionButtonTextField = value;
            }
        }

        /// <remarks/>
        public string OLBULoginActionButtonText {
            get {
                return this.oLBULoginActionButtonTextField;
            }
            set {
                this.oLBULoginActionButtonTextField = value;
            }
        }

        /// <remarks/>
        public string OLBUSetupActionButtonText {
            get {
                return this.oLBUSetupActionButtonTextField;
            }
            set {
                this.oLBUSetupActionButtonTextField = value;
            }
        }

        /// <remarks/>
        public string Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }

        /// <remarks/>
        public string OLBUOpenAction {
            get {
                return this.oLBUOpenActionField;
            }
            set {
                this.oLBUOpenActionField = value;
            }
        }

        /// <remarks/>
        public string OLBULoginAction {
            get {
                return this.oLBULoginActionField;
            }
            set {
                this.oLBULoginActionField = value;
            }
        }

        /// <remarks/>
        public string OLBUSetupAction {
            get {
                return this.oLBUSetupActionField;
            }
            set {
                this.oLBUSetupActionField = value;
            }
        }

        /// <remarks/>
        public string IgnoreBtnText {
            get {
                return this.ignoreBtnTextField;
            }
            set {
                this.ignoreBtnTextField = value;
            }
        }
        
        /// <remarks/>
        public string RemindLaterBtnText {
            get {
                return this.remindLaterBtnTextField;
            }
            set {
                this.remindLaterBtnTextField = value;
            }
        }
        
        /// <remarks/>
        public string RemindMeLaterInterval {
            get {
                return this.remindMeLaterIntervalField;
            }
            set {
                this.remindMeLaterIntervalField = value;
            }
        }
        
        /// <remarks/>
        public string DialogMinHeight {
            get {
                return this.dialogMinHeightField;
            }
            set {
                this.dialogMinHeightField = value;
            }
        }
        
        /// <remarks/>
        public string ShowPopup {
            get {
                return this.showPopupField;
            }
            set {
                this.showPopupField = value;
            }
        }
    }
}
