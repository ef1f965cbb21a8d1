#pragma warning disable 1591

namespace BussinessLayer.com.pperfect.zenvobex {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Collection_submitCompoundCollection_Request_Waybill_Details {
        
        private string waybillnoField;
        
        private int costcentreField;
        
        private bool costcentreFieldSpecified;
        
        private string serviceField;
        
        private string waydateField;
        
        private string destpersField;
        
        private string destperadd1Field;
        
        private string destperadd2Field;
        
        private string destperadd3Field;
        
        private string destperadd4Field;
        
        private int destplaceField;
        
        private string desttownField;
        
        private string destperpcodeField;
        
        private string destpercontactField;
        
        private string destperphoneField;
        
        private string destperphone2Field;
        
        private string destpercellField;
        
        private string duedateField;
        
        private string specinstructionField;
        
        private string references_referenceField;
        
        private int insuranceflagField;
        
        private bool insuranceflagFieldSpecified;
        
        private int declaredtypeField;
        
        private bool declaredtypeFieldSpecified;
        
        private float declaredvalueField;
        
        private bool declaredvalueFieldSpecified;
        
        private int customsvalinclField;
        
        private bool customsvalinclFieldSpecified;
        
        private float customsvalueField;
        
        private bool customsvalueFieldSpecified;
        
        private string currencyField;
        
        private int options_surchargeflag1Field;
        
        private bool options_surchargeflag1FieldSpecified;
        
        private int options_surchargeflag2Field;
        
        private bool options_surchargeflag2FieldSpecified;
        
        private int options_surchargeflag3Field;
        
        private bool options_surchargeflag3FieldSpecified;
        
        private int options_surchargeflag4Field;
        
        private bool options_surchargeflag4FieldSpecified;
        
        private int options_surchargeflag5Field;
        
        private bool options_surchargeflag5FieldSpecified;
        
        private int options_surchargeflag6Field;
        
        private bool options_surchargeflag6FieldSpecified;
        
        private int options_surchargeflag7Field;
        
        private bool options_surchargeflag7FieldSpecified;
        
        private int options_surchargeflag8Field;
        
        private bool options_surchargeflag8FieldSpecified;
        
        private int options_surchargeflag9Field;
        
        private bool options_surchargeflag9FieldSpecified;
        
        private int _pieces_field;
        
        private bool _pieces_fieldSpecified;
        
        /// <remarks/>
        public string waybill {
            get {
                return this.waybillnoField;
            }
            set {
                this.waybillnoField = value;
            }
        }
        
