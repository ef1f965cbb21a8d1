using System;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
namespace BussinessLayer.SwissPostSoapService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class GenerateBarcode : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Language languageField;
        
        private BarcodeDefinition barcodeDefinitionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Language Language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
                this.RaisePropertyChanged("Language");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BarcodeDefinition BarcodeDefinition {
            get {
                return this.barcodeDefinitionField;
            }
            set {
                this.barcodeDefinitionField = value;
                this.RaisePropertyChanged("BarcodeDefinition");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BarcodePortTypeClient : System.ServiceModel.ClientBase<BarcodePortType>, BarcodePortType {
        public BarcodePortTypeClient() {
        }
        
        public BarcodePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public BarcodePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BarcodePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BarcodePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ValidateCombinationResponse1 BarcodePortType.ValidateCombination(ValidateCombinationRequest request) {
            return base.Channel.ValidateCombination(request);
        }
        
        public ValidateCombinationResponse ValidateCombination(ValidateCombination ValidateCombination1) {
            ValidateCombinationRequest inValue = new ValidateCombinationRequest();
            inValue.ValidateCombination = ValidateCombination1;
            ValidateCombinationResponse1 retVal = ((BarcodePortType)(this)).ValidateCombination(inValue);
            return retVal.ValidateCombinationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ValidateCombinationResponse1> BarcodePortType.ValidateCombinationAsync(ValidateCombinationRequest request) {
            return base.Channel.ValidateCombinationAsync(request);
        }
        
        public System.Threading.Tasks.Task<ValidateCombinationResponse1> ValidateCombinationAsync(ValidateCombination ValidateCombination) {
            ValidateCombinationRequest inValue = new ValidateCombinationRequest();
            inValue.ValidateCombination = ValidateCombination;
            return ((BarcodePortType)(this)).ValidateCombinationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GenerateLabelResponse1 BarcodePortType.GenerateLabel(GenerateLabelRequest request) {
            return base.Channel.GenerateLabel(request);
        }
        
        public GenerateLabelResponse GenerateLabel(GenerateLabel GenerateLabel1) {
            GenerateLabelRequest inValue = new GenerateLabelRequest();
            inValue.GenerateLabel = GenerateLabel1;
            GenerateLabelResponse1 retVal = ((BarcodePortType)(this)).GenerateLabel(inValue);
            return retVal.GenerateLabelResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GenerateLabelResponse1> BarcodePortType.GenerateLabelAsync(GenerateLabelRequest request) {
            return base.Channel.GenerateLabelAsync(request);
        }
        
        public System.Threading.Tasks.Task<GenerateLabelResponse1> GenerateLabelAsync(GenerateLabel GenerateLabel) {
            GenerateLabelRequest inValue = new GenerateLabelRequest();
            inValue.GenerateLabel = GenerateLabel;
            return ((BarcodePortType)(this)).GenerateLabelAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GenerateSingleBarcodesResponse1 BarcodePortType.GenerateSingleBarcodes(GenerateSingleBarcodesRequest request) {
            return base.Channel.GenerateSingleBarcodes(request);
        }
        
        public GenerateSingleBarcodesResponse GenerateSingleBarcodes(GenerateSingleBarcodes GenerateSingleBarcodes1) {
            GenerateSingleBarcodesRequest inValue = new GenerateSingleBarcodesRequest();
            inValue.GenerateSingleBarcodes = GenerateSingleBarcodes1;
            GenerateSingleBarcodesResponse1 retVal = ((BarcodePortType)(this)).GenerateSingleBarcodes(inValue);
            return retVal.GenerateSingleBarcodesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GenerateSingleBarcodesResponse1> BarcodePortType.GenerateSingleBarcodesAsync(GenerateSingleBarcodesRequest request) {
            return base.Channel.GenerateSingleBarcodesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GenerateSingleBarcodesResponse1> GenerateSingleBarcodesAsync(GenerateSingleBarcodes GenerateSingleBarcodes) {
            GenerateSingleBarcodesRequest inValue = new GenerateSingleBarcodesRequest();
            inValue.GenerateSingleBarcodes = GenerateSingleBarcodes;
            return ((BarcodePortType)(this)).GenerateSingleBarcodesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadServiceGroupsResponse1 BarcodePortType.ReadServiceGroups(ReadServiceGroupsRequest request) {
            return base.Channel.ReadServiceGroups(request);
        }
        
        public ReadServiceGroupsResponse ReadServiceGroups(ReadServiceGroups ReadServiceGroups1) {
            ReadServiceGroupsRequest inValue = new ReadServiceGroupsRequest();
            inValue.ReadServiceGroups = ReadServiceGroups1;
            ReadServiceGroupsResponse1 retVal = ((BarcodePortType)(this)).ReadServiceGroups(inValue);
            return retVal.ReadServiceGroupsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReadServiceGroupsResponse1> BarcodePortType.ReadServiceGroupsAsync(ReadServiceGroupsRequest request) {
            return base.Channel.ReadServiceGroupsAsync(request);
        }
        
        public System.Threading.Tasks.Task<ReadServiceGroupsResponse1> ReadServiceGroupsAsync(ReadServiceGroups ReadServiceGroups) {
            ReadServiceGroupsRequest inValue = new ReadServiceGroupsRequest();
            inValue.ReadServiceGroups = ReadServiceGroups;
            return ((BarcodePortType)(this)).ReadServiceGroupsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadBasicServicesResponse1 BarcodePortType.ReadBasicServices(ReadBasicServicesRequest request) {
            return base.Channel.ReadBasicServices(request);
        }
        
        public ReadBasicServicesResponse ReadBasicServices(ReadBasicServices ReadBasicServices1) {
            ReadBasicServicesRequest inValue = new ReadBasicServicesRequest();
            inValue.ReadBasicServices = ReadBasicServices1;
            ReadBasicServicesResponse1 retVal = ((BarcodePortType)(this)).ReadBasicServices(inValue);
            return retVal.ReadBasicServicesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReadBasicServicesResponse1> BarcodePortType.ReadBasicServicesAsync(ReadBasicServicesRequest request) {
            return base.Channel.ReadBasicServicesAsync(request);
        }
        
        public System.Threading.Tasks.Task<ReadBasicServicesResponse1> ReadBasicServicesAsync(ReadBasicServices ReadBasicServices) {
            ReadBasicServicesRequest inValue = new ReadBasicServicesRequest();
            inValue.ReadBasicServices = ReadBasicServices;
            return ((BarcodePortType)(this)).ReadBasicServicesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadAllowedServicesByFrankingLicenseResponse1 BarcodePortType.ReadAllowedServicesByFrankingLicense(ReadAllowedServicesByFrankingLicenseRequest request) {
            return base.Channel.ReadAllowedServicesByFrankingLicense(request);
        }
        
        public ReadAllowedServicesByFrankingLicenseResponse ReadAllowedServicesByFrankingLicense(ReadAllowedServicesByFrankingLicense ReadAllowedServicesByFrankingLicense1) {
            ReadAllowedServicesByFrankingLicenseRequest inValue = new ReadAllowedServicesByFrankingLicenseRequest();
            inValue.ReadAllowedServicesByFrankingLicense = ReadAllowedServicesByFrankingLicense1;
            ReadAllowedServicesByFrankingLicenseResponse1 retVal = ((BarcodePortType)(this)).ReadAllowedServicesByFrankingLicense(inValue);
            return retVal.ReadAllowedServicesByFrankingLicenseResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReadAllowedServicesByFrankingLicenseResponse1> BarcodePortType.ReadAllowedServicesByFrankingLicenseAsync(ReadAllowedServicesByFrankingLicenseRequest request) {
            return base.Channel.ReadAllowedServicesByFrankingLicenseAsync(request);
        }
        
        public System.Threading.Tasks.Task<ReadAllowedServicesByFrankingLicenseResponse1> ReadAllowedServicesByFrankingLicenseAsync(ReadAllowedServicesByFrankingLicense ReadAllowedServicesByFrankingLicense) {
            ReadAllowedServicesByFrankingLicenseRequest inValue = new ReadAllowedServicesByFrankingLicenseRequest();
            inValue.ReadAllowedServicesByFrankingLicense = ReadAllowedServicesByFrankingLicense;
            return ((BarcodePortType)(this)).ReadAllowedServicesByFrankingLicenseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadAdditionalServicesResponse1 BarcodePortType.ReadAdditionalServices(ReadAdditionalServicesRequest request) {
            return base.Channel.ReadAdditionalServices(request);
        }
        
        public ReadAdditionalServicesResponse ReadAdditionalServices(ReadAdditionalServices ReadAdditionalServices1) {
            ReadAdditionalServicesRequest inValue = new ReadAdditionalServicesRequest();
            inValue.ReadAdditionalServices = ReadAdditionalServices1;
            ReadAdditionalServicesResponse1 retVal = ((BarcodePortType)(this)).ReadAdditionalServices(inValue);
            return retVal.ReadAdditionalServicesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReadAdditionalServicesResponse1> BarcodePortType.ReadAdditionalServicesAsync(ReadAdditionalServicesRequest request) {
            return base.Channel.ReadAdditionalServicesAsync(request);
        }
        
        public System.Threading.Tasks.Task<ReadAdditionalServicesResponse1> ReadAdditionalServicesAsync(ReadAdditionalServices ReadAdditionalServices) {
            ReadAdditionalServicesRequest inValue = new ReadAdditionalServicesRequest();
            inValue.ReadAdditionalServices = ReadAdditionalServices;
            return ((BarcodePortType)(this)).ReadAdditionalServicesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadDeliveryInstructionsResponse1 BarcodePortType.ReadDeliveryInstructions(ReadDeliveryInstructionsRequest request) {
            return base.Channel.ReadDeliveryInstructions(request);
        }
        
        public ReadDeliveryInstructionsResponse ReadDeliveryInstructions(ReadDeliveryInstructions ReadDeliveryInstructions1) {
            ReadDeliveryInstructionsRequest inValue = new ReadDeliveryInstructionsRequest();
            inValue.ReadDeliveryInstructions = ReadDeliveryInstructions1;
            ReadDeliveryInstructionsResponse1 retVal = ((BarcodePortType)(this)).ReadDeliveryInstructions(inValue);
            return retVal.ReadDeliveryInstructionsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReadDeliveryInstructionsResponse1> BarcodePortType.ReadDeliveryInstructionsAsync(ReadDeliveryInstructionsRequest request) {
            return base.Channel.ReadDeliveryInstructionsAsync(request);
        }
        
        public System.Threading.Tasks.Task<ReadDeliveryInstructionsResponse1> ReadDeliveryInstructionsAsync(ReadDeliveryInstructions ReadDeliveryInstructions) {
            ReadDeliveryInstructionsRequest inValue = new ReadDeliveryInstructionsRequest();
            inValue.ReadDeliveryInstructions = ReadDeliveryInstructions;
            return ((BarcodePortType)(this)).ReadDeliveryInstructionsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadLabelLayoutsResponse1 BarcodePortType.ReadLabelLayouts(ReadLabelLayoutsRequest request) {
            return base.Channel.ReadLabelLayouts(request);
        }
        
        public ReadLabelLayoutsResponse ReadLabelLayouts(ReadLabelLayouts ReadLabelLayouts1) {
            ReadLabelLayoutsRequest inValue = new ReadLabelLayoutsRequest();
            inValue.ReadLabelLayouts = ReadLabelLayouts1;
            ReadLabelLayoutsResponse1 retVal = ((BarcodePortType)(this)).ReadLabelLayouts(inValue);
            return retVal.ReadLabelLayoutsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReadLabelLayoutsResponse1> BarcodePortType.ReadLabelLayoutsAsync(ReadLabelLayoutsRequest request) {
            return base.Channel.ReadLabelLayoutsAsync(request);
        }
        
        public System.Threading.Tasks.Task<ReadLabelLayoutsResponse1> ReadLabelLayoutsAsync(ReadLabelLayouts ReadLabelLayouts) {
            ReadLabelLayoutsRequest inValue = new ReadLabelLayoutsRequest();
            inValue.ReadLabelLayouts = ReadLabelLayouts;
            return ((BarcodePortType)(this)).ReadLabelLayoutsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GenerateBarcodeResponse1 BarcodePortType.GenerateBarcode(GenerateBarcodeRequest request) {
            return base.Channel.GenerateBarcode(request);
        }
        
        public GenerateBarcodeResponse GenerateBarcode(GenerateBarcode GenerateBarcode1) {
            GenerateBarcodeRequest inValue = new GenerateBarcodeRequest();
            inValue.GenerateBarcode = GenerateBarcode1;
            GenerateBarcodeResponse1 retVal = ((BarcodePortType)(this)).GenerateBarcode(inValue);
            return retVal.GenerateBarcodeResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GenerateBarcodeResponse1> BarcodePortType.GenerateBarcodeAsync(GenerateBarcodeRequest request) {
            return base.Channel.GenerateBarcodeAsync(request);
        }
        
        public System.Threading.Tasks.Task<GenerateBarcodeResponse1> GenerateBarcodeAsync(GenerateBarcode GenerateBarcode) {
            GenerateBarcodeRequest inValue = new GenerateBarcodeRequest();
            inValue.GenerateBarcode = GenerateBarcode;
            return ((BarcodePortType)(this)).GenerateBarcodeAsync(inValue);
        }
    }
}
