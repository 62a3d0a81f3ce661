namespace ServiceDesktop.EnterpriseAuth.ServiceProxies.Properties {
    
    
    /// <summary>
    /// Default addresses of the proxies that read theirs from settings; callers set Url to the
    /// configured server before each call.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// The synchronized wrapper lets the one shared instance be read from several threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1/U8Application/AdminLoginService.asmx")]
        public string ServiceDesktop_EnterpriseAuth_ServiceProxies_AdminLoginService_AdminLoginService {
            get {
                // The indexer key must match the property name exactly, or the lookup fails.
                return ((string)(this["ServiceDesktop_EnterpriseAuth_ServiceProxies_AdminLoginService_AdminLoginService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1/UfidaSpusInfo/SpusAddressService.asmx")]
        public string ServiceDesktop_EnterpriseAuth_ServiceProxies_SpusAddressService_SpusAddressService {
            get {
                return ((string)(this["ServiceDesktop_EnterpriseAuth_ServiceProxies_SpusAddressService_SpusAddressService"]));
            }
        }
    }
}
