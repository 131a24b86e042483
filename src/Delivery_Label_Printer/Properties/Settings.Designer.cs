namespace Delivery_Label_Printer.Properties
{
	
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
	internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
		
		public static Settings Default
		{
			get
			{
				return defaultInstance;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string RecipientsImport
		{
			get
			{
				return ((string)(this["RecipientsImport"]));
			}
			set
			{
				this["RecipientsImport"] = value;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Normal")]
		public global::System.Windows.Forms.FormWindowState LabelPrinterWindowState
		{
			get
			{
				return ((global::System.Windows.Forms.FormWindowState)(this["LabelPrinterWindowState"]));
			}
			set
			{
				this["LabelPrinterWindowState"] = value;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Normal")]
		public global::System.Windows.Forms.FormWindowState PrintPreviewWindowsState
		{
			get
			{
				return ((global::System.Windows.Forms.FormWindowState)(this["PrintPreviewWindowsState"]));
			}
			set
			{
				this["PrintPreviewWindowsState"] = value;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string SelectedBrand
		{
			get
			{
				return ((string)(this["SelectedBrand"]));
			}
			set
			{
				this["SelectedBrand"] = value;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string SelectedType
		{
			get
			{
				return ((string)(this["SelectedType"]));
			}
			set
			{
				this["SelectedType"] = value;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string FileDialogFileName
		{
			get
			{
				return ((string)(this["FileDialogFileName"]));
			}
			set
			{
				this["FileDialogFileName"] = value;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 8.25pt")]
		public global::System.Drawing.Font FontDialogFont
		{
			get
			{
				return ((global::System.Drawing.Font)(this["FontDialogFont"]));
			}
			set
			{
				this["FontDialogFont"] = value;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string FindText
		{
			get
			{
				return ((string)(this["FindText"]));
			}
			set
			{
				this["FindText"] = value;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public global::System.Collections.Specialized.StringCollection FindItems
		{
			get
			{
				return ((global::System.Collections.Specialized.StringCollection)(this["FindItems"]));
			}
			set
			{
				this["FindItems"] = value;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public global::System.Drawing.Printing.PrinterSettings PrintSettings
		{
			get
			{
				return ((global::System.Drawing.Printing.PrinterSettings)(this["PrintSettings"]));
			}
			set
			{
				this["PrintSettings"] = value;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string RecipientsTable
		{
			get
			{
				return ((string)(this["RecipientsTable"]));
			}
			set
			{
				this["RecipientsTable"] = value;
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public global::System.Collections.ArrayList FieldSettings
		{
			get
			{
				return ((global::System.Collections.ArrayList)(this["FieldSettings"]));
			}
			set
			{
				this["FieldSettings"] = value;
			}
		}
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
		[global::System.Configuration.DefaultSettingValueAttribute("https://licensing.vendor.example/system/soap/software-license")]
		public string Delivery_Label_Printer_net_dratezo_SoftwareLicensingService
		{
			get
			{
				return ((string)(this["Delivery_Label_Printer_net_dratezo_SoftwareLicensingService"]));
			}
		}
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("lic.dat")]
		public string LicenseFile
		{
			get
			{
				return ((string)(this["LicenseFile"]));
			}
		}
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
		[global::System.Configuration.DefaultSettingValueAttribute("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|LabelData.dat")]
		public string LabelDataConnectionString
		{
			get
			{
				return ((string)(this["LabelDataConnectionString"]));
			}
		}
	}
}
