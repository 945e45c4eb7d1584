namespace _067_模拟不理智.EvvoRia {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Struct_User {
        
        private System.Nullable<System.DateTime> create_timeField;
        
        private string loginField;
        
        private string pwdfField;
        
        private System.Nullable<decimal> usercpField;
        
        private string usergroupField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> create_time {
            get {
                return this.create_timeField;
            }
            set {
                this.create_timeField = value;
            }
        }
        
        /// <remarks/>
        public string Login {
            get {
                return this.loginField;
            }
            set {
                this.loginField = value;
            }
        }
        
        /// <remarks/>
        public string Pwdf {
            get {
                return this.pwdfField;
            }
            set {
                this.pwdfField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> Usercp {
            get {
                return this.usercpField;
            }
            set {
                this.usercpField = value;
            }
        }
        
        /// <remarks/>
        public string Usergroup {
            get {
                return this.usergroupField;
            }
            set {
                this.usergroupField = value;
            }
        }
    }
}
