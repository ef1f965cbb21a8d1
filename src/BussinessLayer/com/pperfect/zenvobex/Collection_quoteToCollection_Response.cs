#pragma warning disable 1591

namespace BussinessLayer.com.pperfect.zenvobex {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Collection_quoteToCollection_Response {
        
        private int errorcodeField;
        
        private string errormessageField;
        
        private Collection_quoteToCollection_Results[] resultsField;
        
        /// <remarks/>
        public int errorcode {
            get {
                return this.errorcodeField;
            }
            set {
                this.errorcodeField = value;
            }
        }
        
        /// <remarks/>
        public string errormessage {
            get {
                return this.errormessageField;
            }
            set {
                this.errormessageField = value;
            }
        }
        
        /// <remarks/>
        public Collection_quoteToCollection_Results[] results {
            get {
                return this.resultsField;
            }
            set {
                this.resultsField = value;
            }
        }
    }
}

#pragma warning restore 1591
