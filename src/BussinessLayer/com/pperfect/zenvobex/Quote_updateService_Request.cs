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
public class Quote_updateService_Request {
    
    private string quotenoField;

    private string serviceField;

    private string referenceField;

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
    public string service {
        get {
            return this.serviceField;
        }
        set {
            this.serviceField = value;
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
}
}
