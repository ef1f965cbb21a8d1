#pragma warning disable 1591

namespace BussinessLayer.com.pperfect.zenvobex {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Collection_submitCompoundCollection_Request_Waybills {
        
        private Collection_submitCompoundCollection_Request_Waybill_Details detailsField;
        
        private Collection_submitCompoundCollection_Request_Contents[] contentsField;
        
        private Collection_submitCompoundCollection_Request_Wayrefs[] wayrefsField;
        
        private Collection_submitCompoundCollection_Request_Tracks[] tracksField;
        
        /// <remarks/>
        public Collection_submitCompoundCollection_Request_Waybill_Details details {
            get {
                return this.detailsField;
            }
            set {
                this.detailsField = value;
            }
        }
        
        /// <remarks/>
        public Collection_submitCompoundCollection_Request_Contents[] contents {
            get {
                return this.contentsField;
            }
            set {
                this.contentsField = value;
            }
        }
        
        /// <remarks/>
        public Collection_submitCompoundCollection_Request_Wayrefs[] wayrefs {
            get {
                return this.wayrefsField;
            }
            set {
                this.wayrefsField = value;
            }
        }
        
        /// <remarks/>
        public Collection_submitCompoundCollection_Request_Tracks[] tracks {
            get {
                return this.tracksField;
            }
            set {
                this.tracksField = value;
            }
        }
    }
}

#pragma warning restore 1591
