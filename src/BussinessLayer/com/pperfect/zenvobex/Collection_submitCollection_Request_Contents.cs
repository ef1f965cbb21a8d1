#pragma warning disable 1591

namespace BussinessLayer.com.pperfect.zenvobex {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Collection_submitCollection_Request_Contents {
        
        private int piecesField;
        
        private string descriptionField;
        
        private int dim1Field;
        
        private int dim2Field;
        
        private int dim3Field;
        
        private float actmassField;
        
        private int itemField;
        
        private int defitemField;
        
        /// <remarks/>
        public int pieces {
            get {
                return this.piecesField;
            }
            set {
                this.piecesField = value;
            }
        }
        
        /// <remarks/>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public int dim1 {
            get {
                return this.dim1Field;
            }
            set {
                this.dim1Field = value;
            }
        }
        
        /// <remarks/>
        public int dim2 {
            get {
                return this.dim2Field;
            }
            set {
                this.dim2Field = value;
            }
        }
        
        /// <remarks/>
        public int dim3 {
            get {
                return this.dim3Field;
            }
            set {
                this.dim3Field = value;
            }
        }
        
        /// <remarks/>
        public float actmass {
            get {
                return this.actmassField;
            }
            set {
                this.actmassField = value;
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
        public int defitem {
            get {
                return this.defitemField;
            }
            set {
                this.defitemField = value;
            }
        }
    }
}

#pragma warning restore 1591
