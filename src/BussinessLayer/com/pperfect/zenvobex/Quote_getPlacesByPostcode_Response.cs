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
public class Quote_getPlacesByPostcode_Response {
    
    private int errorcodeField;

    private string errormessageField;

    private Quote_getPlacesByPostcode_Results[] resultsField;

    /// <remarks/>
    public int errorcode {
        get {
            return this.errorcodeField;
        }
        set {
            this.errorcodeField = value;
        }
    }

    /// <remarks/>
    public string errormessage {
        get {
            return this.errormessageField;
        }
        set {
            this.errormessageField = value;
        }
    }

    /// <remarks/>
    public Quote_getPlacesByPostcode_Results[] results {
        get {
            return this.resultsField;
        }
        set {
            this.resultsField = value;
        }
    }
}
}
