namespace ServiceDesktop.MainWorkbench.ServiceProxies.Properties {
    
    /// <summary>
    /// The proxy's default address (the application settings of the web reference); callers set
    /// ServiceApi.Url from iSDLocalURL.xml before they call it.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the settings object so that it can be read from several threads at
        /// once.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Application scope gives this property no setter, so the value comes from the application
        /// config file or the default below. SpecialSetting.WebServiceUrl marks it as a proxy's
        /// endpoint address.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8080/icc/icc_api/services/ServiceApi")]
        public string ServiceDesktop_MainWorkbench_ServiceProxies_com_peldavik_u8icc_ServiceApi {
            get {
                // The indexer key must match the property name exactly. Otherwise the lookup finds
                // no setting.
                return ((string)(this["ServiceDesktop_MainWorkbench_ServiceProxies_com_peldavik_u8icc_ServiceApi"]));
            }
        }
    }
}
