namespace Oblazo.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ImageAndText")]
        public global::System.Windows.Forms.ToolStripItemDisplayStyle UserMode {
            get {
                return ((global::System.Windows.Forms.ToolStripItemDisplayStyle)(this["UserMode"]));
            }
            set {
                this["UserMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Image")]
        public global::System.Windows.Forms.ToolStripItemDisplayStyle UserModeAll {
            get {
                return ((global::System.Windows.Forms.ToolStripItemDisplayStyle)(this["UserModeAll"]));
            }
            set {
                this["UserModeAll"] = value;
            }
        }
        
        // The file the Traits Revised page is downloaded from (Paths.WebPath_TraitsFile).
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://writer-tools.example/traitrevised.xml")]
        public string TraitsFile {
            get {
                return ((string)(this["TraitsFile"]));
            }
        }
        
        // The message server: the folder that holds header.txt, with the messages under keeper//.
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.messages-host.example//messages//")]
        public string MessageServer {
            get {
                return ((string)(this["MessageServer"]));
            }
        }
    }
}
