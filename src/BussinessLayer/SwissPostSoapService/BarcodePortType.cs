// Types that the Swiss Post WSBC barcode proxy (WebFetchBarcodeSoapService.cs, wsbcSchema.cs) references:
// the service contract, its message contracts and the schema types, in the generated style of the files beside them.
namespace BussinessLayer.SwissPostSoapService {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4", ConfigurationName="SwissPostSoapService.BarcodePortType")]
    public interface BarcodePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="ValidateCombination", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ValidateCombinationResponse1 ValidateCombination(ValidateCombinationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ValidateCombination", ReplyAction="*")]
        System.Threading.Tasks.Task<ValidateCombinationResponse1> ValidateCombinationAsync(ValidateCombinationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GenerateLabel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GenerateLabelResponse1 GenerateLabel(GenerateLabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GenerateLabel", ReplyAction="*")]
        System.Threading.Tasks.Task<GenerateLabelResponse1> GenerateLabelAsync(GenerateLabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GenerateSingleBarcodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GenerateSingleBarcodesResponse1 GenerateSingleBarcodes(GenerateSingleBarcodesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GenerateSingleBarcodes", ReplyAction="*")]
        System.Threading.Tasks.Task<GenerateSingleBarcodesResponse1> GenerateSingleBarcodesAsync(GenerateSingleBarcodesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ReadServiceGroups", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReadServiceGroupsResponse1 ReadServiceGroups(ReadServiceGroupsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ReadServiceGroups", ReplyAction="*")]
        System.Threading.Tasks.Task<ReadServiceGroupsResponse1> ReadServiceGroupsAsync(ReadServiceGroupsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ReadBasicServices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReadBasicServicesResponse1 ReadBasicServices(ReadBasicServicesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ReadBasicServices", ReplyAction="*")]
        System.Threading.Tasks.Task<ReadBasicServicesResponse1> ReadBasicServicesAsync(ReadBasicServicesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ReadAllowedServicesByFrankingLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReadAllowedServicesByFrankingLicenseResponse1 ReadAllowedServicesByFrankingLicense(ReadAllowedServicesByFrankingLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ReadAllowedServicesByFrankingLicense", ReplyAction="*")]
        System.Threading.Tasks.Task<ReadAllowedServicesByFrankingLicenseResponse1> ReadAllowedServicesByFrankingLicenseAsync(ReadAllowedServicesByFrankingLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ReadAdditionalServices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReadAdditionalServicesResponse1 ReadAdditionalServices(ReadAdditionalServicesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ReadAdditionalServices", ReplyAction="*")]
        System.Threading.Tasks.Task<ReadAdditionalServicesResponse1> ReadAdditionalServicesAsync(ReadAdditionalServicesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ReadDeliveryInstructions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReadDeliveryInstructionsResponse1 ReadDeliveryInstructions(ReadDeliveryInstructionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ReadDeliveryInstructions", ReplyAction="*")]
        System.Threading.Tasks.Task<ReadDeliveryInstructionsResponse1> ReadDeliveryInstructionsAsync(ReadDeliveryInstructionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ReadLabelLayouts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReadLabelLayoutsResponse1 ReadLabelLayouts(ReadLabelLayoutsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ReadLabelLayouts", ReplyAction="*")]
        System.Threading.Tasks.Task<ReadLabelLayoutsResponse1> ReadLabelLayoutsAsync(ReadLabelLayoutsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GenerateBarcode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GenerateBarcodeResponse1 GenerateBarcode(GenerateBarcodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GenerateBarcode", ReplyAction="*")]
        System.Threading.Tasks.Task<GenerateBarcodeResponse1> GenerateBarcodeAsync(GenerateBarcodeRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public enum Language {
        
        de,
        
        fr,
        
        it,
        
        en
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class BarcodeDefinition {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ReturnInfoType {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class Dimensions {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class DispatchInfo {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class Notification {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class MessageType {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class LabelResponseItem : ResponseItem {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public enum LogoAspectRatio {
        
        KEEP,
        
        FIT
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public enum LogoHorizontalAlign {
        
        left,
        
        right,
        
        center
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public enum LogoVerticalAlign {
        
        top,
        
        bottom,
        
        middle
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ValidateCombination {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ValidateCombinationResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class GenerateLabel {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class GenerateLabelResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class GenerateSingleBarcodes {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class GenerateSingleBarcodesResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ReadServiceGroups {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ReadServiceGroupsResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ReadBasicServices {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ReadBasicServicesResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ReadAllowedServicesByFrankingLicense {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ReadAllowedServicesByFrankingLicenseResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ReadAdditionalServices {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ReadAdditionalServicesResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ReadDeliveryInstructions {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ReadDeliveryInstructionsResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ReadLabelLayouts {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class ReadLabelLayoutsResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types")]
    public class GenerateBarcodeResponse {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ValidateCombinationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public ValidateCombination ValidateCombination;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ValidateCombinationResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public ValidateCombinationResponse ValidateCombinationResponse;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GenerateLabelRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public GenerateLabel GenerateLabel;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GenerateLabelResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public GenerateLabelResponse GenerateLabelResponse;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GenerateSingleBarcodesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public GenerateSingleBarcodes GenerateSingleBarcodes;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GenerateSingleBarcodesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public GenerateSingleBarcodesResponse GenerateSingleBarcodesResponse;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadServiceGroupsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public ReadServiceGroups ReadServiceGroups;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadServiceGroupsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public ReadServiceGroupsResponse ReadServiceGroupsResponse;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadBasicServicesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public ReadBasicServices ReadBasicServices;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadBasicServicesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public ReadBasicServicesResponse ReadBasicServicesResponse;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadAllowedServicesByFrankingLicenseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public ReadAllowedServicesByFrankingLicense ReadAllowedServicesByFrankingLicense;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadAllowedServicesByFrankingLicenseResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public ReadAllowedServicesByFrankingLicenseResponse ReadAllowedServicesByFrankingLicenseResponse;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadAdditionalServicesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public ReadAdditionalServices ReadAdditionalServices;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadAdditionalServicesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public ReadAdditionalServicesResponse ReadAdditionalServicesResponse;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadDeliveryInstructionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public ReadDeliveryInstructions ReadDeliveryInstructions;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadDeliveryInstructionsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public ReadDeliveryInstructionsResponse ReadDeliveryInstructionsResponse;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadLabelLayoutsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public ReadLabelLayouts ReadLabelLayouts;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadLabelLayoutsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public ReadLabelLayoutsResponse ReadLabelLayoutsResponse;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GenerateBarcodeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public GenerateBarcode GenerateBarcode;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GenerateBarcodeResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://wsbc.post.ch/wsbc/barcode/v2_4/types", Order=0)]
        public GenerateBarcodeResponse GenerateBarcodeResponse;
    }
}
