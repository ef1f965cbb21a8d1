#pragma warning disable 1591

namespace BussinessLayer.com.pperfect.zenvobex {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Collection_quoteToCollection_Results {
        
        private int collectnoField;
        
        private float actkgField;
        
        private float chargemassField;
        
        private string waybillBase64Field;
        
        private string labelsBase64Field;
        
        private string waybillnoField;
        
        private int gentracking_retvalField;
        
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
        public float actkg {
            get {
                return this.actkgField;
            }
            set {
                this.actkgField = value;
            }
        }
        
        /// <remarks/>
        public float chargemass {
            get {
                return this.chargemassField;
            }
            set {
                this.chargemassField = value;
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
    }
}

#pragma warning restore 1591
