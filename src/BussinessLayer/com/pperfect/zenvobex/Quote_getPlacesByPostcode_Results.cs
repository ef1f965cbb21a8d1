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
public class Quote_getPlacesByPostcode_Results {
    
    private string townField;

    private int placeField;

    private string pcodeField;

    /// <remarks/>
    public string town {
        get {
            return this.townField;
        }
        set {
            this.townField = value;
        }
    }

    /// <remarks/>
    public int place {
        get {
            return this.placeField;
        }
        set {
            this.placeField = value;
        }
    }

    /// <remarks/>
    public string pcode {
        get {
            return this.pcodeField;
        }
        set {
            this.pcodeField = value;
        }
    }
}
}
