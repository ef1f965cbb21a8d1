#pragma warning disable 1591

namespace BussinessLayer.com.pperfect.zenvobex {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Collection_quoteToCollection_Request {
        
        private string quotenoField;
        
        private string waybillnoField;
        
        private string starttimeField;
        
        private string endtimeField;
        
        private string quoteCollectionDateField;
        
        private string notesField;
        
        private string specinsField;
        
        private int printWaybillField;
        
        private bool printWaybillFieldSpecified;
        
        private int printLabelsField;
        
        private bool printLabelsFieldSpecified;
        
        private string ttypeField;
        
        /// <remarks/>
        public string quoteno {
            get {
                return this.quotenoField;
            }
            set {
                this.quotenoField = value;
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
        public string starttime {
            get {
                return this.starttimeField;
            }
            set {
                this.starttimeField = value;
            }
        }
        
        /// <remarks/>
        public string endtime {
            get {
                return this.endtimeField;
            }
            set {
                this.endtimeField = value;
            }
        }
        
        /// <remarks/>
        public string quoteCollectionDate {
            get {
                return this.quoteCollectionDateField;
            }
            set {
                this.quoteCollectionDateField = value;
            }
        }
        
        /// <remarks/>
        public string notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        /// <remarks/>
        public string specins {
            get {
                return this.specinsField;
            }
            set {
                this.specinsField = value;
            }
        }
        
        /// <remarks/>
        public int printWaybill {
            get {
                return this.printWaybillField;
            }
            set {
                this.printWaybillField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool printWaybillSpecified {
            get {
                return this.printWaybillFieldSpecified;
            }
            set {
                this.printWaybillFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int printLabels {
            get {
                return this.printLabelsField;
            }
            set {
                this.printLabelsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool printLabelsSpecified {
            get {
                return this.printLabelsFieldSpecified;
            }
            set {
                this.printLabelsFieldSpecified = value;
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
