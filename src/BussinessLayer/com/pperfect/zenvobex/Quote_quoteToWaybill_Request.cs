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
public class Quote_quoteToWaybill_Request {
    
    private string quotenoField;

    private string waybillnoField;

    private string specinsField;

    private int printWaybillField;

    private bool printWaybillFieldSpecified;

    private int printLabelsField;

    private bool printLabelsFieldSpecified;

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
    [System.Xml.Serialization.SoapIgnore]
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
    [System.Xml.Serialization.SoapIgnore]
    public bool printLabelsSpecified {
        get {
            return this.printLabelsFieldSpecified;
        }
        set {
            this.printLabelsFieldSpecified = value;
        }
    }
}
}
