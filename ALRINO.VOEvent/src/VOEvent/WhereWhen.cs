/*
 * Models the VOEvent WhereWhen tree. WhereWhen holds an optional ObsDataLocation, which holds two
 * optional Location objects, one for the observatory and one for the observation. Each Location
 * pairs an optional CoordinateSystem and optional Coordinates with an id attribute. Time, Value2
 * and Value3 are further nodes: a unit-tagged time instant, and two- or three-component values
 * built from Double1 children. Element setters store null directly and otherwise call
 * SetElementName with the slot's name first. Attribute getters throw while their IsValid flag is
 * false. Clone on every class keeps the element name, copies attributes and clones non-null
 * children.
 */
using System;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.VOEventParser;

namespace ALRINO.Scheduler.VOEvent
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "WhereWhen", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class WhereWhen : XmlCommonBase
	{
		protected ObsDataLocation m_ObsDataLocation;

		public WhereWhen() : base()
		{
			_elementName = "WhereWhen";
			Init();
		}

		public WhereWhen(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_ObsDataLocation = null;
		}

		public override object Clone()
		{
			WhereWhen retVal = new WhereWhen(_elementName);
			// The new instance already has a null slot from Init; a present child is cloned
			// through its own Clone.
			retVal.m_ObsDataLocation = null;
			if (m_ObsDataLocation != null)
			{
				retVal.m_ObsDataLocation = (ObsDataLocation)m_ObsDataLocation.Clone();
			}
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		[ElementInfoSeqClsOpt("ObsDataLocation", "", XmlObjectBase.XmlElementType.Element, typeof(ObsDataLocation))]
		public ObsDataLocation ObsDataLocation
		{
			get { return m_ObsDataLocation; }
			set
			{
				// Null goes straight to the field without SetElementName, so clearing is always
				// allowed.
				if (value == null)
				{
					m_ObsDataLocation = null;
					return;
				}
				SetElementName(value, "ObsDataLocation");
				m_ObsDataLocation = value;
			}
		}

		/// <summary>
		/// Namespace and TargetNamespace return the same VOEvent namespace string on every class in
		/// this file.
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

	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ObsDataLocation", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class ObsDataLocation : XmlCommonBase
	{
		/// <summary>
		/// Both slots hold the same Location type. The property used decides which name,
		/// ObservatoryLocation or ObservationLocation, is passed to SetElementName; the object
		/// itself does not.
		/// </summary>
		protected Location m_ObservatoryLocation;
		protected Location m_ObservationLocation;

		public ObsDataLocation() : base()
		{
			_elementName = "ObsDataLocation";
			Init();
		}

		public ObsDataLocation(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_ObservatoryLocation = null;
			m_ObservationLocation = null;
		}

		public override object Clone()
		{
			// Each Location is cloned only if present, so a missing observatory or observation
			// location stays null in the copy.
			ObsDataLocation retVal = new ObsDataLocation(_elementName);
			retVal.m_ObservatoryLocation = null;
			if (m_ObservatoryLocation != null)
			{
				retVal.m_ObservatoryLocation = (Location)m_ObservatoryLocation.Clone();
			}
			retVal.m_ObservationLocation = null;
			if (m_ObservationLocation != null)
			{
				retVal.m_ObservationLocation = (Location)m_ObservationLocation.Clone();
			}
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		[ElementInfoSeqClsOpt("ObservatoryLocation", "", XmlObjectBase.XmlElementType.Element, typeof(Location))]
		public Location ObservatoryLocation
		{
			get { return m_ObservatoryLocation; }
			set
			{
				if (value == null)
				{
					m_ObservatoryLocation = null;
					return;
				}
				SetElementName(value, "ObservatoryLocation");
				m_ObservatoryLocation = value;
			}
		}

		[ElementInfoSeqClsOpt("ObservationLocation", "", XmlObjectBase.XmlElementType.Element, typeof(Location))]
		public Location ObservationLocation
		{
			get { return m_ObservationLocation; }
			set
			{
				if (value == null)
				{
					m_ObservationLocation = null;
					return;
				}
				SetElementName(value, "ObservationLocation");
				m_ObservationLocation = value;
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

	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Location", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Location : XmlCommonBase
	{
		/// <summary>
		/// The id attribute is absent until Id is written. The two element slots are independent,
		/// optional children.
		/// </summary>
		protected bool m_IsValidId;
		protected string m_Id;
		protected CoordinateSystem m_AstroCoordSystem;
		protected Coordinates m_AstroCoords;

		public Location() : base()
		{
			_elementName = "Location";
			Init();
		}

		public Location(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Id = "";
			m_IsValidId = false;
			m_AstroCoordSystem = null;
			m_AstroCoords = null;
		}

		public override object Clone()
		{
			Location retVal = new Location(_elementName);
			// The id text and its flag are copied together, so an absent id stays absent in the
			// copy. Both element children are cloned only when present.
			retVal.m_Id = m_Id;
			retVal.m_IsValidId = m_IsValidId;
			retVal.m_AstroCoordSystem = null;
			if (m_AstroCoordSystem != null)
			{
				retVal.m_AstroCoordSystem = (CoordinateSystem)m_AstroCoordSystem.Clone();
			}
			retVal.m_AstroCoords = null;
			if (m_AstroCoords != null)
			{
				retVal.m_AstroCoords = (Coordinates)m_AstroCoords.Clone();
			}
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		/// <summary>
		/// The id attribute has no namespace and uses the Collapse rule. The IsValidId name in the
		/// attribute ties it to the flag property below.
		/// </summary>
		[AttributeInfoPrimitive("id", "", "IsValidId", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Id
		{
			get
			{
				if (!m_IsValidId)
					throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");
				return m_Id;
			}
			set
			{
				// Ids are whitespace-collapsed on write, so " loc 1 " is stored as "loc 1".
				value = WhitespaceUtils.Collapse(value);
				m_IsValidId = true;
				m_Id = value;
			}
		}
		public bool IsValidId
		{
			get { return m_IsValidId; }
			set
			{
				// On a change, this writes "" through Id, which sets the flag, and then replaces
				// the flag with the requested value. So false both clears the text and marks the
				// id absent.
				if (value != m_IsValidId)
				{
					Id = "";
					m_IsValidId = value;
				}
			}
		}

		/// <summary>
		/// The system child goes under the name AstroCoordSystem even though its class is
		/// CoordinateSystem. SetElementName receives that string, not the type name.
		/// </summary>
		[ElementInfoSeqClsOpt("AstroCoordSystem", "", XmlObjectBase.XmlElementType.Element, typeof(CoordinateSystem))]
		public CoordinateSystem AstroCoordSystem
		{
			get { return m_AstroCoordSystem; }
			set
			{
				if (value == null)
				{
					m_AstroCoordSystem = null;
					return;
				}
				SetElementName(value, "AstroCoordSystem");
				m_AstroCoordSystem = value;
			}
		}

		/// <summary>
		/// Likewise, the Coordinates child goes under the name AstroCoords.
		/// </summary>
		[ElementInfoSeqClsOpt("AstroCoords", "", XmlObjectBase.XmlElementType.Element, typeof(Coordinates))]
		public Coordinates AstroCoords
		{
			get { return m_AstroCoords; }
			set
			{
				if (value == null)
				{
					m_AstroCoords = null;
					return;
				}
				SetElementName(value, "AstroCoords");
				m_AstroCoords = value;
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

	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "CoordinateSystem", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class CoordinateSystem : XmlCommonBase
	{
		/// <summary>
		/// There are four attributes, two of which, type and href, are declared in the xlink
		/// namespace. Each one has a presence flag.
		/// </summary>
		protected bool m_IsValidId;
		protected string m_Id;
		protected bool m_IsValidIdref;
		protected string m_Idref;
		protected bool m_IsValidType;
		protected ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type m_Type;
		protected bool m_IsValidHref;
		protected string m_Href;

		public CoordinateSystem() : base()
		{
			_elementName = "CoordinateSystem";
			Init();
		}

		public CoordinateSystem(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Id = "";
			m_IsValidId = false;
			m_Idref = "";
			m_IsValidIdref = false;
			// Unlike every other attribute in this file, type starts present, as Simple, so a new
			// CoordinateSystem can read Type without throwing. id, idref and href start absent.
			m_Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
			m_IsValidType = true;
			m_Href = "";
			m_IsValidHref = false;
		}

		public override object Clone()
		{
			CoordinateSystem retVal = new CoordinateSystem(_elementName);
			retVal.m_Id = m_Id;
			retVal.m_IsValidId = m_IsValidId;
			retVal.m_Idref = m_Idref;
			retVal.m_IsValidIdref = m_IsValidIdref;
			// The enum and its flag are copied directly, so a type cleared with IsValidType =
			// false stays cleared in the copy.
			retVal.m_Type = m_Type;
			retVal.m_IsValidType = m_IsValidType;
			retVal.m_Href = m_Href;
			retVal.m_IsValidHref = m_IsValidHref;
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		[AttributeInfoPrimitive("id", "", "IsValidId", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Id
		{
			get
			{
				if (!m_IsValidId)
					throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");
				return m_Id;
			}
			set
			{
				// id is collapsed before it is stored. Writing any string, even an empty one,
				// marks it present.
				value = WhitespaceUtils.Collapse(value);
				m_IsValidId = true;
				m_Id = value;
			}
		}
		public bool IsValidId
		{
			get { return m_IsValidId; }
			set
			{
				if (value != m_IsValidId)
				{
					Id = "";
					m_IsValidId = value;
				}
			}
		}

		[AttributeInfoPrimitive("idref", "", "IsValidIdref", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Idref
		{
			get
			{
				if (!m_IsValidIdref)
					throw new LtInvalidStateException("The Property idref is not valid. Set idrefValid = true");
				return m_Idref;
			}
			set
			{
				// idref is collapsed like id; nothing here checks it against any id.
				value = WhitespaceUtils.Collapse(value);
				m_IsValidIdref = true;
				m_Idref = value;
			}
		}
		public bool IsValidIdref
		{
			get { return m_IsValidIdref; }
			set
			{
				if (value != m_IsValidIdref)
				{
					Idref = "";
					m_IsValidIdref = value;
				}
			}
		}

		/// <summary>
		/// The attribute names TypeFromString and TypeToString in the xlink Enumerations class,
		/// whose only member has the text "simple".
		/// </summary>
		[AttributeInfoEnum("type", "http://www.w3.org/1999/xlink", "IsValidType", typeof(ALRINO.Scheduler.W3C.Schema.xlink.Enumerations), "TypeFromString", "TypeToString", "simple")]
		public ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type Type
		{
			get
			{
				if (!m_IsValidType)
					throw new LtInvalidStateException("The Property type is not valid. Set typeValid = true");
				return m_Type;
			}
			set
			{
				// There is no whitespace step because the value is an enum with Simple as its only
				// member, so writing it only sets the flag.
				m_Type = value;
				m_IsValidType = true;
			}
		}
		public bool IsValidType
		{
			get { return m_IsValidType; }
			set
			{
				if (value != m_IsValidType)
				{
					// Any change of the flag resets the value to Simple, so setting IsValidType =
					// true after clearing it gives Simple again.
					Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
					m_IsValidType = value;
				}
			}
		}

		/// <summary>
		/// href is in the xlink namespace alongside type and is whitespace-collapsed on write, like
		/// id.
		/// </summary>
		[AttributeInfoPrimitive("href", "http://www.w3.org/1999/xlink", "IsValidHref", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Href
		{
			get
			{
				if (!m_IsValidHref)
					throw new LtInvalidStateException("The Property href is not valid. Set hrefValid = true");
				return m_Href;
			}
			set
			{
				value = WhitespaceUtils.Collapse(value);
				m_IsValidHref = true;
				m_Href = value;
			}
		}
		public bool IsValidHref
		{
			get { return m_IsValidHref; }
			set
			{
				// This toggles like IsValidId: on a change, the text becomes "" and the flag takes
				// the requested value.
				if (value != m_IsValidHref)
				{
					Href = "";
					m_IsValidHref = value;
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

	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Time", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Time : XmlCommonBase
	{
		/// <summary>
		/// Unit starts absent with S stored, so reading Unit throws until it is written.
		/// TimeInstant is an optional child.
		/// </summary>
		protected bool m_IsValidUnit;
		protected Enumerations.TimeUnitTypes m_Unit;
		protected TimeInstant m_TimeInstant;

		public Time() : base()
		{
			_elementName = "Time";
			Init();
		}

		public Time(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Unit = Enumerations.TimeUnitTypes.S;
			m_IsValidUnit = false;
			m_TimeInstant = null;
		}

		public override object Clone()
		{
			Time retVal = new Time(_elementName);
			retVal.m_Unit = m_Unit;
			retVal.m_IsValidUnit = m_IsValidUnit;
			retVal.m_TimeInstant = null;
			// When present, the TimeInstant child is cloned, and its Clone in turn clones
			// whichever of ISOTime, JDTime and MJDTime are set.
			if (m_TimeInstant != null)
			{
				retVal.m_TimeInstant = (TimeInstant)m_TimeInstant.Clone();
			}
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		/// <summary>
		/// The attribute names the TimeUnitTypes converters, whose texts are s, d, a, yr and cy.
		/// "h" belongs only to VelTimeUnitTypes, and TimeUnitTypesFromString throws on it.
		/// </summary>
		[AttributeInfoEnum("unit", "", "IsValidUnit", typeof(Enumerations), "TimeUnitTypesFromString", "TimeUnitTypesToString", null)]
		public Enumerations.TimeUnitTypes Unit
		{
			get
			{
				if (!m_IsValidUnit)
					throw new LtInvalidStateException("The Property unit is not valid. Set unitValid = true");
				return m_Unit;
			}
			set
			{
				m_Unit = value;
				m_IsValidUnit = true;
			}
		}
		public bool IsValidUnit
		{
			get { return m_IsValidUnit; }
			set
			{
				if (value != m_IsValidUnit)
				{
					// Any change of the flag first stores S, so clearing and then re-enabling the
					// unit gives S, not the earlier unit.
					Unit = Enumerations.TimeUnitTypes.S;
					m_IsValidUnit = value;
				}
			}
		}

		[ElementInfoSeqClsOpt("TimeInstant", "", XmlObjectBase.XmlElementType.Element, typeof(TimeInstant))]
		public TimeInstant TimeInstant
		{
			get { return m_TimeInstant; }
			set
			{
				if (value == null)
				{
					m_TimeInstant = null;
					return;
				}
				SetElementName(value, "TimeInstant");
				m_TimeInstant = value;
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

	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Value2", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Value2 : XmlCommonBase
	{
		/// <summary>
		/// These are two optional Double1 components, stored independently so that either may be
		/// null on its own. The setters pass C1 and C2 to SetElementName.
		/// </summary>
		protected Double1 m_C1;
		protected Double1 m_C2;

		public Value2() : base()
		{
			_elementName = "Value2";
			Init();
		}

		public Value2(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_C1 = null;
			m_C2 = null;
		}

		public override object Clone()
		{
			// Components are cloned separately, so a Value2 with only C1 gives a copy with only
			// C1.
			Value2 retVal = new Value2(_elementName);
			retVal.m_C1 = null;
			if (m_C1 != null)
			{
				retVal.m_C1 = (Double1)m_C1.Clone();
			}
			retVal.m_C2 = null;
			if (m_C2 != null)
			{
				retVal.m_C2 = (Double1)m_C2.Clone();
			}
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		[ElementInfoSeqClsOpt("C1", "", XmlObjectBase.XmlElementType.Element, typeof(Double1))]
		public Double1 C1
		{
			get { return m_C1; }
			set
			{
				if (value == null)
				{
					m_C1 = null;
					return;
				}
				// Null clears only C1 and leaves C2 untouched. This differs from the choice
				// classes, where a null clears every branch.
				SetElementName(value, "C1");
				m_C1 = value;
			}
		}

		[ElementInfoSeqClsOpt("C2", "", XmlObjectBase.XmlElementType.Element, typeof(Double1))]
		public Double1 C2
		{
			get { return m_C2; }
			set
			{
				if (value == null)
				{
					m_C2 = null;
					return;
				}
				SetElementName(value, "C2");
				m_C2 = value;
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

	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Value3", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Value3 : XmlCommonBase
	{
		/// <summary>
		/// This follows the same pattern as Value2 with a third component. Nothing checks that all
		/// three are set, so partial values are kept as they are.
		/// </summary>
		protected Double1 m_C1;
		protected Double1 m_C2;
		protected Double1 m_C3;

		public Value3() : base()
		{
			_elementName = "Value3";
			Init();
		}

		public Value3(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_C1 = null;
			m_C2 = null;
			m_C3 = null;
		}

		public override object Clone()
		{
			Value3 retVal = new Value3(_elementName);
			retVal.m_C1 = null;
			if (m_C1 != null)
			{
				retVal.m_C1 = (Double1)m_C1.Clone();
			}
			retVal.m_C2 = null;
			if (m_C2 != null)
			{
				retVal.m_C2 = (Double1)m_C2.Clone();
			}
			retVal.m_C3 = null;
			if (m_C3 != null)
			{
				retVal.m_C3 = (Double1)m_C3.Clone();
			}
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		[ElementInfoSeqClsOpt("C1", "", XmlObjectBase.XmlElementType.Element, typeof(Double1))]
		public Double1 C1
		{
			get { return m_C1; }
			set
			{
				if (value == null)
				{
					m_C1 = null;
					return;
				}
				SetElementName(value, "C1");
				m_C1 = value;
			}
		}

		[ElementInfoSeqClsOpt("C2", "", XmlObjectBase.XmlElementType.Element, typeof(Double1))]
		public Double1 C2
		{
			get { return m_C2; }
			set
			{
				if (value == null)
				{
					m_C2 = null;
					return;
				}
				SetElementName(value, "C2");
				m_C2 = value;
			}
		}

		/// <summary>
		/// C3 gets the same null and SetElementName handling as C1 and C2.
		/// </summary>
		[ElementInfoSeqClsOpt("C3", "", XmlObjectBase.XmlElementType.Element, typeof(Double1))]
		public Double1 C3
		{
			get { return m_C3; }
			set
			{
				if (value == null)
				{
					m_C3 = null;
					return;
				}
				SetElementName(value, "C3");
				m_C3 = value;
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
