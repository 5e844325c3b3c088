/*
 * Defines classes that stand for XML schema elements and use the LiquidTechnologies runtime to
 * read and write them. Attributes on each class and property give the element name, group type,
 * conversion type and declared bounds, and typed properties sit over protected fields. Each
 * constructor sets the element name and then calls Init to reset the fields. Clone copies an
 * object, and Namespace reports an empty namespace. Schedule is the composite: it holds optional
 * primitives guarded by IsValid flags and optional child objects that are renamed on assignment
 * and deep-copied on Clone.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using LiquidTechnologies.Runtime.Net20;
using static LiquidTechnologies.Runtime.Net20.Conversions;
using static LiquidTechnologies.Runtime.Net20.WhitespaceUtils;
namespace ALRINO.RTML23
{
    #region XmlCommonBase
/// <summary>
/// Common abstract root for the classes below; it adds nothing to XmlGeneratedClass but a protected
/// constructor, so only a subclass can create one.
/// </summary>
public abstract class XmlCommonBase : XmlGeneratedClass
{
	protected XmlCommonBase()
	{
	}
}
#endregion

	#region Offset class 
	/// <summary>
	/// Registered as a sequence pseudo-element named Picture_ChoiceA_Seq, holding two mandatory
	/// floats mapped to the elements RaOffset and then DecOffset.
	/// </summary>
	[XmlObjectInfoAttribute( XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.PseudoElement, "Picture_ChoiceA_Seq", "", false, false)]
	public class Offset : XmlCommonBase
	{
		protected float m_RA;
		protected float m_Dec;
#region Constructors

		/// <summary>
		/// The default constructor uses the element name from the class attribute, and the overload
		/// lets a parent supply another one; both set _elementName before Init runs.
		/// </summary>
		public Offset():base()
		{
			_elementName = "Picture_ChoiceA_Seq";
			Init();
		}



		public Offset( string elementName):base()
		{
			_elementName = elementName;
			Init();
		}
#endregion


		/// <summary>
		/// Writes the fields directly, so the restriction check in the property setters never runs
		/// here; zero does lie inside the declared -10.0 to 10.0 range.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_RA = 0;
			m_Dec = 0;

		}

		/// <summary>
		/// The copy is built through the named constructor, so Init runs on it first and the two
		/// floats are copied over afterwards; the element name carries across.
		/// </summary>
		public override object Clone()
		{
			Offset retVal = new Offset(_elementName);
			retVal.m_RA = m_RA;
			retVal.m_Dec = m_Dec;
			return retVal;
		}

		protected override string TargetNamespace { get{ return ""; } }


		/// <summary>
		/// The index passed to CheckElementRestriction is 0 here and 1 for Dec, matching the order
		/// of the element attributes. The check runs before the field is written, so if it throws,
		/// the old value stays.
		/// </summary>
		[ElementInfoSeqPrimMndAttribute("RaOffset", "", ConversionType.type_float, null, WhitespaceRule.Collapse, "", -1, -1, "-10.0", "10.0", "", "", -1)]
		public float RA
		{
			get { return m_RA; }
			set {CheckElementRestriction(0, value);m_RA = value; }  //float
		}



		[ElementInfoSeqPrimMndAttribute("DecOffset", "", ConversionType.type_float, null, WhitespaceRule.Collapse, "", -1, -1, "-10.0", "10.0", "", "", -1)]
		public float Dec
		{
			get { return m_Dec; }
			set {CheckElementRestriction(1, value);m_Dec = value; }  //float
		}



		public override string Namespace
		{
			get { return "";}
		}

		public override XmlObjectBase GetBase ()
		{
			return this;
		}
	}

	#endregion
	#region Lorentzian class 
	/// <summary>
	/// Same layout as Offset for the Moon_Seq pseudo-element: Distance is declared from 0.0 to 90.0
	/// and Width from 0.0 to 15.0, and both are mandatory.
	/// </summary>
	[XmlObjectInfoAttribute( XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.PseudoElement, "Moon_Seq", "", false, false)]
	public class Lorentzian : XmlCommonBase
	{
		protected float m_Distance;
		protected float m_Width;
#region Constructors

		public Lorentzian():base()
		{
			_elementName = "Moon_Seq";
			Init();
		}



		public Lorentzian( string elementName):base()
		{
			_elementName = elementName;
			Init();
		}
#endregion


		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Distance = 0;
			m_Width = 0;

		}

		public override object Clone()
		{
			Lorentzian retVal = new Lorentzian(_elementName);
			retVal.m_Distance = m_Distance;
			retVal.m_Width = m_Width;
			return retVal;
		}

		protected override string TargetNamespace { get{ return ""; } }


		[ElementInfoSeqPrimMndAttribute("Distance", "", ConversionType.type_float, null, WhitespaceRule.Collapse, "", -1, -1, "0.0", "90.0", "", "", -1)]
		public float Distance
		{
			get { return m_Distance; }
			set {CheckElementRestriction(0, value);m_Distance = value; }  //float
		}



		[ElementInfoSeqPrimMndAttribute("Width", "", ConversionType.type_float, null, WhitespaceRule.Collapse, "", -1, -1, "0.0", "15.0", "", "", -1)]
		public float Width
		{
			get { return m_Width; }
			set {CheckElementRestriction(1, value);m_Width = value; }  //float
		}



		public override string Namespace
		{
			get { return "";}
		}

		public override XmlObjectBase GetBase ()
		{
			return this;
		}
	}

	#endregion
	#region Schedule class 
	/// <summary>
	/// A real element named Schedule in which every member is optional: primitive members pair a
	/// value with an IsValid flag, and child objects use null to mean absent.
	/// </summary>
	[XmlObjectInfoAttribute( XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Schedule", "", true, false)]
	public class Schedule : XmlCommonBase
	{
		protected bool m_IsValidExtinct;
		protected float m_Extinct;
		protected bool m_IsValidSeeing;
		protected float m_Seeing;
		protected bool m_IsValidAirmass;
		protected float m_Airmass;
		protected AirmassRange m_AirmassRange;
		protected bool m_IsValidHorizon;
		protected float m_Horizon;
		protected HourAngleRange m_HourAngleRange;
		protected Enumerations.Schedule_SkyCondition m_SkyCondition;
		protected bool m_IsValidSkyCondition;
		protected Moon m_Moon;
		protected TimeRange m_TimeRange;
		protected bool m_IsValidPriority;
		protected sbyte m_Priority;
#region Constructors

		public Schedule():base()
		{
			_elementName = "Schedule";
			Init();
		}



		public Schedule( string elementName):base()
		{
			_elementName = elementName;
			Init();
		}
#endregion


		/// <summary>
		/// Every optional value starts absent, with its flag false or its child null. The
		/// placeholder values, zero and Excellent, are the same ones the IsValid setters restore.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Extinct = 0;
			m_IsValidExtinct = false;

			m_Seeing = 0;
			m_IsValidSeeing = false;

			m_Airmass = 0;
			m_IsValidAirmass = false;

			m_AirmassRange = null;

			m_Horizon = 0;
			m_IsValidHorizon = false;

			m_HourAngleRange = null;

			m_SkyCondition = Enumerations.Schedule_SkyCondition.Excellent;
			m_IsValidSkyCondition = false;

			m_Moon = null;

			m_TimeRange = null;

			m_Priority = 0;
			m_IsValidPriority = false;

		}

		/// <summary>
		/// Primitive values and their flags are copied as they are. Each non-null child is copied
		/// through its own Clone, so the copy shares no child object with the source, and a null
		/// child stays null.
		/// </summary>
		public override object Clone()
		{
			Schedule retVal = new Schedule(_elementName);
			retVal.m_Extinct = m_Extinct;
			retVal.m_IsValidExtinct = m_IsValidExtinct;
			retVal.m_Seeing = m_Seeing;
			retVal.m_IsValidSeeing = m_IsValidSeeing;
			retVal.m_Airmass = m_Airmass;
			retVal.m_IsValidAirmass = m_IsValidAirmass;
			retVal.m_AirmassRange = null;
			if (m_AirmassRange != null)
			{
				retVal.m_AirmassRange = (AirmassRange) m_AirmassRange.Clone();
			}
			retVal.m_Horizon = m_Horizon;
			retVal.m_IsValidHorizon = m_IsValidHorizon;
			retVal.m_HourAngleRange = null;
			if (m_HourAngleRange != null)
			{
				retVal.m_HourAngleRange = (HourAngleRange) m_HourAngleRange.Clone();
			}
			retVal.m_SkyCondition = m_SkyCondition;
			retVal.m_IsValidSkyCondition = m_IsValidSkyCondition;
			retVal.m_Moon = null;
			if (m_Moon != null)
			{
				retVal.m_Moon = (Moon) m_Moon.Clone();
			}
			retVal.m_TimeRange = null;
			if (m_TimeRange != null)
			{
				retVal.m_TimeRange = (TimeRange) m_TimeRange.Clone();
			}
			retVal.m_Priority = m_Priority;
			retVal.m_IsValidPriority = m_IsValidPriority;
			return retVal;
		}

		protected override string TargetNamespace { get{ return ""; } }


		[ElementInfoSeqPrimOptAttribute("Extinct", "", "IsValidExtinct", ConversionType.type_float, null, WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
		public float Extinct
		{
			get 
			{ 
				// Reading an absent value throws LtInvalidStateException rather than returning the
				// placeholder, so callers check IsValidExtinct first.
				if (!m_IsValidExtinct) 
					throw new LtInvalidStateException("The Property Extinct is not valid. Set ExtinctValid = true");

				return m_Extinct; 
			}
			// Assigning any value, zero included, marks it present.
			set { m_IsValidExtinct = true; m_Extinct = value; }  //float
		}
		public bool IsValidExtinct
		{
			get { return m_IsValidExtinct;}
			set 
			{ 
				// Only a change of flag does anything. The reset goes through the Extinct setter,
				// which sets the flag to true, so the flag has to be written after it. Setting
				// true on an absent value leaves Extinct at 0 and present; setting false leaves 0
				// and absent.
				if (value != m_IsValidExtinct)
				{
					Extinct = 0;
					m_IsValidExtinct = value;
				}
			}
		}

		[ElementInfoSeqPrimOptAttribute("Seeing", "", "IsValidSeeing", ConversionType.type_float, null, WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
		public float Seeing
		{
			get 
			{ 
				if (!m_IsValidSeeing) 
					throw new LtInvalidStateException("The Property Seeing is not valid. Set SeeingValid = true");

				return m_Seeing; 
			}
			set { m_IsValidSeeing = true; m_Seeing = value; }  //float
		}
		public bool IsValidSeeing
		{
			get { return m_IsValidSeeing;}
			set 
			{ 
				if (value != m_IsValidSeeing)
				{
					Seeing = 0;
					m_IsValidSeeing = value;
				}
			}
		}

		[ElementInfoSeqPrimOptAttribute("Airmass", "", "IsValidAirmass", ConversionType.type_float, null, WhitespaceRule.Collapse, "", -1, -1, "1.0", "", "", "", -1)]
		public float Airmass
		{
			get 
			{ 
				if (!m_IsValidAirmass) 
					throw new LtInvalidStateException("The Property Airmass is not valid. Set AirmassValid = true");

				return m_Airmass; 
			}
			// The restriction check at index 2 (Extinct 0, Seeing 1, Airmass 2) runs before
			// anything is written. The attribute lists 1.0 as the lower bound, and if the check
			// throws, both the flag and the field keep their old state.
			set {CheckElementRestriction(2, value);m_IsValidAirmass = true; m_Airmass = value; }  //float
		}
		public bool IsValidAirmass
		{
			get { return m_IsValidAirmass;}
			set 
			{ 
				if (value != m_IsValidAirmass)
				{
					// Unlike Extinct and Seeing, the value is reset in the field: the Airmass
					// setter's restriction would refuse the reset value of zero.
					m_Airmass = 0;
					m_IsValidAirmass = value;
				}
			}
		}

		[ElementInfoSeqClsOptAttribute("AirmassRange", "", XmlObjectBase.XmlElementType.Element, typeof(AirmassRange))]
		public AirmassRange AirmassRange
		{
			get { return m_AirmassRange; }
			// Null clears the child and returns before SetElementName. Otherwise the object gets
			// the element name AirmassRange and is stored by reference, so later changes the
			// caller makes to it show through here.
			set	{ if (value == null) {m_AirmassRange = null; return;} SetElementName(value, "AirmassRange");m_AirmassRange = value; }
		}

		[ElementInfoSeqPrimOptAttribute("Horizon", "", "IsValidHorizon", ConversionType.type_float, null, WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
		public float Horizon
		{
			get 
			{ 
				if (!m_IsValidHorizon) 
					throw new LtInvalidStateException("The Property Horizon is not valid. Set HorizonValid = true");

				return m_Horizon; 
			}
			set { m_IsValidHorizon = true; m_Horizon = value; }  //float
		}
		/// <summary>
		/// Same reset-then-flag sequence as IsValidExtinct, going through the Horizon setter.
		/// </summary>
		public bool IsValidHorizon
		{
			get { return m_IsValidHorizon;}
			set 
			{ 
				if (value != m_IsValidHorizon)
				{
					Horizon = 0;
					m_IsValidHorizon = value;
				}
			}
		}

		[ElementInfoSeqClsOptAttribute("HourAngleRange", "", XmlObjectBase.XmlElementType.Element, typeof(HourAngleRange))]
		public HourAngleRange HourAngleRange
		{
			get { return m_HourAngleRange; }
			set	{ if (value == null) {m_HourAngleRange = null; return;} SetElementName(value, "HourAngleRange");m_HourAngleRange = value; }
		}

		[ElementInfoSeqEnumOptAttribute("SkyCondition", "", "IsValidSkyCondition", typeof(Enumerations), "Schedule_SkyConditionFromString", "Schedule_SkyConditionToString")]
		public Enumerations.Schedule_SkyCondition SkyCondition
		{
			get 
			{ 
				if (!m_IsValidSkyCondition) 
					throw new LtInvalidStateException("The Property SkyCondition is not valid. Set SkyConditionValid = true");

				return m_SkyCondition; 
			}
			// Writes the value before the flag, the reverse of the float setters, but both end in
			// the same state.
			set { m_SkyCondition = value; m_IsValidSkyCondition = true; }
		}
		public bool IsValidSkyCondition
		{
			get { return m_IsValidSkyCondition;}
			set 
			{ 
				if (value != m_IsValidSkyCondition)
				{
					// The reset passes through the setter, which marks the value present, so the
					// flag is written last; turning it off leaves Excellent stored but unreadable.
					SkyCondition = Enumerations.Schedule_SkyCondition.Excellent;
					m_IsValidSkyCondition = value;
				}
			}
		}

		[ElementInfoSeqClsOptAttribute("Moon", "", XmlObjectBase.XmlElementType.Element, typeof(Moon))]
		public Moon Moon
		{
			get { return m_Moon; }
			// Same null and renaming rule as AirmassRange, using the element name Moon.
			set	{ if (value == null) {m_Moon = null; return;} SetElementName(value, "Moon");m_Moon = value; }
		}

		[ElementInfoSeqClsOptAttribute("TimeRange", "", XmlObjectBase.XmlElementType.Element, typeof(TimeRange))]
		public TimeRange TimeRange
		{
			get { return m_TimeRange; }
			set	{ if (value == null) {m_TimeRange = null; return;} SetElementName(value, "TimeRange");m_TimeRange = value; }
		}

		/// <summary>
		/// Held as an sbyte, so only -128 to 127 can be stored; no restriction check runs, so any
		/// such value is accepted.
		/// </summary>
		[ElementInfoSeqPrimOptAttribute("Priority", "", "IsValidPriority", ConversionType.type_byte, null, WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
		public sbyte Priority
		{
			get 
			{ 
				if (!m_IsValidPriority) 
					throw new LtInvalidStateException("The Property Priority is not valid. Set PriorityValid = true");

				return m_Priority; 
			}
			set { m_IsValidPriority = true; m_Priority = value; }  //sbyte
		}
		public bool IsValidPriority
		{
			get { return m_IsValidPriority;}
			set 
			{ 
				// Same sequence as the other IsValid setters: the setter reset marks the value
				// present, then the flag is set to the requested value.
				if (value != m_IsValidPriority)
				{
					Priority = 0;
					m_IsValidPriority = value;
				}
			}
		}

		public override string Namespace
		{
			get { return "";}
		}

		public override XmlObjectBase GetBase ()
		{
			return this;
		}
	}

	#endregion
	#region AirmassRange class 
	/// <summary>
	/// Mandatory Minimum and Maximum, each declared with a lower bound of 1.0 and no upper bound.
	/// Init writes zero directly, so a new instance holds values below that bound until both
	/// properties are set.
	/// </summary>
	[XmlObjectInfoAttribute( XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "AirmassRange", "", true, false)]
	public class AirmassRange : XmlCommonBase
	{
		protected float m_Minimum;
		protected float m_Maximum;
#region Constructors

		public AirmassRange():base()
		{
			_elementName = "AirmassRange";
			Init();
		}



		public AirmassRange( string elementName):base()
		{
			_elementName = elementName;
			Init();
		}
#endregion


		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Minimum = 0;
			m_Maximum = 0;

		}

		public override object Clone()
		{
			AirmassRange retVal = new AirmassRange(_elementName);
			retVal.m_Minimum = m_Minimum;
			retVal.m_Maximum = m_Maximum;
			return retVal;
		}

		protected override string TargetNamespace { get{ return ""; } }


		[ElementInfoSeqPrimMndAttribute("Minimum", "", ConversionType.type_float, null, WhitespaceRule.Collapse, "", -1, -1, "1.0", "", "", "", -1)]
		public float Minimum
		{
			get { return m_Minimum; }
			// The check runs with index 0 here and 1 for Maximum, each value on its own; nothing
			// here compares the two.
			set {CheckElementRestriction(0, value);m_Minimum = value; }  //float
		}



		[ElementInfoSeqPrimMndAttribute("Maximum", "", ConversionType.type_float, null, WhitespaceRule.Collapse, "", -1, -1, "1.0", "", "", "", -1)]
		public float Maximum
		{
			get { return m_Maximum; }
			set {CheckElementRestriction(1, value);m_Maximum = value; }  //float
		}



		public override string Namespace
		{
			get { return "";}
		}

		public override XmlObjectBase GetBase ()
		{
			return this;
		}
	}

	#endregion
	#region ID class 
	/// <summary>
	/// A text-only element with no child fields: its value lives in _elementText.
	/// </summary>
	[XmlObjectInfoAttribute( XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ID", "", true, false)]
	public class ID : XmlCommonBase
	{
		protected string _elementText;
#region Constructors

		public ID():base()
		{
			_elementName = "ID";
			Init();
		}



		public ID( string elementName):base()
		{
			_elementName = elementName;
			Init();
		}
#endregion


		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// Starts as an empty string rather than null.
			_elementText = "";
		}

		public override object Clone()
		{
			ID retVal = new ID(_elementName);
			retVal._elementText = _elementText;
			return retVal;
		}

		protected override string TargetNamespace { get{ return ""; } }


		/// <summary>
		/// The setter does no check, so null or any string is stored as given.
		/// </summary>
		public string Text
		{
			get { return _elementText; }
			set 
			{ 
				_elementText = value; 
			}
		}

		/// <summary>
		/// Both this and TargetNamespace return an empty string, so these elements carry no
		/// namespace.
		/// </summary>
		public override string Namespace
		{
			get { return "";}
		}

		/// <summary>
		/// Returns the instance itself as its XmlObjectBase view, as every class here does.
		/// </summary>
		public override XmlObjectBase GetBase ()
		{
			return this;
		}
	}

	#endregion
}
