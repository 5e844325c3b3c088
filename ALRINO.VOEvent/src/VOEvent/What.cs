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
			m_What_Groups = new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<What_Group>("What_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", 0, -1, true);
		}

		public override object Clone()
		{
			What retVal = new What(_elementName);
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

		[AttributeInfoPrimitive("name", "", "IsValidName", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Name
		{
			get
			{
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

	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "How_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class How_Group : XmlCommonBase
	{
		protected Description m_Description;
		protected Reference m_Reference;
		protected string _validElement;

		public How_Group() : base()
		{
			_elementName = "How_Group";
			Init();
		}

		public How_Group(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Description = null;
			m_Reference = null;
			_validElement = "";
		}

		protected void ClearChoice(string selectedElement)
		{
			m_Description = null;
			m_Reference = null;
			_validElement = selectedElement;
		}

		public override object Clone()
		{
			How_Group retVal = new How_Group(_elementName);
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
			retVal._validElement = _validElement;
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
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

	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Citations", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Citations : XmlCommonBase
	{
		protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Citations_Group> m_Citations_Groups;

		public Citations() : base()
		{
			_elementName = "Citations";
			Init();
		}

		public Citations(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Citations_Groups = new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Citations_Group>("Citations_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", 0, -1, true);
		}

		public override object Clone()
		{
			Citations retVal = new Citations(_elementName);
			foreach (Citations_Group child in m_Citations_Groups)
			{
				retVal.m_Citations_Groups.Add((Citations_Group)child.Clone());
			}
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		[ElementInfoSeqClsCol("Citations_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", XmlObjectBase.XmlElementType.PseudoElement)]
		public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Citations_Group> Citations_Groups
		{
			get { return m_Citations_Groups; }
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

	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "Citations_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Citations_Group : XmlCommonBase
	{
		protected EventIVORN m_EventIVORN;
		protected Description m_Description;
		protected Reference m_Reference;
		protected string _validElement;

		public Citations_Group() : base()
		{
			_elementName = "Citations_Group";
			Init();
		}

		public Citations_Group(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_EventIVORN = null;
			m_Description = null;
			m_Reference = null;
			_validElement = "";
		}

		protected void ClearChoice(string selectedElement)
		{
			m_EventIVORN = null;
			m_Description = null;
			m_Reference = null;
			_validElement = selectedElement;
		}

		public override object Clone()
		{
			Citations_Group retVal = new Citations_Group(_elementName);
			retVal.m_EventIVORN = null;
			if (m_EventIVORN != null)
			{
				retVal.m_EventIVORN = (EventIVORN)m_EventIVORN.Clone();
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
			retVal._validElement = _validElement;
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		[ElementInfoChoiceClsOpt("EventIVORN", "", XmlObjectBase.XmlElementType.Element, typeof(EventIVORN))]
		public EventIVORN EventIVORN
		{
			get { return m_EventIVORN; }
			set
			{
				ClearChoice(value == null ? "" : "EventIVORN");
				if (value == null)
				{
					m_EventIVORN = null;
					return;
				}
				SetElementName(value, "EventIVORN");
				m_EventIVORN = value;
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

	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Why", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Why : XmlCommonBase
	{
		protected bool m_IsValidImportance;
		protected float m_Importance;
		protected bool m_IsValidExpires;
		protected XmlDateTime m_Expires;
		protected bool m_IsValidName;
		protected string m_Name;
		protected bool m_IsValidConcept;
		protected string m_Concept;
		protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Inference> m_Inferences;

		public Why() : base()
		{
			_elementName = "Why";
			Init();
		}

		public Why(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Importance = 0;
			m_IsValidImportance = false;
			m_Expires = new XmlDateTime(XmlDateTime.DateType.DateTime);
			m_IsValidExpires = false;
			m_Name = "";
			m_IsValidName = false;
			m_Concept = "";
			m_IsValidConcept = false;
			m_Inferences = new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Inference>("Inference", "", 0, -1, false);
		}

		public override object Clone()
		{
			Why retVal = new Why(_elementName);
			retVal.m_Importance = m_Importance;
			retVal.m_IsValidImportance = m_IsValidImportance;
			retVal.m_Expires = (XmlDateTime)m_Expires.Clone();
			retVal.m_IsValidExpires = m_IsValidExpires;
			retVal.m_Name = m_Name;
			retVal.m_IsValidName = m_IsValidName;
			retVal.m_Concept = m_Concept;
			retVal.m_IsValidConcept = m_IsValidConcept;
			foreach (Inference child in m_Inferences)
			{
				retVal.m_Inferences.Add((Inference)child.Clone());
			}
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		[AttributeInfoPrimitive("importance", "", "IsValidImportance", Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public float Importance
		{
			get
			{
				if (!m_IsValidImportance)
					throw new LtInvalidStateException("The Property importance is not valid. Set importanceValid = true");
				return m_Importance;
			}
			set
			{
				m_IsValidImportance = true;
				m_Importance = value;
			}
		}
		public bool IsValidImportance
		{
			get { return m_IsValidImportance; }
			set
			{
				if (value != m_IsValidImportance)
				{
					Importance = 0;
					m_IsValidImportance = value;
				}
			}
		}

		[AttributeInfoPrimitive("expires", "", "IsValidExpires", Conversions.ConversionType.DateTime, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public XmlDateTime Expires
		{
			get
			{
				if (!m_IsValidExpires)
					throw new LtInvalidStateException("The Property expires is not valid. Set expiresValid = true");
				return m_Expires;
			}
			set
			{
				m_IsValidExpires = true;
				m_Expires.SetDateTime(value, m_Expires.Type);
			}
		}
		public bool IsValidExpires
		{
			get { return m_IsValidExpires; }
			set
			{
				if (value != m_IsValidExpires)
				{
					Expires = new XmlDateTime(XmlDateTime.DateType.DateTime);
					m_IsValidExpires = value;
				}
			}
		}

		[ElementInfoSeqPrimOpt("Name", "", "IsValidName", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string Name
		{
			get
			{
				if (!m_IsValidName)
					throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
				return m_Name;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidName = true;
				m_Name = value;
			}
		}
		public bool IsValidName
		{
			get { return m_IsValidName; }
			set
			{
				if (value != m_IsValidName)
				{
					Name = "";
					m_IsValidName = value;
				}
			}
		}

		[ElementInfoSeqPrimOpt("Concept", "", "IsValidConcept", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string Concept
		{
			get
			{
				if (!m_IsValidConcept)
					throw new LtInvalidStateException("The Property Concept is not valid. Set ConceptValid = true");
				return m_Concept;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidConcept = true;
				m_Concept = value;
			}
		}
		public bool IsValidConcept
		{
			get { return m_IsValidConcept; }
			set
			{
				if (value != m_IsValidConcept)
				{
					Concept = "";
					m_IsValidConcept = value;
				}
			}
		}

		[ElementInfoSeqClsCol("Inference", "", XmlObjectBase.XmlElementType.Element)]
		public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Inference> Inferences
		{
			get { return m_Inferences; }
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

	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Inference", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Inference : XmlCommonBase
	{
		protected bool m_IsValidProbability;
		protected float m_Probability;
		protected bool m_IsValidRelation;
		protected string m_Relation;
		protected bool m_IsValidName;
		protected string m_Name;
		protected bool m_IsValidConcept;
		protected string m_Concept;
		protected Description m_Description;
		protected Reference m_Reference;

		public Inference() : base()
		{
			_elementName = "Inference";
			Init();
		}

		public Inference(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Probability = 0;
			m_IsValidProbability = false;
			m_Relation = "";
			m_IsValidRelation = false;
			m_Name = "";
			m_IsValidName = false;
			m_Concept = "";
			m_IsValidConcept = false;
			m_Description = null;
			m_Reference = null;
		}

		public override object Clone()
		{
			Inference retVal = new Inference(_elementName);
			retVal.m_Probability = m_Probability;
			retVal.m_IsValidProbability = m_IsValidProbability;
			retVal.m_Relation = m_Relation;
			retVal.m_IsValidRelation = m_IsValidRelation;
			retVal.m_Name = m_Name;
			retVal.m_IsValidName = m_IsValidName;
			retVal.m_Concept = m_Concept;
			retVal.m_IsValidConcept = m_IsValidConcept;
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

		[AttributeInfoPrimitive("probability", "", "IsValidProbability", Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public float Probability
		{
			get
			{
				if (!m_IsValidProbability)
					throw new LtInvalidStateException("The Property probability is not valid. Set probabilityValid = true");
				return m_Probability;
			}
			set
			{
				m_IsValidProbability = true;
				m_Probability = value;
			}
		}
		public bool IsValidProbability
		{
			get { return m_IsValidProbability; }
			set
			{
				if (value != m_IsValidProbability)
				{
					Probability = 0;
					m_IsValidProbability = value;
				}
			}
		}

		[AttributeInfoPrimitive("relation", "", "IsValidRelation", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string Relation
		{
			get
			{
				if (!m_IsValidRelation)
					throw new LtInvalidStateException("The Property relation is not valid. Set relationValid = true");
				return m_Relation;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidRelation = true;
				m_Relation = value;
			}
		}
		public bool IsValidRelation
		{
			get { return m_IsValidRelation; }
			set
			{
				if (value != m_IsValidRelation)
				{
					Relation = "";
					m_IsValidRelation = value;
				}
			}
		}

		[ElementInfoSeqPrimOpt("Name", "", "IsValidName", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string Name
		{
			get
			{
				if (!m_IsValidName)
					throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
				return m_Name;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidName = true;
				m_Name = value;
			}
		}
		public bool IsValidName
		{
			get { return m_IsValidName; }
			set
			{
				if (value != m_IsValidName)
				{
					Name = "";
					m_IsValidName = value;
				}
			}
		}

		[ElementInfoSeqPrimOpt("Concept", "", "IsValidConcept", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string Concept
		{
			get
			{
				if (!m_IsValidConcept)
					throw new LtInvalidStateException("The Property Concept is not valid. Set ConceptValid = true");
				return m_Concept;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidConcept = true;
				m_Concept = value;
			}
		}
		public bool IsValidConcept
		{
			get { return m_IsValidConcept; }
			set
			{
				if (value != m_IsValidConcept)
				{
					Concept = "";
					m_IsValidConcept = value;
				}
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
