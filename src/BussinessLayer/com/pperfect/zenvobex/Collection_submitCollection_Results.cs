#pragma warning disable 1591

namespace BussinessLayer.com.pperfect.zenvobex {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Collection_submitCollection_Results {
        
        private string waybillnoField;
        
        private int gentracking_retvalField;
        
        private int collectnoField;
        
        private string waybillBase64Field;
        
        private string labelsBase64Field;
        
        /// <remarks/>
        public string waybillno {
            get {
                return this.waybillnoField;
            }
            set {
                this.waybillnoField = value;
            }
        }
        
        /// <remarks/>
        public int gentracking_retval {
            get {
                return this.gentracking_retvalField;
            }
            set {
                this.gentracking_retvalField = value;
            }
        }
        
        /// <remarks/>
        public int collectno {
            get {
                return this.collectnoField;
            }
            set {
                this.collectnoField = value;
            }
        }
        
        /// <remarks/>
        public string waybillBase64 {
            get {
                return this.waybillBase64Field;
            }
            set {
                this.waybillBase64Field = value;
            }
        }
        
        /// <remarks/>
        public string labelsBase64 {
            get {
                return this.labelsBase64Field;
            }
            set {
                this.labelsBase64Field = value;
            }
        }
    }
}

#pragma warning restore 1591
