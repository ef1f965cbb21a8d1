namespace BussinessLayer.SwissPostSoapService {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ServiceCodeAttributes : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string[] pRZLField;
        
        private string freeTextField;
        
        private System.DateTime deliveryDateField;
        
        private bool deliveryDateFieldSpecified;
        
        private int parcelNoField;
        
        private bool parcelNoFieldSpecified;
        
        private int parcelTotalField;
        
        private bool parcelTotalFieldSpecified;
        
        private string deliveryPlaceField;
        
        private bool proClimaField;
        
        private bool proClimaFieldSpecified;
        
        private ReturnInfoType returnInfoField;
        
        private Dimensions dimensionsField;
        
        private string[] uNNumbersField;
        
        private DispatchInfo dispatchInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute("PRZL", Order=0)]
        public string[] PRZL {
            get {
                return this.pRZLField;
            }
            set {
                this.pRZLField = value;
                RaisePropertyChanged("PRZL");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string FreeText {
            get {
                return this.freeTextField;
            }
            set {
                this.freeTextField = value;
                RaisePropertyChanged("FreeText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=2)]
        public System.DateTime DeliveryDate {
            get {
                return this.deliveryDateField;
            }
            set {
                this.deliveryDateField = value;
                RaisePropertyChanged("DeliveryDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeliveryDateSpecified {
            get {
                return this.deliveryDateFieldSpecified;
            }
            set {
                this.deliveryDateFieldSpecified = value;
                RaisePropertyChanged("DeliveryDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int ParcelNo {
            get {
                return this.parcelNoField;
            }
            set {
                this.parcelNoField = value;
                RaisePropertyChanged("ParcelNo");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ParcelNoSpecified {
            get {
                return this.parcelNoFieldSpecified;
            }
            set {
                this.parcelNoFieldSpecified = value;
                RaisePropertyChanged("ParcelNoSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int ParcelTotal {
            get {
                return this.parcelTotalField;
            }
            set {
                this.parcelTotalField = value;
                RaisePropertyChanged("ParcelTotal");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ParcelTotalSpecified {
            get {
                return this.parcelTotalFieldSpecified;
            }
            set {
                this.parcelTotalFieldSpecified = value;
                RaisePropertyChanged("ParcelTotalSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string DeliveryPlace {
            get {
                return this.deliveryPlaceField;
            }
            set {
                this.deliveryPlaceField = value;
                RaisePropertyChanged("DeliveryPlace");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool ProClima {
            get {
                return this.proClimaField;
            }
            set {
                this.proClimaField = value;
                RaisePropertyChanged("ProClima");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProClimaSpecified {
            get {
                return this.proClimaFieldSpecified;
            }
            set {
                this.proClimaFieldSpecified = value;
                RaisePropertyChanged("ProClimaSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public ReturnInfoType ReturnInfo {
            get {
                return this.returnInfoField;
            }
            set {
                this.returnInfoField = value;
                RaisePropertyChanged("ReturnInfo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public Dimensions Dimensions {
            get {
                return this.dimensionsField;
            }
            set {
                this.dimensionsField = value;
                RaisePropertyChanged("Dimensions");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=9)]
        [System.Xml.Serialization.XmlArrayItemAttribute("UNNumber", DataType="integer", IsNullable=false)]
        public string[] UNNumbers {
            get {
                return this.uNNumbersField;
            }
            set {
                this.uNNumbersField = value;
                RaisePropertyChanged("UNNumbers");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public DispatchInfo DispatchInfo {
            get {
                return this.dispatchInfoField;
            }
            set {
                this.dispatchInfoField = value;
                RaisePropertyChanged("DispatchInfo");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class AdditionalData : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string typeField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
                RaisePropertyChanged("Type");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                RaisePropertyChanged("Value");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class Recipient : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string postIdentField;
        
        private string titleField;
        
        private bool personallyAddressedField;
        
        private bool personallyAddressedFieldSpecified;
        
        private string name1Field;
        
        private string firstNameField;
        
        private string name2Field;
        
        private string name3Field;
        
        private string addressSuffixField;
        
        private string streetField;
        
        private string houseNoField;
        
        private string pOBoxField;
        
        private string floorNoField;
        
        private string mailboxNoField;
        
        private string zIPField;
        
        private string cityField;
        
        private string countryField;
        
        private string hauskeyField;
        
        private string phoneField;
        
        private string mobileField;
        
        private string eMailField;
        
        private string[] labelAddressField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PostIdent {
            get {
                return this.postIdentField;
            }
            set {
                this.postIdentField = value;
                RaisePropertyChanged("PostIdent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
                RaisePropertyChanged("Title");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool PersonallyAddressed {
            get {
                return this.personallyAddressedField;
            }
            set {
                this.personallyAddressedField = value;
                RaisePropertyChanged("PersonallyAddressed");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PersonallyAddressedSpecified {
            get {
                return this.personallyAddressedFieldSpecified;
            }
            set {
                this.personallyAddressedFieldSpecified = value;
                RaisePropertyChanged("PersonallyAddressedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Name1 {
            get {
                return this.name1Field;
            }
            set {
                this.name1Field = value;
                RaisePropertyChanged("Name1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
                RaisePropertyChanged("FirstName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Name2 {
            get {
                return this.name2Field;
            }
            set {
                this.name2Field = value;
                RaisePropertyChanged("Name2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Name3 {
            get {
                return this.name3Field;
            }
            set {
                this.name3Field = value;
                RaisePropertyChanged("Name3");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string AddressSuffix {
            get {
                return this.addressSuffixField;
            }
            set {
                this.addressSuffixField = value;
                RaisePropertyChanged("AddressSuffix");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
                RaisePropertyChanged("Street");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string HouseNo {
            get {
                return this.houseNoField;
            }
            set {
                this.houseNoField = value;
                RaisePropertyChanged("HouseNo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string POBox {
            get {
                return this.pOBoxField;
            }
            set {
                this.pOBoxField = value;
                RaisePropertyChanged("POBox");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string FloorNo {
            get {
                return this.floorNoField;
            }
            set {
                this.floorNoField = value;
                RaisePropertyChanged("FloorNo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=12)]
        public string MailboxNo {
            get {
                return this.mailboxNoField;
            }
            set {
                this.mailboxNoField = value;
                RaisePropertyChanged("MailboxNo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string ZIP {
            get {
                return this.zIPField;
            }
            set {
                this.zIPField = value;
                RaisePropertyChanged("ZIP");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                RaisePropertyChanged("City");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
                RaisePropertyChanged("Country");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=16)]
        public string Hauskey {
            get {
                return this.hauskeyField;
            }
            set {
                this.hauskeyField = value;
                RaisePropertyChanged("Hauskey");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
                RaisePropertyChanged("Phone");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string Mobile {
            get {
                return this.mobileField;
            }
            set {
                this.mobileField = value;
                RaisePropertyChanged("Mobile");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string EMail {
            get {
                return this.eMailField;
            }
            set {
                this.eMailField = value;
                RaisePropertyChanged("EMail");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=20)]
        [System.Xml.Serialization.XmlArrayItemAttribute("LabelLine", IsNullable=false)]
        public string[] LabelAddress {
            get {
                return this.labelAddressField;
            }
            set {
                this.labelAddressField = value;
                RaisePropertyChanged("LabelAddress");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class Item : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string itemIDField;
        
        private string itemNumberField;
        
        private string identCodeField;
        
        private Recipient recipientField;
        
        private AdditionalData[] additionalINFOSField;
        
        private ServiceCodeAttributes attributesField;
        
        private Notification[] notificationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
                RaisePropertyChanged("ItemID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ItemNumber {
            get {
                return this.itemNumberField;
            }
            set {
                this.itemNumberField = value;
                RaisePropertyChanged("ItemNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string IdentCode {
            get {
                return this.identCodeField;
            }
            set {
                this.identCodeField = value;
                RaisePropertyChanged("IdentCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Recipient Recipient {
            get {
                return this.recipientField;
            }
            set {
                this.recipientField = value;
                RaisePropertyChanged("Recipient");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public AdditionalData[] AdditionalINFOS {
            get {
                return this.additionalINFOSField;
            }
            set {
                this.additionalINFOSField = value;
                RaisePropertyChanged("AdditionalINFOS");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public ServiceCodeAttributes Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
                RaisePropertyChanged("Attributes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Notification", Order=6)]
        public Notification[] Notification {
            get {
                return this.notificationField;
            }
            set {
                this.notificationField = value;
                RaisePropertyChanged("Notification");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class LabelData : object, System.ComponentModel.INotifyPropertyChanged {
        
        private LabelDataProvider providerField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public LabelDataProvider Provider {
            get {
                return this.providerField;
            }
            set {
                this.providerField = value;
                RaisePropertyChanged("Provider");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class LabelDataProvider : object, System.ComponentModel.INotifyPropertyChanged {
        
        private LabelDataProviderSending sendingField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public LabelDataProviderSending Sending {
            get {
                return this.sendingField;
            }
            set {
                this.sendingField = value;
                RaisePropertyChanged("Sending");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class LabelDataProviderSending : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string sendingIDField;
        
        private Item[] itemField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SendingID {
            get {
                return this.sendingIDField;
            }
            set {
                this.sendingIDField = value;
                RaisePropertyChanged("SendingID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Item", Order=1)]
        public Item[] Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
                RaisePropertyChanged("Item");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class GenerateLabelCustomer : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string name1Field;
        
        private string name2Field;
        
        private string streetField;
        
        private string pOBoxField;
        
        private string zIPField;
        
        private string cityField;
        
        private string countryField;
        
        private byte[] logoField;
        
        private string logoFormatField;
        
        private int logoRotationField;
        
        private bool logoRotationFieldSpecified;
        
        private LogoAspectRatio logoAspectRatioField;
        
        private bool logoAspectRatioFieldSpecified;
        
        private LogoHorizontalAlign logoHorizontalAlignField;
        
        private bool logoHorizontalAlignFieldSpecified;
        
        private LogoVerticalAlign logoVerticalAlignField;
        
        private bool logoVerticalAlignFieldSpecified;
        
        private string domicilePostOfficeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Name1 {
            get {
                return this.name1Field;
            }
            set {
                this.name1Field = value;
                RaisePropertyChanged("Name1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Name2 {
            get {
                return this.name2Field;
            }
            set {
                this.name2Field = value;
                RaisePropertyChanged("Name2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
                RaisePropertyChanged("Street");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string POBox {
            get {
                return this.pOBoxField;
            }
            set {
                this.pOBoxField = value;
                RaisePropertyChanged("POBox");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=4)]
        public string ZIP {
            get {
                return this.zIPField;
            }
            set {
                this.zIPField = value;
                RaisePropertyChanged("ZIP");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                RaisePropertyChanged("City");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
                RaisePropertyChanged("Country");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=7)]
        public byte[] Logo {
            get {
                return this.logoField;
            }
            set {
                this.logoField = value;
                RaisePropertyChanged("Logo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string LogoFormat {
            get {
                return this.logoFormatField;
            }
            set {
                this.logoFormatField = value;
                RaisePropertyChanged("LogoFormat");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int LogoRotation {
            get {
                return this.logoRotationField;
            }
            set {
                this.logoRotationField = value;
                RaisePropertyChanged("LogoRotation");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogoRotationSpecified {
            get {
                return this.logoRotationFieldSpecified;
            }
            set {
                this.logoRotationFieldSpecified = value;
                RaisePropertyChanged("LogoRotationSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public LogoAspectRatio LogoAspectRatio {
            get {
                return this.logoAspectRatioField;
            }
            set {
                this.logoAspectRatioField = value;
                RaisePropertyChanged("LogoAspectRatio");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogoAspectRatioSpecified {
            get {
                return this.logoAspectRatioFieldSpecified;
            }
            set {
                this.logoAspectRatioFieldSpecified = value;
                RaisePropertyChanged("LogoAspectRatioSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public LogoHorizontalAlign LogoHorizontalAlign {
            get {
                return this.logoHorizontalAlignField;
            }
            set {
                this.logoHorizontalAlignField = value;
                RaisePropertyChanged("LogoHorizontalAlign");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogoHorizontalAlignSpecified {
            get {
                return this.logoHorizontalAlignFieldSpecified;
            }
            set {
                this.logoHorizontalAlignFieldSpecified = value;
                RaisePropertyChanged("LogoHorizontalAlignSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public LogoVerticalAlign LogoVerticalAlign {
            get {
                return this.logoVerticalAlignField;
            }
            set {
                this.logoVerticalAlignField = value;
                RaisePropertyChanged("LogoVerticalAlign");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogoVerticalAlignSpecified {
            get {
                return this.logoVerticalAlignFieldSpecified;
            }
            set {
                this.logoVerticalAlignFieldSpecified = value;
                RaisePropertyChanged("LogoVerticalAlignSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string DomicilePostOffice {
            get {
                return this.domicilePostOfficeField;
            }
            set {
                this.domicilePostOfficeField = value;
                RaisePropertyChanged("DomicilePostOffice");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class GenerateLabelFileInfos : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string frankingLicenseField;
        
        private bool ppFrankingField;
        
        private GenerateLabelCustomer customerField;
        
        private string customerSystemField;
        
        public GenerateLabelFileInfos() {
            this.ppFrankingField = false;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FrankingLicense {
            get {
                return this.frankingLicenseField;
            }
            set {
                this.frankingLicenseField = value;
                RaisePropertyChanged("FrankingLicense");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool PpFranking {
            get {
                return this.ppFrankingField;
            }
            set {
                this.ppFrankingField = value;
                RaisePropertyChanged("PpFranking");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public GenerateLabelCustomer Customer {
            get {
                return this.customerField;
            }
            set {
                this.customerField = value;
                RaisePropertyChanged("Customer");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string CustomerSystem {
            get {
                return this.customerSystemField;
            }
            set {
                this.customerSystemField = value;
                RaisePropertyChanged("CustomerSystem");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ErrorsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private MessageType[] errorField;
        
        [System.Xml.Serialization.XmlElementAttribute("Error", Order=0)]
        public MessageType[] Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
                RaisePropertyChanged("Error");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SingleBarcodesResponseItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LabelResponseItem))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ResponseItem : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string itemIDField;
        
        private MessageType[] errorsField;
        
        private MessageType[] warningsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
                RaisePropertyChanged("ItemID");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Error", IsNullable=false)]
        public MessageType[] Errors {
            get {
                return this.errorsField;
            }
            set {
                this.errorsField = value;
                RaisePropertyChanged("Errors");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Warning", IsNullable=false)]
        public MessageType[] Warnings {
            get {
                return this.warningsField;
            }
            set {
                this.warningsField = value;
                RaisePropertyChanged("Warnings");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class SingleBarcodesResponseItem : ResponseItem {
        
        private string identCodeField;
        
        private byte[][] barcodesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string IdentCode {
            get {
                return this.identCodeField;
            }
            set {
                this.identCodeField = value;
                RaisePropertyChanged("IdentCode");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Barcode", DataType="base64Binary", IsNullable=false)]
        public byte[][] Barcodes {
            get {
                return this.barcodesField;
            }
            set {
                this.barcodesField = value;
                RaisePropertyChanged("Barcodes");
            }
        }
    }
}
