namespace RTU_Blue_Upgrade.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }

        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
		
		public static Settings Default {
			get {
				return defaultInstance;
			}
		}
		
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		public string lastComPort {
			get {
				return ((string)(this["lastComPort"]));
			}
			set {
				this["lastComPort"] = value;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string lastRTUImagePath {
			get {
				return ((string)(this["lastRTUImagePath"]));
			}
			set {
				this["lastRTUImagePath"] = value;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string last1WireImagePath {
			get {
				return ((string)(this["last1WireImagePath"]));
			}
			set {
				this["last1WireImagePath"] = value;
			}
		}
		
		[global::System.Configuration.DefaultSettingValueAttribute("200")]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public uint slaveScanTimeoutMS {
			get {
				return ((uint)(this["slaveScanTimeoutMS"]));
			}
			set {
				this["slaveScanTimeoutMS"] = value;
			}
		}
		
		[global::System.Configuration.DefaultSettingValueAttribute("253")]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		public byte slaveMaxAddress {
			get {
				return ((byte)(this["slaveMaxAddress"]));
			}
			set {
				this["slaveMaxAddress"] = value;
			}
		}
		
		[global::System.Configuration.DefaultSettingValueAttribute("1")]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		public byte slaveMinAddress {
			get {
				return ((byte)(this["slaveMinAddress"]));
			}
			set {
				this["slaveMinAddress"] = value;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("1")]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public ushort lastRTUAddr {
			get {
				return ((ushort)(this["lastRTUAddr"]));
			}
			set {
				this["lastRTUAddr"] = value;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("256")]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int serialPacketSizeMax {
			get {
				return ((int)(this["serialPacketSizeMax"]));
			}
			set {
				this["serialPacketSizeMax"] = value;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("10")]
		public int serialPacketWriteDelay {
			get {
				return ((int)(this["serialPacketWriteDelay"]));
			}
			set {
				this["serialPacketWriteDelay"] = value;
			}
		}
    }
}
