#pragma warning disable 1591

namespace BussinessLayer.com.pperfect.zenvobex {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Collection_submitCompoundCollection_Request_Wayrefs {
        
        private string referenceField;
        
        private int pagenoField;
        
        private bool pagenoFieldSpecified;
        
        /// <remarks/>
        public string reference {
            get {
                return this.referenceField;
            }
            set {
                this.referenceField = value;
            }
        }
        
        /// <remarks/>
        public int pageno {
            get {
                return this.pagenoField;
            }
            set {
                this.pagenoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool pagenoSpecified {
            get {
                return this.pagenoFieldSpecified;
            }
            set {
                this.pagenoFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
