namespace BussinessLayer.com.pperfect.zenvobex {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Quote_requestQuote_Response_Rates {
        
        private string serviceField;
        
        private string nameField;
        
        private float chargeField;
        
        private float insuranceField;
        
        private float customsvalueField;
        
        private float outlyField;
        
        private float docsField;
        
        private float handlingField;
        
        private float cursurchargeField;
        
        private float totsurchargeField;
        
        private float subtotalField;
        
        private float vatField;
        
        private float totalField;
        
        private float customsdutiesField;
        
        private float customsvatField;
        
        private string duedateField;
        
        private string duetimeField;
        
        public string service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public float charge {
            get {
                return this.chargeField;
            }
            set {
                this.chargeField = value;
            }
        }
        
        public float insurance {
            get {
                return this.insuranceField;
            }
            set {
                this.insuranceField = value;
            }
        }
        
        public float customsvalue {
            get {
                return this.customsvalueField;
            }
            set {
                this.customsvalueField = value;
            }
        }
        
        public float outly {
            get {
                return this.outlyField;
            }
            set {
                this.outlyField = value;
            }
        }
        
        public float docs {
            get {
                return this.docsField;
            }
            set {
                this.docsField = value;
            }
        }
        
        public float handling {
            get {
                return this.handlingField;
            }
            set {
                this.handlingField = value;
            }
        }
        
        public float cursurcharge {
            get {
                return this.cursurchargeField;
            }
            set {
                this.cursurchargeField = value;
            }
        }
        
        public float totsurcharge {
            get {
                return this.totsurchargeField;
            }
            set {
                this.totsurchargeField = value;
            }
        }
        
        public float subtotal {
            get {
                return this.subtotalField;
            }
            set {
                this.subtotalField = value;
            }
        }
        
        public float vat {
            get {
                return this.vatField;
            }
            set {
                this.vatField = value;
            }
        }
        
        public float total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        public float customsduties {
            get {
                return this.customsdutiesField;
            }
            set {
                this.customsdutiesField = value;
            }
        }
        
        public float customsvat {
            get {
                return this.customsvatField;
            }
            set {
                this.customsvatField = value;
            }
        }
        
        public string duedate {
            get {
                return this.duedateField;
            }
            set {
                this.duedateField = value;
            }
        }
        
