#pragma warning disable 1591

namespace BussinessLayer.com.pperfect.zenvobex {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Collection_submitCompoundCollection_Results {
        
        private int gentracking_retvalField;
        
        private int collectnoField;
        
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
    }
}

#pragma warning restore 1591
