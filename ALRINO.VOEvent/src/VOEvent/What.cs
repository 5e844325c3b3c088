/*
 * Models the VOEvent What element. What holds a list of What_Group entries; each What_Group holds
 * at most one of a Param, a Group, a Description or a Reference; and Param carries five string
 * attributes. Every choice setter calls ClearChoice, which nulls all four slots and records the
 * chosen name, so ChoiceSelectedElement reports the one set slot or an empty string. Param pairs
 * each attribute with an IsValid flag: reading an attribute whose flag is false throws
 * LtInvalidStateException, and writing the attribute sets the flag. Clone on each class keeps the
 * element name and copies or clones its contents.
 */
using System;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.VOEventParser;

namespace ALRINO.Scheduler.VOEvent
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "What", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class What : XmlCommonBase
	{
		protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<What_Group> m_What_Groups;

		public What() : base()
		{
			_elementName = "What";
			Init();
		}

		public What(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// Init creates a new empty collection each time, so both constructors, and Clone
			// through them, start without groups. What_Groups has no setter, so groups are added
			// to this one instance.
			m_What_Groups = new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<What_Group>("What_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", 0, -1, true);
		}

		public override object Clone()
		{
			What retVal = new What(_elementName);
			// Groups are cloned one by one in their current order, so the copy's list has the same
			// length and order.
			foreach (What_Group child in m_What_Groups)
			{
				retVal.m_What_Groups.Add((What_Group)child.Clone());
			}
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		[ElementInfoSeqClsCol("What_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", XmlObjectBase.XmlElementType.PseudoElement)]
		public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<What_Group> What_Groups
		{
			get { return m_What_Groups; }
		}

		public override string Namespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}

	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "What_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class What_Group : XmlCommonBase
	{
		/// <summary>
		/// These are the four slots of the choice. ClearChoice keeps at most one of them non-null,
		/// and _validElement names that one.
		/// </summary>
		protected Param m_Param;
		protected Group m_Group;
		protected Description m_Description;
		protected Reference m_Reference;
		protected string _validElement;

		public What_Group() : base()
		{
			_elementName = "What_Group";
			Init();
		}

		public What_Group(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Param = null;
			m_Group = null;
			m_Description = null;
			m_Reference = null;
			_validElement = "";
		}

		/// <summary>
		/// All four slots are nulled, so assigning null to any one property clears whichever branch
		/// was selected. For example, with Param set, Group = null leaves every slot null and the
		/// selection empty.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_Param = null;
			m_Group = null;
			m_Description = null;
			m_Reference = null;
			_validElement = selectedElement;
		}

		public override object Clone()
		{
			What_Group retVal = new What_Group(_elementName);
			retVal.m_Param = null;
			if (m_Param != null)
			{
				retVal.m_Param = (Param)m_Param.Clone();
			}
			retVal.m_Group = null;
			if (m_Group != null)
			{
				retVal.m_Group = (Group)m_Group.Clone();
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
			// The selection string is copied as it is, so the copy reports the same chosen branch
			// as its one non-null child.
			retVal._validElement = _validElement;
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		[ElementInfoChoiceClsOpt("Param", "", XmlObjectBase.XmlElementType.Element, typeof(Param))]
		public Param Param
		{
			get { return m_Param; }
			set
			{
				// Assigning Param after Description leaves Description null and
				// ChoiceSelectedElement "Param"; only the last non-null assignment survives.
				ClearChoice(value == null ? "" : "Param");
				if (value == null)
				{
					m_Param = null;
					return;
				}
				SetElementName(value, "Param");
				m_Param = value;
			}
		}

		[ElementInfoChoiceClsOpt("Group", "", XmlObjectBase.XmlElementType.Element, typeof(Group))]
		public Group Group
		{
			get { return m_Group; }
			set
			{
				ClearChoice(value == null ? "" : "Group");
				if (value == null)
				{
					m_Group = null;
					return;
				}
				SetElementName(value, "Group");
				m_Group = value;
			}
		}

		[ElementInfoChoiceClsOpt("Description", "", XmlObjectBase.XmlElementType.Element, typeof(Description))]
		public Description Description
		{
			get { return m_Description; }
			set
			{
				ClearChoice(value == null ? "" : "Description");
				if (value == null)
				{
					m_Description = null;
					return;
				}
				SetElementName(value, "Description");
				m_Description = value;
			}
		}

		[ElementInfoChoiceClsOpt("Reference", "", XmlObjectBase.XmlElementType.Element, typeof(Reference))]
		public Reference Reference
		{
			get { return m_Reference; }
			set
			{
				ClearChoice(value == null ? "" : "Reference");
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
		/// This is empty after Init or after any null assignment; otherwise it holds the name of
		/// the last non-null branch set.
		/// </summary>
		public string ChoiceSelectedElement
		{
			get { return _validElement; }
		}

		public override string Namespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}

	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Param", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Param : XmlCommonBase
	{
		/// <summary>
		/// Each attribute has a flag that says whether it is present. Init starts all five flags at
		/// false with empty text, so a new Param carries no attributes.
		/// </summary>
		protected bool m_IsValidName;
		protected string m_Name;
		protected bool m_IsValidUcd;
		protected string m_Ucd;
		protected bool m_IsValidValue;
		protected string m_Value;
		protected bool m_IsValidUnit;
		protected string m_Unit;
		protected bool m_IsValidUtype;
		protected string m_Utype;

		public Param() : base()
		{
			_elementName = "Param";
			Init();
		}

		public Param(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Name = "";
			m_IsValidName = false;
			m_Ucd = "";
			m_IsValidUcd = false;
			m_Value = "";
			m_IsValidValue = false;
			m_Unit = "";
			m_IsValidUnit = false;
			m_Utype = "";
			m_IsValidUtype = false;
		}

		/// <summary>
		/// Every string and flag pair is copied directly, bypassing the setters. Absent attributes
		/// stay absent, and no whitespace rule is applied again.
		/// </summary>
		public override object Clone()
		{
			Param retVal = new Param(_elementName);
			retVal.m_Name = m_Name;
			retVal.m_IsValidName = m_IsValidName;
			retVal.m_Ucd = m_Ucd;
			retVal.m_IsValidUcd = m_IsValidUcd;
			retVal.m_Value = m_Value;
			retVal.m_IsValidValue = m_IsValidValue;
			retVal.m_Unit = m_Unit;
			retVal.m_IsValidUnit = m_IsValidUnit;
			retVal.m_Utype = m_Utype;
			retVal.m_IsValidUtype = m_IsValidUtype;
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		/// <summary>
		/// name is whitespace-collapsed on write, so "  a   b " is stored as "a b". The flag is set
		/// even when the written text is empty.
		/// </summary>
		[AttributeInfoPrimitive("name", "", "IsValidName", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Name
		{
			get
			{
				// Reading before the attribute is written, or after its flag is cleared, throws.
				// Check IsValidName first when the attribute may be absent.
				if (!m_IsValidName)
					throw new LtInvalidStateException("The Property name is not valid. Set nameValid = true");
				return m_Name;
			}
			set
			{
				value = WhitespaceUtils.Collapse(value);
				m_IsValidName = true;
				m_Name = value;
			}
		}
		public bool IsValidName
		{
			get { return m_IsValidName; }
			set
			{
				// This runs only on a change. It writes "" through Name, which sets the flag to
				// true, and then overwrites the flag with the requested value. So IsValidName =
				// false removes the attribute and blanks its text, while IsValidName = true marks
				// it present with empty text.
				if (value != m_IsValidName)
				{
					Name = "";
					m_IsValidName = value;
				}
			}
		}

		[AttributeInfoPrimitive("ucd", "", "IsValidUcd", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string Ucd
		{
			get
			{
				if (!m_IsValidUcd)
					throw new LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");
				return m_Ucd;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidUcd = true;
				m_Ucd = value;
			}
		}
		public bool IsValidUcd
		{
			get { return m_IsValidUcd; }
			set
			{
				if (value != m_IsValidUcd)
				{
					Ucd = "";
					m_IsValidUcd = value;
				}
			}
		}

		/// <summary>
		/// value uses the Preserve rule, like ucd and unit, so its text keeps leading and trailing
		/// spaces.
		/// </summary>
		[AttributeInfoPrimitive("value", "", "IsValidValue", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string Value
		{
			get
			{
				if (!m_IsValidValue)
					throw new LtInvalidStateException("The Property value is not valid. Set valueValid = true");
				return m_Value;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidValue = true;
				m_Value = value;
			}
		}
		public bool IsValidValue
		{
			get { return m_IsValidValue; }
			set
			{
				if (value != m_IsValidValue)
				{
					Value = "";
					m_IsValidValue = value;
				}
			}
		}

		[AttributeInfoPrimitive("unit", "", "IsValidUnit", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string Unit
		{
			get
			{
				if (!m_IsValidUnit)
					throw new LtInvalidStateException("The Property unit is not valid. Set unitValid = true");
				return m_Unit;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidUnit = true;
				m_Unit = value;
			}
		}
		public bool IsValidUnit
		{
			get { return m_IsValidUnit; }
			set
			{
				if (value != m_IsValidUnit)
				{
					Unit = "";
					m_IsValidUnit = value;
				}
			}
		}

		/// <summary>
		/// utype is collapsed like name, unlike the three preserved attributes between them.
		/// </summary>
		[AttributeInfoPrimitive("utype", "", "IsValidUtype", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Utype
		{
			get
			{
				if (!m_IsValidUtype)
					throw new LtInvalidStateException("The Property utype is not valid. Set utypeValid = true");
				return m_Utype;
			}
			set
			{
				value = WhitespaceUtils.Collapse(value);
				m_IsValidUtype = true;
				m_Utype = value;
			}
		}
		public bool IsValidUtype
		{
			get { return m_IsValidUtype; }
			set
			{
				if (value != m_IsValidUtype)
				{
					Utype = "";
					m_IsValidUtype = value;
				}
			}
		}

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
