#pragma warning disable 1591

namespace BussinessLayer.com.pperfect.zenvobex {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Collection_submitCompoundCollection_Request_Tracks {
        
        private string tracknoField;
        
        private int parcelnoField;
        
        private bool parcelnoFieldSpecified;
        
        private int itemField;
        
        private bool itemFieldSpecified;
        
        /// <remarks/>
        public string trackno {
            get {
                return this.tracknoField;
            }
            set {
                this.tracknoField = value;
            }
        }
        
        /// <remarks/>
        public int parcelno {
            get {
                return this.parcelnoField;
            }
            set {
                this.parcelnoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool parcelnoSpecified {
            get {
                return this.parcelnoFieldSpecified;
            }
            set {
                this.parcelnoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool itemSpecified {
            get {
                return this.itemFieldSpecified;
            }
            set {
                this.itemFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
