/*
 * Represents a Position2D XML element in the VOEvent v1.1 namespace. It holds ten attributes, the
 * optional Name1 and Name2 string elements, a Value2 child element and an optional Error2Radius
 * child. Attribute and string-element values each pair with an IsValid flag. A getter throws while
 * the flag is false, and toggling a flag resets the value to a default. The two child objects have
 * no flag: Value2 is created by Init and must stay non-null through its setter, while Error2Radius
 * is present only when non-null. Clone copies scalars directly and clones each child through its
 * own Clone.
 */
using System;
using ALRINO.Scheduler.W3C.Schema;
using ALRINO.Scheduler.W3C.Schema.xlink;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.VOEventParser;

namespace ALRINO.Scheduler.VOEvent
{
	[XmlObjectInfo(XmlElementGroupType.None, XmlElementType.Element, "Position2D", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Position2D : XmlCommonBase
	{ 
		#region Properties

		/// <summary>
		/// Each string or enum value here is paired with a flag that records presence; an empty
		/// string with its flag true counts as present.
		/// </summary>
		protected bool m_IsValidId;
		protected string m_Id;
		protected bool m_IsValidIdref;
		protected string m_Idref;
		protected bool m_IsValidUcd; // Not required
		protected string m_Ucd;
		protected ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type m_Type;
		protected bool m_IsValidType;
		protected bool m_IsValidHref; // Not required
		protected string m_Href;
		protected bool m_IsValidID_type; // Not required
		protected string m_ID_type;
		protected bool m_IsValidIDREF_type; // Not required
		protected string m_IDREF_type;
		protected bool m_IsValidCoord_system_id; // Not required
		protected string m_Coord_system_id;
		protected bool m_IsValidFrame_id;
		protected string m_Frame_id;
		/// <summary>
		/// Init stores Deg but leaves the flag false, so Unit throws until a unit is assigned even
		/// though a value is held.
		/// </summary>
		protected Enumerations.PosUnitTypes m_Unit;
		protected bool m_IsValidUnit; // Not required
		/// <summary>
		/// Name1 and Name2 are child elements, not attributes, but follow the same value-and-flag
		/// pattern.
		/// </summary>
		protected bool m_IsValidName1; // Not required
		protected string m_Name1; // 0 minimum
		protected bool m_IsValidName2; // Not required
		protected string m_Name2; // 0 minimum
		/// <summary>
		/// The child objects carry no flag: presence is simply a non-null reference.
		/// </summary>
		protected Value2 m_Value2;
		protected Double1 m_Error2Radius; // Not required

		#endregion

		#region Constructors

		public Position2D()
		{
			_elementName = "Position2D";
			Init();
		}


		/// <summary>
		/// Lets the element appear under another tag name; Clone uses this constructor to keep the
		/// copy's tag.
		/// </summary>
		public Position2D(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Makes every attribute and string element absent except type, which is present as Simple.
		/// It then builds a fresh Value2 child and leaves Error2Radius null.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Id = "";
			m_IsValidId = false;
			m_Idref = "";
			m_IsValidIdref = false;
			m_Ucd = "";
			m_IsValidUcd = false;
			m_Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
			m_IsValidType = true;
			m_Href = "";
			m_IsValidHref = false;
			m_ID_type = "";
			m_IsValidID_type = false;
			m_IDREF_type = "";
			m_IsValidIDREF_type = false;
			m_Coord_system_id = "";
			m_IsValidCoord_system_id = false;
			m_Frame_id = "";
			m_IsValidFrame_id = false;
			m_Unit = Enumerations.PosUnitTypes.Deg;
			m_IsValidUnit = false;
			m_Name1 = "";
			m_IsValidName1 = false;
			m_Name2 = "";
			m_IsValidName2 = false;

			// Because Clone's constructor also runs Init, the Value2 created here is thrown away
			// when Clone replaces it with a cloned child.
			m_Value2 = new Value2("Value2");
			m_Error2Radius = null;
		}

		/// <summary>
		/// Scalars are copied as they are, and strings and enums cannot change. Each non-null child
		/// is cloned through its own Clone so the two trees share no child object, and a null child
		/// stays null.
		/// </summary>
		public override object Clone()
		{
			Position2D _Position2D = new Position2D(this._elementName);
			_Position2D.m_Id = m_Id;
			_Position2D.m_IsValidId = m_IsValidId;
			_Position2D.m_Idref = m_Idref;
			_Position2D.m_IsValidIdref = m_IsValidIdref;
			_Position2D.m_Ucd = m_Ucd;
			_Position2D.m_IsValidUcd = m_IsValidUcd;
			_Position2D.m_Type = m_Type;
			_Position2D.m_IsValidType = m_IsValidType;
			_Position2D.m_Href = m_Href;
			_Position2D.m_IsValidHref = m_IsValidHref;
			_Position2D.m_ID_type = m_ID_type;
			_Position2D.m_IsValidID_type = m_IsValidID_type;
			_Position2D.m_IDREF_type = m_IDREF_type;
			_Position2D.m_IsValidIDREF_type = m_IsValidIDREF_type;
			_Position2D.m_Coord_system_id = m_Coord_system_id;
			_Position2D.m_IsValidCoord_system_id = m_IsValidCoord_system_id;
			_Position2D.m_Frame_id = m_Frame_id;
			_Position2D.m_IsValidFrame_id = m_IsValidFrame_id;
			_Position2D.m_Unit = m_Unit;
			_Position2D.m_IsValidUnit = m_IsValidUnit;
			_Position2D.m_Name1 = m_Name1;
			_Position2D.m_IsValidName1 = m_IsValidName1;
			_Position2D.m_Name2 = m_Name2;
			_Position2D.m_IsValidName2 = m_IsValidName2;

			// XmlObject properties
			if (m_Value2 != null)
				_Position2D.m_Value2 = (Value2)m_Value2.Clone();
			else
				_Position2D.m_Value2 = null;
			if (m_Error2Radius != null)
				_Position2D.m_Error2Radius = (Double1)m_Error2Radius.Clone();
			else
				_Position2D.m_Error2Radius = null;

			return _Position2D;
		}

		#endregion // methods

		#region Definition properties

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		#endregion // Definition properties

		#region XSD properties

		/// <summary>
		/// Names the unprefixed attribute id, ties it to IsValidId by name and applies the collapse
		/// whitespace rule.
		/// </summary>
		[AttributeInfoPrimitive(@"id", @"", @"IsValidId", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Id
		{
			get
			{
				// Reading an absent attribute throws LtInvalidStateException rather than returning
				// the stored empty string.
				if (this.m_IsValidId == false)
					throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");
				return m_Id;
			}
			set
			{
				// Collapse trims the ends and shrinks inner whitespace runs to one space, so " x
				// y" becomes "x y".
				value = WhitespaceUtils.Collapse(value);
				m_IsValidId = true;
				m_Id = value;
			}
		}
		public bool IsValidId
		{
			get { return m_IsValidId; }
			// Only a change of state acts. The Id setter blanks the value and forces the flag
			// true, so the flag has to be written afterwards: true gives a present empty id, false
			// an absent one.
			set
			{
				if (value != m_IsValidId)
				{
					this.Id = "";
					m_IsValidId = value;
				}
			}
		}

		[AttributeInfoPrimitive(@"idref", @"", @"IsValidIdref", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Idref
		{
			get
			{
				if (this.m_IsValidIdref == false)
					throw new LtInvalidStateException("The Property idref is not valid. Set idrefValid = true");
				return m_Idref;
			}
			set
			{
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
					this.Idref = "";
					m_IsValidIdref = value;
				}
			}
		}

		/// <summary>
		/// ucd keeps its whitespace unchanged under the preserve rule.
		/// </summary>
		[AttributeInfoPrimitive(@"ucd", @"", @"IsValidUcd", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string Ucd
		{
			get
			{
				if (this.m_IsValidUcd == false)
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
					this.Ucd = "";
					m_IsValidUcd = value;
				}
			}
		}

		/// <summary>
		/// type is in the xlink namespace and converts through TypeFromString and TypeToString,
		/// with simple as its metadata default.
		/// </summary>
		[AttributeInfoEnum(@"type", @"http://www.w3.org/1999/xlink", @"IsValidType", typeof(ALRINO.Scheduler.W3C.Schema.xlink.Enumerations), "TypeFromString", "TypeToString", @"simple")]
		public ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type Type
		{
			get
			{
				if (this.m_IsValidType == false)
					throw new LtInvalidStateException("The Property type is not valid. Set typeValid = true");
				return m_Type;
			}
			set
			{
				m_Type = value;
				m_IsValidType = true;
			}
		}
		public bool IsValidType
		{
			get { return m_IsValidType; }
			set
			{
				// Toggling either way puts the value back to Simple, as Init does.
				if (value != m_IsValidType)
				{
					this.Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
					m_IsValidType = value;
				}
			}
		}

		/// <summary>
		/// href also belongs to the xlink namespace and uses the collapse rule.
		/// </summary>
		[AttributeInfoPrimitive(@"href", @"http://www.w3.org/1999/xlink", @"IsValidHref", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Href
		{
			get
			{
				if (this.m_IsValidHref == false)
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
				if (value != m_IsValidHref)
				{
					this.Href = "";
					m_IsValidHref = value;
				}
			}
		}

		/// <summary>
		/// ID_type and IDREF_type are unprefixed attributes that keep their whitespace.
		/// </summary>
		[AttributeInfoPrimitive(@"ID_type", @"", @"IsValidID_type", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string ID_type
		{
			get
			{
				if (this.m_IsValidID_type == false)
					throw new LtInvalidStateException("The Property ID_type is not valid. Set ID_typeValid = true");
				return m_ID_type;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidID_type = true;
				m_ID_type = value;
			}
		}
		public bool IsValidID_type
		{
			get { return m_IsValidID_type; }
			set
			{
				if (value != m_IsValidID_type)
				{
					this.ID_type = "";
					m_IsValidID_type = value;
				}
			}
		}

		[AttributeInfoPrimitive(@"IDREF_type", @"", @"IsValidIDREF_type", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string IDREF_type
		{
			get
			{
				if (this.m_IsValidIDREF_type == false)
					throw new LtInvalidStateException("The Property IDREF_type is not valid. Set IDREF_typeValid = true");
				return m_IDREF_type;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidIDREF_type = true;
				m_IDREF_type = value;
			}
		}
		public bool IsValidIDREF_type
		{
			get { return m_IsValidIDREF_type; }
			set
			{
				if (value != m_IsValidIDREF_type)
				{
					this.IDREF_type = "";
					m_IsValidIDREF_type = value;
				}
			}
		}

		/// <summary>
		/// coord_system_id keeps its whitespace, while frame_id below collapses it.
		/// </summary>
		[AttributeInfoPrimitive(@"coord_system_id", @"", @"IsValidCoord_system_id", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string Coord_system_id
		{
			get
			{
				if (this.m_IsValidCoord_system_id == false)
					throw new LtInvalidStateException("The Property coord_system_id is not valid. Set coord_system_idValid = true");
				return m_Coord_system_id;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidCoord_system_id = true;
				m_Coord_system_id = value;
			}
		}
		public bool IsValidCoord_system_id
		{
			get { return m_IsValidCoord_system_id; }
			set
			{
				// The Coord_system_id setter forces the flag true, so the requested state must be
				// assigned after it, or turning the flag off would not hold.
				if (value != m_IsValidCoord_system_id)
				{
					this.Coord_system_id = "";
					m_IsValidCoord_system_id = value;
				}
			}
		}

		[AttributeInfoPrimitive(@"frame_id", @"", @"IsValidFrame_id", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Frame_id
		{
			get
			{
				if (this.m_IsValidFrame_id == false)
					throw new LtInvalidStateException("The Property frame_id is not valid. Set frame_idValid = true");
				return m_Frame_id;
			}
			set
			{
				value = WhitespaceUtils.Collapse(value);
				m_IsValidFrame_id = true;
				m_Frame_id = value;
			}
		}
		public bool IsValidFrame_id
		{
			get { return m_IsValidFrame_id; }
			set
			{
				if (value != m_IsValidFrame_id)
				{
					this.Frame_id = "";
					m_IsValidFrame_id = value;
				}
			}
		}

		/// <summary>
		/// unit converts through PosUnitTypesFromString and PosUnitTypesToString on this
		/// namespace's Enumerations type and, unlike type, has no metadata default.
		/// </summary>
		[AttributeInfoEnum(@"unit", @"", @"IsValidUnit", typeof(ALRINO.Scheduler.VOEvent.Enumerations), "PosUnitTypesFromString", "PosUnitTypesToString", null)]
		public Enumerations.PosUnitTypes Unit
		{
			get
			{
				if (this.m_IsValidUnit == false)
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
				// Toggling either way resets the unit to Deg, the value Init stores.
				if (value != m_IsValidUnit)
				{
					this.Unit = Enumerations.PosUnitTypes.Deg;
					m_IsValidUnit = value;
				}
			}
		}

		/// <summary>
		/// Name1 is described by element metadata, not attribute metadata, and keeps its whitespace
		/// as given.
		/// </summary>
		[ElementInfoSeqPrimOpt(@"Name1", @"", @"IsValidName1", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string Name1
		{
			get
			{
				if (this.m_IsValidName1 == false)
					throw new LtInvalidStateException("The Property Name1 is not valid. Set Name1Valid = true");
				return m_Name1;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidName1 = true;
				m_Name1 = value;
			}
		}
		public bool IsValidName1
		{
			get { return m_IsValidName1; }
			set
			{
				// Same toggle order as the attributes: blank through the setter, which forces the
				// flag true, then write the requested flag.
				if (value != m_IsValidName1)
				{
					this.Name1 = "";
					m_IsValidName1 = value;
				}
			}
		}

		[ElementInfoSeqPrimOpt(@"Name2", @"", @"IsValidName2", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string Name2
		{
			get
			{
				if (this.m_IsValidName2 == false)
					throw new LtInvalidStateException("The Property Name2 is not valid. Set Name2Valid = true");
				return m_Name2;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidName2 = true;
				m_Name2 = value;
			}
		}
		public bool IsValidName2
		{
			get { return m_IsValidName2; }
			set
			{
				if (value != m_IsValidName2)
				{
					this.Name2 = "";
					m_IsValidName2 = value;
				}
			}
		}

		/// <summary>
		/// The metadata marks Value2 as a child element of type Value2, with a final argument of
		/// true.
		/// </summary>
		[ElementInfoSeqClsMnd(@"Value2", "", XmlElementType.Element, typeof(Value2), true)]
		public Value2 Value2
		{
			get { return m_Value2; }
			set
			{
				// Throw_IfPropertyIsNull is called with the incoming value and the name Value2
				// before anything is stored.
				Throw_IfPropertyIsNull(value, "Value2");
				if (value != null)
				{
					// The child is passed to SetElementName with the tag Value2, the same tag Init
					// uses, before it replaces the current child.
					SetElementName(value, "Value2");
				}
				m_Value2 = value;
			}
		}

		[ElementInfoSeqClsOpt(@"Error2Radius", "", XmlElementType.Element, typeof(Double1))]
		public Double1 Error2Radius
		{
			get { return m_Error2Radius; }
			set
			{
				// Assigning null removes the optional child; any other object is first passed to
				// SetElementName with the tag Error2Radius.
				if (value == null)
				{
					m_Error2Radius = null;
				}
				else
				{
					SetElementName(value, "Error2Radius");
					m_Error2Radius = value;
				}
			}
		}



		#region Group property definition

		/// <summary>
		/// Returns the same VOEvent v1.1 URI as TargetNamespace.
		/// </summary>
		public override string Namespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		#endregion

		#region Element base object

		/// <summary>
		/// Returns this object itself rather than a separate base instance.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}

		#endregion
		#endregion // XSD properties

    } // end of class Position2D

} // end of namespace
