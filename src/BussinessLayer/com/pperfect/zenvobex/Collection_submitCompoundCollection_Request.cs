#pragma warning disable 1591

namespace BussinessLayer.com.pperfect.zenvobex {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Collection_submitCompoundCollection_Request {
        
        private Collection_submitCompoundCollection_Request_Details detailsField;
        
        private Collection_submitCompoundCollection_Request_Waybills[] waybillsField;
        
        private string ttypeField;
        
        /// <remarks/>
        public Collection_submitCompoundCollection_Request_Details details {
            get {
                return this.detailsField;
            }
            set {
                this.detailsField = value;
            }
        }
        
        /// <remarks/>
        public Collection_submitCompoundCollection_Request_Waybills[] waybills {
            get {
                return this.waybillsField;
            }
            set {
                this.waybillsField = value;
            }
        }
        
        /// <remarks/>
        public string ttype {
            get {
                return this.ttypeField;
            }
            set {
                this.ttypeField = value;
            }
        }
    }
}

#pragma warning restore 1591
