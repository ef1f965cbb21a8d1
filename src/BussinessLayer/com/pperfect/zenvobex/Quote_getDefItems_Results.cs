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
public class Quote_getDefItems_Results {
    
    private int defitemField;

    private string nameField;

    private int dim1Field;

    private int dim2Field;

    private int dim3Field;

    private float actkgField;

    private float amountField;

    private string partnoField;

    private float itemvalueField;

    private string accnumField;

    /// <remarks/>
    public int defitem {
        get {
            return this.defitemField;
        }
        set {
            this.defitemField = value;
        }
    }

    /// <remarks/>
    public string name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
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
    public float actkg {
        get {
            return this.actkgField;
        }
        set {
            this.actkgField = value;
        }
    }

    /// <remarks/>
    public float amount {
        get {
            return this.amountField;
        }
        set {
            this.amountField = value;
        }
    }

    /// <remarks/>
    public string partno {
        get {
            return this.partnoField;
        }
        set {
            this.partnoField = value;
        }
    }

    /// <remarks/>
    public float itemvalue {
        get {
            return this.itemvalueField;
        }
        set {
            this.itemvalueField = value;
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
}
}
