using LiquidTechnologies.Runtime.Net20;

namespace ALRINO.Scheduler.VOEventParser
{
	/// <summary>
	/// Every VOEvent model object sets this when it is created; nothing else is registered.
	/// </summary>
	internal class Registration
	{
		public static int iRegistrationIndicator = 1;
	}

	/// <summary>
	/// The runtime's collection under this namespace, as the How, What and Citations groups name it.
	/// </summary>
	public class XmlObjectCollection<T> : LiquidTechnologies.Runtime.Net20.XmlObjectCollection<T> where T : XmlObjectBase
	{
		public XmlObjectCollection(string elementName, string ns, int minOccurs, int maxOccurs, bool isPseudo)
			: base(elementName, ns, minOccurs, maxOccurs, isPseudo)
		{
		}
	}
}
