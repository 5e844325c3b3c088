namespace ALRINO.ACP.My
{

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
	internal sealed partial class MySettings : global::System.Configuration.ApplicationSettingsBase
	{

		private static MySettings defaultInstance = ((MySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings())));
	
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public MySettings()
		{
		}

		public static MySettings Default
		{
			get
			{
				return defaultInstance;
			}
		}
	}
}

namespace ALRINO.ACP.My
{
	[global::Microsoft.VisualBasic.HideModuleNameAttribute()]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
	internal sealed partial class MySettingsProperty
	{

		[global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
		internal static global::ALRINO.ACP.My.MySettings Settings
		{
			get
			{
				return global::ALRINO.ACP.My.MySettings.Default;
			}
		}
	}
}
