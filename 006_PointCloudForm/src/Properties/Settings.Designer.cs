namespace PointCloudForm.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.5.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string last_folder {
            get {
                return ((string)(this["last_folder"]));
            }
            set {
                this["last_folder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool check_SaveBpcOnLoad {
            get {
                return ((bool)(this["check_SaveBpcOnLoad"]));
            }
            set {
                this["check_SaveBpcOnLoad"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("700, 370")]
        public global::System.Drawing.Size LoaderForm_WindowSize {
            get {
                return ((global::System.Drawing.Size)(this["LoaderForm_WindowSize"]));
            }
            set {
                this["LoaderForm_WindowSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double zf_prysmelev {
            get {
                return ((double)(this["zf_prysmelev"]));
            }
            set {
                this["zf_prysmelev"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool setter_shortwidth {
            get {
                return ((bool)(this["setter_shortwidth"]));
            }
            set {
                this["setter_shortwidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double equidist {
            get {
                return ((double)(this["equidist"]));
            }
            set {
                this["equidist"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int isocurve_princ {
            get {
                return ((int)(this["isocurve_princ"]));
            }
            set {
                this["isocurve_princ"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int isocolor_pts {
            get {
                return ((int)(this["isocolor_pts"]));
            }
            set {
                this["isocolor_pts"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int draw_curveA {
            get {
                return ((int)(this["draw_curveA"]));
            }
            set {
                this["draw_curveA"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int draw_curveB {
            get {
                return ((int)(this["draw_curveB"]));
            }
            set {
                this["draw_curveB"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int passo_curveA {
            get {
                return ((int)(this["passo_curveA"]));
            }
            set {
                this["passo_curveA"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int passo_curveB {
            get {
                return ((int)(this["passo_curveB"]));
            }
            set {
                this["passo_curveB"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CURVE_LIVELLO")]
        public string isocurve_layer {
            get {
                return ((string)(this["isocurve_layer"]));
            }
            set {
                this["isocurve_layer"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double zfcle_band {
            get {
                return ((double)(this["zfcle_band"]));
            }
            set {
                this["zfcle_band"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string zfcle_folder {
            get {
                return ((string)(this["zfcle_folder"]));
            }
            set {
                this["zfcle_folder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int pc_filetype {
            get {
                return ((int)(this["pc_filetype"]));
            }
            set {
                this["pc_filetype"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkSaveRamDTMPCL {
            get {
                return ((bool)(this["checkSaveRamDTMPCL"]));
            }
            set {
                this["checkSaveRamDTMPCL"] = value;
            }
        }
    }
}
