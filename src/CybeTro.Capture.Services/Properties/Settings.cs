// Application settings of the services client: the web-service address the RMWSCapture proxy starts with.
// Callers set the proxy's Url right after constructing it; the default must still be an absolute address,
// because the proxy's constructor assigns it to Url, which parses it (Mono rejects an empty one).
namespace CybeTro.Capture.Services.Properties {
    
    
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/Main/WS/RMWSCapture.asmx")]
        public string CybeTro_Capture_Services_Client_RMWSCapture {
            get {
                return ((string)(this["CybeTro_Capture_Services_Client_RMWSCapture"]));
            }
        }
    }
}
