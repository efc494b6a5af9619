namespace QBProActiveView.AlertTemplates {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class QBProactive {
        
        private string qBProActiveStateField;
        
        private string qBProActiveTriggerIntervalField;
        
        private QBProactiveQBProActiveCallDriver[] qBProActiveCallDriversField;
        
        private QBProactiveAlert[] qBProactiveAlertsField;
        
        public QBProactive() {
            this.qBProActiveStateField = "";
            this.qBProActiveTriggerIntervalField = "";
        }
        
        /// <remarks/>
        public string QBProActiveState {
            get {
                return this.qBProActiveStateField;
            }
            set {
                this.qBProActiveStateField = value;
            }
        }
        
        /// <remarks/>
        public string QBProActiveTriggerInterval {
            get {
                return this.qBProActiveTriggerIntervalField;
            }
            set {
                this.qBProActiveTriggerIntervalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("QBProActiveCallDriver", IsNullable=false)]
        public QBProactiveQBProActiveCallDriver[] QBProActiveCallDrivers {
            get {
                return this.qBProActiveCallDriversField;
            }
            set {
                this.qBProActiveCallDriversField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Alert", IsNullable=false)]
        public QBProactiveAlert[] QBProactiveAlerts {
            get {
                return this.qBProactiveAlertsField;
            }
            set {
                this.qBProactiveAlertsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class QBProactiveQBProActiveCallDriver {
        
        private string idField;
        
        private string callDriverStateField;
        
        private string[] alertsField;
        
        public QBProactiveQBProActiveCallDriver() {
            this.idField = "";
            this.callDriverStateField = "";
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
        public string CallDriverState {
            get {
                return this.callDriverStateField;
            }
            set {
                this.callDriverStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Alert", IsNullable=false)]
        public string[] Alerts {
            get {
                return this.alertsField;
            }
            set {
                this.alertsField = value;
            }
        }
    }
}