        public string duetime {
            get {
                return this.duetimeField;
            }
            set {
                this.duetimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Quote_requestQuote_Results {
        
        private string quotenoField;
        
        private int gentracking_retvalField;
        
        private int recalcwb_retvalField;
        
        private Quote_requestQuote_Response_Rates[] ratesField;
        
        public string quoteno {
            get {
                return this.quotenoField;
            }
            set {
                this.quotenoField = value;
            }
        }
        
        public int gentracking_retval {
            get {
                return this.gentracking_retvalField;
            }
            set {
                this.gentracking_retvalField = value;
            }
        }
        
        public int recalcwb_retval {
            get {
                return this.recalcwb_retvalField;
            }
            set {
                this.recalcwb_retvalField = value;
            }
        }
        
        public Quote_requestQuote_Response_Rates[] rates {
            get {
                return this.ratesField;
            }
            set {
                this.ratesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Quote_requestQuote_Response {
        
        private int errorcodeField;
        
        private string errormessageField;
        
        private Quote_requestQuote_Results[] resultsField;
        
        public int errorcode {
            get {
                return this.errorcodeField;
            }
            set {
                this.errorcodeField = value;
            }
        }
        
        public string errormessage {
            get {
                return this.errormessageField;
            }
            set {
                this.errormessageField = value;
            }
        }
        
        public Quote_requestQuote_Results[] results {
            get {
                return this.resultsField;
            }
            set {
                this.resultsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Quote_requestQuote_Request_Tracks {
        
        private string tracknoField;
        
        private int parcelnoField;
        
        private bool parcelnoFieldSpecified;
        
        private int itemField;
        
        private bool itemFieldSpecified;
        
        public string trackno {
            get {
                return this.tracknoField;
            }
            set {
                this.tracknoField = value;
            }
        }
        
        public int parcelno {
            get {
                return this.parcelnoField;
            }
            set {
                this.parcelnoField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool parcelnoSpecified {
            get {
                return this.parcelnoFieldSpecified;
            }
            set {
                this.parcelnoFieldSpecified = value;
            }
        }
        
        public int item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Quote_requestQuote_Request_Wayrefs {
        
        private string referenceField;
        
        private int pagenoField;
        
        private bool pagenoFieldSpecified;
        
        public string reference {
            get {
                return this.referenceField;
            }
            set {
                this.referenceField = value;
            }
        }
        
        public int pageno {
            get {
                return this.pagenoField;
            }
            set {
                this.pagenoField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Quote_requestQuote_Request_Contents {
        
        private int piecesField;
        
        private string descriptionField;
        
        private int dim1Field;
        
        private int dim2Field;
        
        private int dim3Field;
        
        private float actmassField;
        
        private int itemField;
        
        private bool itemFieldSpecified;
        
        private int defitemField;
        
        private bool defitemFieldSpecified;
        
        public int pieces {
            get {
                return this.piecesField;
            }
            set {
                this.piecesField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public int dim1 {
            get {
                return this.dim1Field;
            }
            set {
                this.dim1Field = value;
            }
        }
        
        public int dim2 {
            get {
                return this.dim2Field;
            }
            set {
                this.dim2Field = value;
            }
        }
        
        public int dim3 {
            get {
                return this.dim3Field;
            }
            set {
                this.dim3Field = value;
            }
        }
        
        public float actmass {
            get {
                return this.actmassField;
            }
            set {
                this.actmassField = value;
            }
        }
        
        public int item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool itemSpecified {
            get {
                return this.itemFieldSpecified;
            }
            set {
                this.itemFieldSpecified = value;
            }
        }
        
        public int defitem {
            get {
                return this.defitemField;
            }
            set {
                this.defitemField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool defitemSpecified {
            get {
                return this.defitemFieldSpecified;
            }
            set {
                this.defitemFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Quote_requestQuote_Request_Details {
        
        private string waybillField;
        
        private string accnumField;
        
        private int costcentreField;
        
        private bool costcentreFieldSpecified;
        
        private string serviceField;
        
        private string waydateField;
        
        private string origpersField;
        
        private string origperadd1Field;
        
        private string origperadd2Field;
        
        private string origperadd3Field;
        
        private string origperadd4Field;
        
        private int origplaceField;
        
        private bool origplaceFieldSpecified;
        
        private string origperpcodeField;
        
        private string origpercontactField;
        
        private string origperphoneField;
        
        private string origperphone2Field;
        
        private string origpercellField;
        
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
        
        private string referenceField;
        
        private int insuranceflagField;
        
        private bool insuranceflagFieldSpecified;
        
        private int instypeField;
        
        private bool instypeFieldSpecified;
        
        private float declaredvalueField;
        
        private bool declaredvalueFieldSpecified;
        
        private int nondoxflagField;
        
        private bool nondoxflagFieldSpecified;
        
        private string currencyField;
        
        private float customsvalueField;
        
        private bool customsvalueFieldSpecified;
        
        private int surchargeflag1Field;
        
        private bool surchargeflag1FieldSpecified;
        
        private int surchargeflag2Field;
        
        private bool surchargeflag2FieldSpecified;
        
        private int surchargeflag3Field;
        
        private bool surchargeflag3FieldSpecified;
        
        private int surchargeflag4Field;
        
        private bool surchargeflag4FieldSpecified;
        
        private int surchargeflag5Field;
        
        private bool surchargeflag5FieldSpecified;
        
        private int surchargeflag6Field;
        
        private bool surchargeflag6FieldSpecified;
        
        private int surchargeflag7Field;
        
        private bool surchargeflag7FieldSpecified;
        
        private int surchargeflag8Field;
        
        private bool surchargeflag8FieldSpecified;
        
        private int surchargeflag9Field;
        
        private bool surchargeflag9FieldSpecified;
        
        public string waybill {
            get {
                return this.waybillField;
            }
            set {
                this.waybillField = value;
            }
        }
        
        public string accnum {
            get {
                return this.accnumField;
            }
            set {
                this.accnumField = value;
            }
        }
        
        public int costcentre {
            get {
                return this.costcentreField;
            }
            set {
                this.costcentreField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool costcentreSpecified {
            get {
                return this.costcentreFieldSpecified;
            }
            set {
                this.costcentreFieldSpecified = value;
            }
        }
        
        public string service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
        
        public string waydate {
            get {
                return this.waydateField;
            }
            set {
                this.waydateField = value;
            }
        }
        
        public string origpers {
            get {
                return this.origpersField;
            }
            set {
                this.origpersField = value;
            }
        }
        
        public string origperadd1 {
            get {
                return this.origperadd1Field;
            }
            set {
                this.origperadd1Field = value;
            }
        }
        
        public string origperadd2 {
            get {
                return this.origperadd2Field;
            }
            set {
                this.origperadd2Field = value;
            }
        }
        
        public string origperadd3 {
            get {
                return this.origperadd3Field;
            }
            set {
                this.origperadd3Field = value;
            }
        }
        
        public string origperadd4 {
            get {
                return this.origperadd4Field;
            }
            set {
                this.origperadd4Field = value;
            }
        }
        
        public int origplace {
            get {
                return this.origplaceField;
            }
            set {
                this.origplaceField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool origplaceSpecified {
            get {
                return this.origplaceFieldSpecified;
            }
            set {
                this.origplaceFieldSpecified = value;
            }
        }
        
        public string origperpcode {
            get {
                return this.origperpcodeField;
            }
            set {
                this.origperpcodeField = value;
            }
        }
        
        public string origpercontact {
            get {
                return this.origpercontactField;
            }
            set {
                this.origpercontactField = value;
            }
        }
        
        public string origperphone {
            get {
                return this.origperphoneField;
            }
            set {
                this.origperphoneField = value;
            }
        }
        
        public string origperphone2 {
            get {
                return this.origperphone2Field;
            }
            set {
                this.origperphone2Field = value;
            }
        }
        
        public string origpercell {
            get {
                return this.origpercellField;
            }
            set {
                this.origpercellField = value;
            }
        }
        
        public string destpers {
            get {
                return this.destpersField;
            }
            set {
                this.destpersField = value;
            }
        }
        
        public string destperadd1 {
            get {
                return this.destperadd1Field;
            }
            set {
                this.destperadd1Field = value;
            }
        }
        
        public string destperadd2 {
            get {
                return this.destperadd2Field;
            }
            set {
                this.destperadd2Field = value;
            }
        }
        
        public string destperadd3 {
            get {
                return this.destperadd3Field;
            }
            set {
                this.destperadd3Field = value;
            }
        }
        
        public string destperadd4 {
            get {
                return this.destperadd4Field;
            }
            set {
                this.destperadd4Field = value;
            }
        }
        
        public int destplace {
            get {
                return this.destplaceField;
            }
            set {
                this.destplaceField = value;
            }
        }
        
        public string desttown {
            get {
                return this.desttownField;
            }
            set {
                this.desttownField = value;
            }
        }
        
        public string destperpcode {
            get {
                return this.destperpcodeField;
            }
            set {
                this.destperpcodeField = value;
            }
        }
        
        public string destpercontact {
            get {
                return this.destpercontactField;
            }
            set {
                this.destpercontactField = value;
            }
        }
        
        public string destperphone {
            get {
                return this.destperphoneField;
            }
            set {
                this.destperphoneField = value;
            }
        }
        
        public string destperphone2 {
            get {
                return this.destperphone2Field;
            }
            set {
                this.destperphone2Field = value;
            }
        }
        
        public string destpercell {
            get {
                return this.destpercellField;
            }
            set {
                this.destpercellField = value;
            }
        }
        
        public string duedate {
            get {
                return this.duedateField;
            }
            set {
                this.duedateField = value;
            }
        }
        
        public string specinstruction {
            get {
                return this.specinstructionField;
            }
            set {
                this.specinstructionField = value;
            }
        }
        
        public string reference {
            get {
                return this.referenceField;
            }
            set {
                this.referenceField = value;
            }
        }
        
        public int insuranceflag {
            get {
                return this.insuranceflagField;
            }
            set {
                this.insuranceflagField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool insuranceflagSpecified {
            get {
                return this.insuranceflagFieldSpecified;
            }
            set {
                this.insuranceflagFieldSpecified = value;
            }
        }
        
        public int instype {
            get {
                return this.instypeField;
            }
            set {
                this.instypeField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool instypeSpecified {
            get {
                return this.instypeFieldSpecified;
            }
            set {
                this.instypeFieldSpecified = value;
            }
        }
        
        public float declaredvalue {
            get {
                return this.declaredvalueField;
            }
            set {
                this.declaredvalueField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool declaredvalueSpecified {
            get {
                return this.declaredvalueFieldSpecified;
            }
            set {
                this.declaredvalueFieldSpecified = value;
            }
        }
        
        public int nondoxflag {
            get {
                return this.nondoxflagField;
            }
            set {
                this.nondoxflagField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool nondoxflagSpecified {
            get {
                return this.nondoxflagFieldSpecified;
            }
            set {
                this.nondoxflagFieldSpecified = value;
            }
        }
        
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }
        
        public float customsvalue {
            get {
                return this.customsvalueField;
            }
            set {
                this.customsvalueField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool customsvalueSpecified {
            get {
                return this.customsvalueFieldSpecified;
            }
            set {
                this.customsvalueFieldSpecified = value;
            }
        }
        
        public int surchargeflag1 {
            get {
                return this.surchargeflag1Field;
            }
            set {
                this.surchargeflag1Field = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag1Specified {
            get {
                return this.surchargeflag1FieldSpecified;
            }
            set {
                this.surchargeflag1FieldSpecified = value;
            }
        }
        
        public int surchargeflag2 {
            get {
                return this.surchargeflag2Field;
            }
            set {
                this.surchargeflag2Field = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag2Specified {
            get {
                return this.surchargeflag2FieldSpecified;
            }
            set {
                this.surchargeflag2FieldSpecified = value;
            }
        }
        
        public int surchargeflag3 {
            get {
                return this.surchargeflag3Field;
            }
            set {
                this.surchargeflag3Field = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag3Specified {
            get {
                return this.surchargeflag3FieldSpecified;
            }
            set {
                this.surchargeflag3FieldSpecified = value;
            }
        }
        
        public int surchargeflag4 {
            get {
                return this.surchargeflag4Field;
            }
            set {
                this.surchargeflag4Field = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag4Specified {
            get {
                return this.surchargeflag4FieldSpecified;
            }
            set {
                this.surchargeflag4FieldSpecified = value;
            }
        }
        
        public int surchargeflag5 {
            get {
                return this.surchargeflag5Field;
            }
            set {
                this.surchargeflag5Field = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag5Specified {
            get {
                return this.surchargeflag5FieldSpecified;
            }
            set {
                this.surchargeflag5FieldSpecified = value;
            }
        }
        
        public int surchargeflag6 {
            get {
                return this.surchargeflag6Field;
            }
            set {
                this.surchargeflag6Field = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag6Specified {
            get {
                return this.surchargeflag6FieldSpecified;
            }
            set {
                this.surchargeflag6FieldSpecified = value;
            }
        }
        
        public int surchargeflag7 {
            get {
                return this.surchargeflag7Field;
            }
            set {
                this.surchargeflag7Field = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag7Specified {
            get {
                return this.surchargeflag7FieldSpecified;
            }
            set {
                this.surchargeflag7FieldSpecified = value;
            }
        }
        
        public int surchargeflag8 {
            get {
                return this.surchargeflag8Field;
            }
            set {
                this.surchargeflag8Field = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag8Specified {
            get {
                return this.surchargeflag8FieldSpecified;
            }
            set {
                this.surchargeflag8FieldSpecified = value;
            }
        }
        
        public int surchargeflag9 {
            get {
                return this.surchargeflag9Field;
            }
            set {
                this.surchargeflag9Field = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool surchargeflag9Specified {
            get {
                return this.surchargeflag9FieldSpecified;
            }
            set {
                this.surchargeflag9FieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Quote_requestQuote_Request {
        
        private Quote_requestQuote_Request_Details detailsField;
        
        private Quote_requestQuote_Request_Contents[] contentsField;
        
        private Quote_requestQuote_Request_Wayrefs[] wayrefsField;
        
        private Quote_requestQuote_Request_Tracks[] tracksField;
        
        private string ttypeField;
        
        public Quote_requestQuote_Request_Details details {
            get {
                return this.detailsField;
            }
            set {
                this.detailsField = value;
            }
        }
        
        public Quote_requestQuote_Request_Contents[] contents {
            get {
                return this.contentsField;
            }
            set {
                this.contentsField = value;
            }
        }
        
        public Quote_requestQuote_Request_Wayrefs[] wayrefs {
            get {
                return this.wayrefsField;
            }
            set {
                this.wayrefsField = value;
            }
        }
        
        public Quote_requestQuote_Request_Tracks[] tracks {
            get {
                return this.tracksField;
            }
            set {
                this.tracksField = value;
            }
        }
        
        public string ttype {
            get {
                return this.ttypeField;
            }
            set {
                this.ttypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Waybill_getSingleWaybill_Results_Wayrefs {
        
        private string referenceField;
        
        private int pagenoField;
        
        public string reference {
            get {
                return this.referenceField;
            }
            set {
                this.referenceField = value;
            }
        }
        
        public int pageno {
            get {
                return this.pagenoField;
            }
            set {
                this.pagenoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Waybill_getSingleWaybill_Results_Tracks {
        
        private string tracknoField;
        
        private int parcelnoField;
        
        private int itemField;
        
        public string trackno {
            get {
                return this.tracknoField;
            }
            set {
                this.tracknoField = value;
            }
        }
        
        public int parcelno {
            get {
                return this.parcelnoField;
            }
            set {
                this.parcelnoField = value;
            }
        }
        
        public int item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public partial class Waybill_getSingleWaybill_Results_Contents {
        
        private int defitemField;
        
        private int itemField;
        
        private int piecesField;
        
        private string descriptionField;
        
        private float dim1Field;
        
        private float dim2Field;
        
        private float dim3Field;
        
        private float actmassField;
        
        public int defitem {
            get {
                return this.defitemField;
            }
            set {
                this.defitemField = value;
            }
        }
        
        public int item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        public int pieces {
            get {
                return this.piecesField;
            }
            set {
                this.piecesField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public float dim1 {
            get {
                return this.dim1Field;
            }
            set {
                this.dim1Field = value;
            }
        }
        
        public float dim2 {
            get {
                return this.dim2Field;
            }
            set {
                this.dim2Field = value;
            }
        }
        
        public float dim3 {
            get {
                return this.dim3Field;
            }
            set {
                this.dim3Field = value;
            }
        }
        
        public float actmass {
            get {
                return this.actmassField;
            }
            set {
                this.actmassField = value;
            }
        }
    }
}
