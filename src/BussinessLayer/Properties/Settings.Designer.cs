namespace BussinessLayer.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings {
        
        private static Settings defaultInstance = new Settings();
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        // The ParcelPerfect ecomService URL, from the appSettings key of the same name.
        public string BussinessLayer_com_pperfect_zenvobex_EcomSoapService {
            get {
                return global::System.Configuration.ConfigurationManager.AppSettings["BussinessLayer_com_pperfect_zenvobex_EcomSoapService"];
            }
        }
    }
}
