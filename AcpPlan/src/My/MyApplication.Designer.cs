namespace ALRINO.ACP.My
{
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
	internal partial class MyApplication : Microsoft.VisualBasic.ApplicationServices.ApplicationBase
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public MyApplication()
		{
		}
	}
}
