using LiquidTechnologies.Runtime.Net20;

namespace ALRINO.Scheduler.VOEventParser
{
	/// <summary>
	/// Shared base for the generated VOEvent classes; adds nothing to XmlGeneratedClass.
	/// </summary>
	public abstract class XmlCommonBase : XmlGeneratedClass
	{ 
		#region "Protected"

		protected XmlCommonBase() { }

		#endregion // "Protected"

	}	// end of class XmlCommonBase

}	// end of namespace
