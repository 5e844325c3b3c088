/*
 * Models the root VOEvent element as an object that an XML runtime can read and write: three
 * attributes, ivorn, role and version, and eight optional child elements, each stored as its own
 * object. Both constructors run Init, so a new event starts with empty strings, the Observation
 * role and every child absent. Attribute setters collapse whitespace, and child setters rename the
 * element they are given to fit its slot. Clone builds a deep copy in which each present child is
 * cloned in turn.
 */
using System;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.VOEventParser;

namespace ALRINO.Scheduler.VOEvent
{
	/// <summary>
	/// Marked as a Sequence group, unlike the All group used for TimeInstant, with the same
	/// namespace that Namespace and TargetNamespace return.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "VOEvent", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class VOEvent : XmlCommonBase
	{
		protected string m_Ivorn;
		protected Enumerations.RoleTypes m_Role;
		protected string m_Version;
		/// <summary>
		/// A null child means the element is absent, and each one is optional.
		/// </summary>
		protected Who m_Who;
		protected What m_What;
		protected WhereWhen m_WhereWhen;
		protected How m_How;
		protected Why m_Why;
		protected Citations m_Citations;
		protected Description m_Description;
		protected Reference m_Reference;

		public VOEvent() : base()
		{
			_elementName = "VOEvent";
			Init();
		}

		public VOEvent(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Resets every field to its default and writes 0 into the shared static Registration
		/// indicator each time any instance is built.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Ivorn = "";
			// An event whose role is never set reports Observation.
			m_Role = Enumerations.RoleTypes.Observation;
			m_Version = "";
			m_Who = null;
			m_What = null;
			m_WhereWhen = null;
			m_How = null;
			m_Why = null;
			m_Citations = null;
			m_Description = null;
			m_Reference = null;
		}

		/// <summary>
		/// The copy keeps this object's element name through the constructor. Strings are
		/// immutable, so sharing them is harmless, while each present child is cloned so the two
		/// trees never share a child object.
		/// </summary>
		public override object Clone()
		{
			VOEvent retVal = new VOEvent(_elementName);
			retVal.m_Ivorn = m_Ivorn;
			retVal.m_Role = m_Role;
			retVal.m_Version = m_Version;
			retVal.m_Who = null;
			if (m_Who != null)
			{
				retVal.m_Who = (Who)m_Who.Clone();
			}
			retVal.m_What = null;
			if (m_What != null)
			{
				retVal.m_What = (What)m_What.Clone();
			}
			retVal.m_WhereWhen = null;
			if (m_WhereWhen != null)
			{
				retVal.m_WhereWhen = (WhereWhen)m_WhereWhen.Clone();
			}
			retVal.m_How = null;
			if (m_How != null)
			{
				retVal.m_How = (How)m_How.Clone();
			}
			retVal.m_Why = null;
			if (m_Why != null)
			{
				retVal.m_Why = (Why)m_Why.Clone();
			}
			retVal.m_Citations = null;
			if (m_Citations != null)
			{
				retVal.m_Citations = (Citations)m_Citations.Clone();
			}
			retVal.m_Description = null;
			if (m_Description != null)
			{
				retVal.m_Description = (Description)m_Description.Clone();
			}
			retVal.m_Reference = null;
			if (m_Reference != null)
			{
				retVal.m_Reference = (Reference)m_Reference.Clone();
			}
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		/// <summary>
		/// The attribute is declared with the Collapse rule, and the setter applies the same rule,
		/// so a value such as "  a   b " is stored as "a b".
		/// </summary>
		[AttributeInfoPrimitive("ivorn", "", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Ivorn
		{
			get
			{
				return m_Ivorn;
			}
			set
			{
				value = WhitespaceUtils.Collapse(value);
				m_Ivorn = value;
			}
		}

		/// <summary>
		/// The role is turned to and from its text through the RoleTypesFromString and
		/// RoleTypesToString methods of Enumerations named here.
		/// </summary>
		[AttributeInfoEnum("role", "", typeof(Enumerations), "RoleTypesFromString", "RoleTypesToString", null)]
		public Enumerations.RoleTypes Role
		{
			get
			{
				return m_Role;
			}
			set
			{
				m_Role = value;
			}
		}

		[AttributeInfoPrimitive("version", "", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Version
		{
			get
			{
				return m_Version;
			}
			set
			{
				value = WhitespaceUtils.Collapse(value);
				m_Version = value;
			}
		}

		[ElementInfoSeqClsOpt("Who", "", XmlObjectBase.XmlElementType.Element, typeof(Who))]
		public Who Who
		{
			get { return m_Who; }
			// Null removes the element. Any other value has its element name forced to Who before
			// it is stored, so a child taken from another parent is written as Who; each child
			// setter below follows the same rule.
			set
			{
				if (value == null)
				{
					m_Who = null;
					return;
				}
				SetElementName(value, "Who");
				m_Who = value;
			}
		}

		[ElementInfoSeqClsOpt("What", "", XmlObjectBase.XmlElementType.Element, typeof(What))]
		public What What
		{
			get { return m_What; }
			set
			{
				if (value == null)
				{
					m_What = null;
					return;
				}
				SetElementName(value, "What");
				m_What = value;
			}
		}

		[ElementInfoSeqClsOpt("WhereWhen", "", XmlObjectBase.XmlElementType.Element, typeof(WhereWhen))]
		public WhereWhen WhereWhen
		{
			get { return m_WhereWhen; }
			set
			{
				if (value == null)
				{
					m_WhereWhen = null;
					return;
				}
				SetElementName(value, "WhereWhen");
				m_WhereWhen = value;
			}
		}

		[ElementInfoSeqClsOpt("How", "", XmlObjectBase.XmlElementType.Element, typeof(How))]
		public How How
		{
			get { return m_How; }
			set
			{
				if (value == null)
				{
					m_How = null;
					return;
				}
				SetElementName(value, "How");
				m_How = value;
			}
		}

		[ElementInfoSeqClsOpt("Why", "", XmlObjectBase.XmlElementType.Element, typeof(Why))]
		public Why Why
		{
			get { return m_Why; }
			set
			{
				if (value == null)
				{
					m_Why = null;
					return;
				}
				SetElementName(value, "Why");
				m_Why = value;
			}
		}

		[ElementInfoSeqClsOpt("Citations", "", XmlObjectBase.XmlElementType.Element, typeof(Citations))]
		public Citations Citations
		{
			get { return m_Citations; }
			set
			{
				if (value == null)
				{
					m_Citations = null;
					return;
				}
				SetElementName(value, "Citations");
				m_Citations = value;
			}
		}

		[ElementInfoSeqClsOpt("Description", "", XmlObjectBase.XmlElementType.Element, typeof(Description))]
		public Description Description
		{
			get { return m_Description; }
			set
			{
				if (value == null)
				{
					m_Description = null;
					return;
				}
				SetElementName(value, "Description");
				m_Description = value;
			}
		}

		[ElementInfoSeqClsOpt("Reference", "", XmlObjectBase.XmlElementType.Element, typeof(Reference))]
		public Reference Reference
		{
			get { return m_Reference; }
			set
			{
				if (value == null)
				{
					m_Reference = null;
					return;
				}
				SetElementName(value, "Reference");
				m_Reference = value;
			}
		}

		/// <summary>
		/// Must stay equal to TargetNamespace and to the namespace in the class attribute.
		/// </summary>
		public override string Namespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
}
