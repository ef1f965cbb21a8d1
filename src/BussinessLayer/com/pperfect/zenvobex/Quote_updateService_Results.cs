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
public class Quote_updateService_Results {
    
    private string quotenoField;

    private string serviceField;

    private float actkgField;

    private float chargemassField;

    private float cartageField;

    private float outlyField;

    private float handlingField;

    private float cursurchargeField;

    private float insuranceField;

    private float docsField;

    private float totsurchargeField;

    private float subtotalField;

    private float vatField;

    private float totalField;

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
    public float actkg {
        get {
            return this.actkgField;
        }
        set {
            this.actkgField = value;
        }
    }

    /// <remarks/>
    public float chargemass {
        get {
            return this.chargemassField;
        }
        set {
            this.chargemassField = value;
        }
    }

    /// <remarks/>
    public float cartage {
        get {
            return this.cartageField;
        }
        set {
            this.cartageField = value;
        }
    }

    /// <remarks/>
    public float outly {
        get {
            return this.outlyField;
        }
        set {
            this.outlyField = value;
        }
    }

    /// <remarks/>
    public float handling {
        get {
            return this.handlingField;
        }
        set {
            this.handlingField = value;
        }
    }

    /// <remarks/>
    public float cursurcharge {
        get {
            return this.cursurchargeField;
        }
        set {
            this.cursurchargeField = value;
        }
    }

    /// <remarks/>
    public float insurance {
        get {
            return this.insuranceField;
        }
        set {
            this.insuranceField = value;
        }
    }

    /// <remarks/>
    public float docs {
        get {
            return this.docsField;
        }
        set {
            this.docsField = value;
        }
    }

    /// <remarks/>
    public float totsurcharge {
        get {
            return this.totsurchargeField;
        }
        set {
            this.totsurchargeField = value;
        }
    }

    /// <remarks/>
    public float subtotal {
        get {
            return this.subtotalField;
        }
        set {
            this.subtotalField = value;
        }
    }

    /// <remarks/>
    public float vat {
        get {
            return this.vatField;
        }
        set {
            this.vatField = value;
        }
    }

    /// <remarks/>
    public float total {
        get {
            return this.totalField;
        }
        set {
            this.totalField = value;
        }
    }
}
}
