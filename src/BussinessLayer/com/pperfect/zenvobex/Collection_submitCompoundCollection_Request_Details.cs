#pragma warning disable 1591

namespace BussinessLayer.com.pperfect.zenvobex {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Collection_submitCompoundCollection_Request_Details {
        
        private int i_collectnoField;
        
        private bool i_collectnoFieldSpecified;
        
        private string accnumField;
        
        private string collectiondateField;
        
        private string origpersField;
        
        private string origperadd1Field;
        
        private string origperadd2Field;
        
        private string origperadd3Field;
        
        private string origperadd4Field;
        
        private int origplaceField;
        
        private bool origplaceFieldSpecified;
        
        private string origtownField;
        
        private string origperpcodeField;
        
        private string origpercontactField;
        
        private string origperphoneField;
        
        private string origperphone2Field;
        
        private string origpercellField;
        
        private float origlatitudeField;
        
        private bool origlatitudeFieldSpecified;
        
        private float origlongitudeField;
        
        private bool origlongitudeFieldSpecified;
        
        private string duedateField;
        
        private string starttimeField;
        
        private string endtimeField;
        
        private string notesField;
        
        private float weightField;
        
        private bool weightFieldSpecified;
        
        private int piecesField;
        
        private bool piecesFieldSpecified;

        /// <remarks/>
        public int i_collectno {
            get {
                return this.i_collectnoField;
            }
            set {
                this.i_collectnoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool i_collectnoSpecified {
            get {
                return this.i_collectnoFieldSpecified;
            }
            set {
                this.i_collectnoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string accnum {
            get {
                return this.accnumField;
            }
            set {
                this.accnumField = value;
            }
        }
        
        /// <remarks/>
        public string collectiondate {
            get {
                return this.collectiondateField;
            }
            set {
                this.collectiondateField = value;
            }
        }
        
        /// <remarks/>
        public string origpers {
            get {
                return this.origpersField;
            }
            set {
                this.origpersField = value;
            }
        }
        
        /// <remarks/>
        public string origperadd1 {
            get {
                return this.origperadd1Field;
            }
            set {
                this.origperadd1Field = value;
            }
        }
        
        /// <remarks/>
        public string origperadd2 {
            get {
                return this.origperadd2Field;
            }
            set {
                this.origperadd2Field = value;
            }
        }
        
        /// <remarks/>
        public string origperadd3 {
            get {
                return this.origperadd3Field;
            }
            set {
                this.origperadd3Field = value;
            }
        }
        
        /// <remarks/>
        public string origperadd4 {
            get {
                return this.origperadd4Field;
            }
            set {
                this.origperadd4Field = value;
            }
        }
        
        /// <remarks/>
        public int origplace {
            get {
                return this.origplaceField;
            }
            set {
                this.origplaceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool origplaceSpecified {
            get {
                return this.origplaceFieldSpecified;
            }
            set {
                this.origplaceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string origtown {
            get {
                return this.origtownField;
            }
            set {
                this.origtownField = value;
            }
        }
        
        /// <remarks/>
        public string origperpcode {
            get {
                return this.origperpcodeField;
            }
            set {
                this.origperpcodeField = value;
            }
        }
        
        /// <remarks/>
        public string origpercontact {
            get {
                return this.origpercontactField;
            }
            set {
                this.origpercontactField = value;
            }
        }
        
        /// <remarks/>
        public string origperphone {
            get {
                return this.origperphoneField;
            }
            set {
                this.origperphoneField = value;
            }
        }
        
        /// <remarks/>
        public string origperphone2 {
            get {
                return this.origperphone2Field;
            }
            set {
                this.origperphone2Field = value;
            }
        }
        
        /// <remarks/>
        public string origpercell {
            get {
                return this.origpercellField;
            }
            set {
                this.origpercellField = value;
            }
        }
        
        /// <remarks/>
        public float origlatitude {
            get {
                return this.origlatitudeField;
            }
            set {
                this.origlatitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool origlatitudeSpecified {
            get {
                return this.origlatitudeFieldSpecified;
            }
            set {
                this.origlatitudeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public float origlongitude {
            get {
                return this.origlongitudeField;
            }
            set {
                this.origlongitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool origlongitudeSpecified {
            get {
                return this.origlongitudeFieldSpecified;
            }
            set {
                this.origlongitudeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string duedate {
            get {
                return this.duedateField;
            }
            set {
                this.duedateField = value;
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
        public string notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        /// <remarks/>
        public float weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool weightSpecified {
            get {
                return this.weightFieldSpecified;
            }
            set {
                this.weightFieldSpecified = value;
            }
        }
        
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
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool piecesSpecified {
            get {
                return this.piecesFieldSpecified;
            }
            set {
                this.piecesFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