        /// <remarks/>
        public int costcentre {
            get {
                return this.costcentreField;
            }
            set {
                this.costcentreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool costcentreSpecified {
            get {
                return this.costcentreFieldSpecified;
            }
            set {
                this.costcentreFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
        
        /// <remarks/>
        public string waydate {
            get {
                return this.waydateField;
            }
            set {
                this.waydateField = value;
            }
        }
        
        /// <remarks/>
        public string destpers {
            get {
                return this.destpersField;
            }
            set {
                this.destpersField = value;
            }
        }
        
        /// <remarks/>
        public string destperadd1 {
            get {
                return this.destperadd1Field;
            }
            set {
                this.destperadd1Field = value;
            }
        }
        
        /// <remarks/>
        public string destperadd2 {
            get {
                return this.destperadd2Field;
            }
            set {
                this.destperadd2Field = value;
            }
        }
        
        /// <remarks/>
        public string destperadd3 {
            get {
                return this.destperadd3Field;
            }
            set {
                this.destperadd3Field = value;
            }
        }
        
        /// <remarks/>
        public string destperadd4 {
            get {
                return this.destperadd4Field;
            }
            set {
                this.destperadd4Field = value;
            }
        }
        
        /// <remarks/>
        public int destplace {
            get {
                return this.destplaceField;
            }
            set {
                this.destplaceField = value;
            }
        }
        
        /// <remarks/>
        public string desttown {
            get {
                return this.desttownField;
            }
            set {
                this.desttownField = value;
            }
        }
        
        /// <remarks/>
        public string destperpcode {
            get {
                return this.destperpcodeField;
            }
            set {
                this.destperpcodeField = value;
            }
        }
        
        /// <remarks/>
        public string destpercontact {
            get {
                return this.destpercontactField;
            }
            set {
                this.destpercontactField = value;
            }
        }
        
        /// <remarks/>
        public string destperphone {
            get {
                return this.destperphoneField;
            }
            set {
                this.destperphoneField = value;
            }
        }
        
        /// <remarks/>
        public string destperphone2 {
            get {
                return this.destperphone2Field;
            }
            set {
                this.destperphone2Field = value;
            }
        }
        
        /// <remarks/>
        public string destpercell {
            get {
                return this.destpercellField;
            }
            set {
                this.destpercellField = value;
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
        public string specinstruction {
            get {
                return this.specinstructionField;
            }
            set {
                this.specinstructionField = value;
            }
        }
        
        /// <remarks/>
        public string reference {
            get {
                return this.references_referenceField;
            }
            set {
                this.references_referenceField = value;
            }
        }
        
        /// <remarks/>
        public int insuranceflag {
            get {
                return this.insuranceflagField;
            }
            set {
                this.insuranceflagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool insuranceflagSpecified {
            get {
                return this.insuranceflagFieldSpecified;
            }
            set {
                this.insuranceflagFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int instype {
            get {
                return this.declaredtypeField;
            }
            set {
                this.declaredtypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool instypeSpecified {
            get {
                return this.declaredtypeFieldSpecified;
            }
            set {
                this.declaredtypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public float declaredvalue {
            get {
                return this.declaredvalueField;
            }
            set {
                this.declaredvalueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool declaredvalueSpecified {
            get {
                return this.declaredvalueFieldSpecified;
            }
            set {
                this.declaredvalueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int nondoxflag {
            get {
                return this.customsvalinclField;
            }
            set {
                this.customsvalinclField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool nondoxflagSpecified {
            get {
                return this.customsvalinclFieldSpecified;
            }
            set {
                this.customsvalinclFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }
        
        /// <remarks/>
        public float customsvalue {
            get {
                return this.customsvalueField;
            }
            set {
                this.customsvalueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool customsvalueSpecified {
            get {
                return this.customsvalueFieldSpecified;
            }
            set {
                this.customsvalueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int surchargeflag1 {
            get {
                return this.options_surchargeflag1Field;
            }
            set {
                this.options_surchargeflag1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag1Specified {
            get {
                return this.options_surchargeflag1FieldSpecified;
            }
            set {
                this.options_surchargeflag1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int surchargeflag2 {
            get {
                return this.options_surchargeflag2Field;
            }
            set {
                this.options_surchargeflag2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag2Specified {
            get {
                return this.options_surchargeflag2FieldSpecified;
            }
            set {
                this.options_surchargeflag2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int surchargeflag3 {
            get {
                return this.options_surchargeflag3Field;
            }
            set {
                this.options_surchargeflag3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag3Specified {
            get {
                return this.options_surchargeflag3FieldSpecified;
            }
            set {
                this.options_surchargeflag3FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int surchargeflag4 {
            get {
                return this.options_surchargeflag4Field;
            }
            set {
                this.options_surchargeflag4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag4Specified {
            get {
                return this.options_surchargeflag4FieldSpecified;
            }
            set {
                this.options_surchargeflag4FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int surchargeflag5 {
            get {
                return this.options_surchargeflag5Field;
            }
            set {
                this.options_surchargeflag5Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag5Specified {
            get {
                return this.options_surchargeflag5FieldSpecified;
            }
            set {
                this.options_surchargeflag5FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int surchargeflag6 {
            get {
                return this.options_surchargeflag6Field;
            }
            set {
                this.options_surchargeflag6Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag6Specified {
            get {
                return this.options_surchargeflag6FieldSpecified;
            }
            set {
                this.options_surchargeflag6FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int surchargeflag7 {
            get {
                return this.options_surchargeflag7Field;
            }
            set {
                this.options_surchargeflag7Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag7Specified {
            get {
                return this.options_surchargeflag7FieldSpecified;
            }
            set {
                this.options_surchargeflag7FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int surchargeflag8 {
            get {
                return this.options_surchargeflag8Field;
            }
            set {
                this.options_surchargeflag8Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag8Specified {
            get {
                return this.options_surchargeflag8FieldSpecified;
            }
            set {
                this.options_surchargeflag8FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int surchargeflag9 {
            get {
                return this.options_surchargeflag9Field;
            }
            set {
                this.options_surchargeflag9Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag9Specified {
            get {
                return this.options_surchargeflag9FieldSpecified;
            }
            set {
                this.options_surchargeflag9FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int pieces {
            get {
                return this._pieces_field;
            }
            set {
                this._pieces_field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool piecesSpecified {
            get {
                return this._pieces_fieldSpecified;
            }
            set {
                this._pieces_fieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
