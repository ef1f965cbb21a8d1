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
public class Collection_submitCollection_Request {
    
    private Collection_submitCollection_Request_Details detailsField;

    private Collection_submitCollection_Request_Contents[] contentsField;

    private string s_ttypeField;

    private int printWaybillField;

    private bool printWaybillFieldSpecified;

    private int printLabelsField;

    private bool printLabelsFieldSpecified;

    /// <remarks/>
    public Collection_submitCollection_Request_Details details {
        get {
            return this.detailsField;
        }
        set {
            this.detailsField = value;
        }
    }

    /// <remarks/>
    public Collection_submitCollection_Request_Contents[] contents {
        get {
            return this.contentsField;
        }
        set {
            this.contentsField = value;
        }
    }

    /// <remarks/>
    public string s_ttype {
        get {
            return this.s_ttypeField;
        }
        set {
            this.s_ttypeField = value;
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
