using System;
using System.Xml.Serialization;
using System.Diagnostics;

namespace BussinessLayer.com.pperfect.zenvobex {
/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
public class Collection_submitCollection_Request_Details {
    
    private int collectnoField;

    private bool collectnoFieldSpecified;

    private string waybillField;

    private string accnumField;

    private int costcentreField;

    private bool costcentreFieldSpecified;

    private string serviceField;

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

    private string destpersField;

    private string destperadd1Field;

    private string destperadd2Field;

    private string destperadd3Field;

    private string destperadd4Field;

    private int destplaceField;

    private bool destplaceFieldSpecified;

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

    private string starttimeField;

    private string endtimeField;

    private string notesField;

    /// <remarks/>
    public int collectno {
        get {
            return this.collectnoField;
        }
        set {
            this.collectnoField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore]
    public bool collectnoSpecified {
        get {
            return this.collectnoFieldSpecified;
        }
        set {
            this.collectnoFieldSpecified = value;
        }
    }

    /// <remarks/>
    public string waybill {
        get {
            return this.waybillField;
        }
        set {
            this.waybillField = value;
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
    public int costcentre {
        get {
            return this.costcentreField;
        }
        set {
            this.costcentreField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore]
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
    [System.Xml.Serialization.SoapIgnore]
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
    [System.Xml.Serialization.SoapIgnore]
    public bool destplaceSpecified {
        get {
            return this.destplaceFieldSpecified;
        }
        set {
            this.destplaceFieldSpecified = value;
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
            return this.referenceField;
        }
        set {
            this.referenceField = value;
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
    [System.Xml.Serialization.SoapIgnore]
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
            return this.instypeField;
        }
        set {
            this.instypeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore]
    public bool instypeSpecified {
        get {
            return this.instypeFieldSpecified;
        }
        set {
            this.instypeFieldSpecified = value;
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
    [System.Xml.Serialization.SoapIgnore]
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
            return this.nondoxflagField;
        }
        set {
            this.nondoxflagField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore]
    public bool nondoxflagSpecified {
        get {
            return this.nondoxflagFieldSpecified;
        }
        set {
            this.nondoxflagFieldSpecified = value;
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
    [System.Xml.Serialization.SoapIgnore]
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
            return this.surchargeflag1Field;
        }
        set {
            this.surchargeflag1Field = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore]
    public bool surchargeflag1Specified {
        get {
            return this.surchargeflag1FieldSpecified;
        }
        set {
            this.surchargeflag1FieldSpecified = value;
        }
    }

    /// <remarks/>
    public int surchargeflag2 {
        get {
            return this.surchargeflag2Field;
        }
        set {
            this.surchargeflag2Field = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore]
    public bool surchargeflag2Specified {
        get {
            return this.surchargeflag2FieldSpecified;
        }
        set {
            this.surchargeflag2FieldSpecified = value;
        }
    }

    /// <remarks/>
    public int surchargeflag3 {
        get {
            return this.surchargeflag3Field;
        }
        set {
            this.surchargeflag3Field = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore]
    public bool surchargeflag3Specified {
        get {
            return this.surchargeflag3FieldSpecified;
        }
        set {
            this.surchargeflag3FieldSpecified = value;
        }
    }

    /// <remarks/>
    public int surchargeflag4 {
        get {
            return this.surchargeflag4Field;
        }
        set {
            this.surchargeflag4Field = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore]
    public bool surchargeflag4Specified {
        get {
            return this.surchargeflag4FieldSpecified;
        }
        set {
            this.surchargeflag4FieldSpecified = value;
        }
    }

    /// <remarks/>
    public int surchargeflag5 {
        get {
            return this.surchargeflag5Field;
        }
        set {
            this.surchargeflag5Field = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore]
    public bool surchargeflag5Specified {
        get {
            return this.surchargeflag5FieldSpecified;
        }
        set {
            this.surchargeflag5FieldSpecified = value;
        }
    }

    /// <remarks/>
    public int surchargeflag6 {
        get {
            return this.surchargeflag6Field;
        }
        set {
            this.surchargeflag6Field = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore]
    public bool surchargeflag6Specified {
        get {
            return this.surchargeflag6FieldSpecified;
        }
        set {
            this.surchargeflag6FieldSpecified = value;
        }
    }

    /// <remarks/>
    public int surchargeflag7 {
        get {
            return this.surchargeflag7Field;
        }
        set {
            this.surchargeflag7Field = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore]
    public bool surchargeflag7Specified {
        get {
            return this.surchargeflag7FieldSpecified;
        }
        set {
            this.surchargeflag7FieldSpecified = value;
        }
    }

    /// <remarks/>
    public int surchargeflag8 {
        get {
            return this.surchargeflag8Field;
        }
        set {
            this.surchargeflag8Field = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore]
    public bool surchargeflag8Specified {
        get {
            return this.surchargeflag8FieldSpecified;
        }
        set {
            this.surchargeflag8FieldSpecified = value;
        }
    }

    /// <remarks/>
    public int surchargeflag9 {
        get {
            return this.surchargeflag9Field;
        }
        set {
            this.surchargeflag9Field = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore]
    public bool surchargeflag9Specified {
        get {
            return this.surchargeflag9FieldSpecified;
        }
        set {
            this.surchargeflag9FieldSpecified = value;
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
}
}
