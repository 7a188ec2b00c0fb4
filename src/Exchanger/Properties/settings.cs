/*
 * Holds the application's settings through one shared, synchronized instance reached via Default.
 * Culture is a user-scoped string that can be read and written. ServiceUrl is an
 * application-scoped string that can only be read. Both are stored in the base class under their
 * property names.
 */
namespace Exchanger.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        public Settings() {
        }
        
        /// <summary>
        /// Synchronized wraps the instance so that calls from several threads are serialized. Every
        /// caller of Default shares this one object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string Culture {
            get {
                // The indexer key must match the property name, because the base class looks
                // settings up by that name.
                return ((string)(this["Culture"]));
            }
            set {
                // The new value is held in memory and is only persisted when Save is called on the
                // base class.
                this["Culture"] = value;
            }
        }
        
        /// <summary>
        /// The exchange service's address; RateCache and OfferCache append their paths to it.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:8080/")]
        public string ServiceUrl {
            // There is no setter, as fits an application-scoped setting that is read-only to the
            // running program.
            get {
                return ((string)(this["ServiceUrl"]));
            }
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
