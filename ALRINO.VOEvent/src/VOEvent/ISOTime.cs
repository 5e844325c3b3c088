/*
 * Represents an ISOTime XML element in the VOEvent v1.1 namespace: a text value plus seven
 * optional attributes (id, idref, ucd, type, href, ID_type, IDREF_type). Each attribute is stored
 * as a value and an IsValid flag. A getter throws while its flag is false. A setter applies the
 * attribute's whitespace rule and turns the flag on, and toggling an IsValid property resets the
 * value. Init sets the starting state for both constructors, Clone copies every field, and Text
 * has no flag.
 */
using System;
using ALRINO.Scheduler.W3C.Schema;
using ALRINO.Scheduler.W3C.Schema.xlink;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.VOEventParser;

namespace ALRINO.Scheduler.VOEvent
{
	[XmlObjectInfo(XmlElementGroupType.None, XmlElementType.Element, "ISOTime", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class ISOTime : XmlCommonBase
	{ 
		#region Properties

		/// <summary>
		/// The flag, not the value, records whether the attribute is present, so an empty string
		/// with the flag true is an attribute that is present but empty.
		/// </summary>
		protected bool m_IsValidId;
		protected string m_Id;
		protected bool m_IsValidIdref;
		protected string m_Idref;
		protected bool m_IsValidUcd; // Not required
		protected string m_Ucd;
		/// <summary>
		/// Unlike the other flags, m_IsValidType starts true in Init, so Type reads back as Simple
		/// on a new object without ever being set.
		/// </summary>
		protected ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type m_Type;
		protected bool m_IsValidType;
		protected bool m_IsValidHref; // Not required
		protected string m_Href;
		protected bool m_IsValidID_type; // Not required
		protected string m_ID_type;
		protected bool m_IsValidIDREF_type; // Not required
		protected string m_IDREF_type;

		// Element text only
		protected string _elementText;
		#endregion

		#region Constructors

		public ISOTime()
		{
			_elementName = "ISOTime";
			Init();
		}


		/// <summary>
		/// Lets the class stand for an element with another tag name; Clone uses it so the copy
		/// keeps this object's tag.
		/// </summary>
		public ISOTime(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		#endregion

		#region Methods
		/// <summary>
		/// Clears every string to empty and marks it absent, makes type present as Simple and
		/// empties the text. On a fresh object only Type and Text can be read without an exception.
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
			_elementText = "";
		}

		/// <summary>
		/// Init runs inside the constructor first, then every value and flag is overwritten from
		/// this object. All fields are strings, an enum or bools, so the copy and the original
		/// share nothing that can change.
		/// </summary>
		public override object Clone()
		{
			ISOTime _ISOTime = new ISOTime(this._elementName);
			_ISOTime.m_Id = m_Id;
			_ISOTime.m_IsValidId = m_IsValidId;
			_ISOTime.m_Idref = m_Idref;
			_ISOTime.m_IsValidIdref = m_IsValidIdref;
			_ISOTime.m_Ucd = m_Ucd;
			_ISOTime.m_IsValidUcd = m_IsValidUcd;
			_ISOTime.m_Type = m_Type;
			_ISOTime.m_IsValidType = m_IsValidType;
			_ISOTime.m_Href = m_Href;
			_ISOTime.m_IsValidHref = m_IsValidHref;
			_ISOTime.m_ID_type = m_ID_type;
			_ISOTime.m_IsValidID_type = m_IsValidID_type;
			_ISOTime.m_IDREF_type = m_IDREF_type;
			_ISOTime.m_IsValidIDREF_type = m_IsValidIDREF_type;
			_ISOTime._elementText = _elementText;
			return _ISOTime;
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
		/// The metadata names the attribute id with no namespace, ties it to IsValidId by name, and
		/// gives the collapse whitespace rule that the setter also applies.
		/// </summary>
		[AttributeInfoPrimitive(@"id", @"", @"IsValidId", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Id
		{
			get
			{
				// An absent attribute throws LtInvalidStateException instead of returning its
				// empty default, so callers check IsValidId first.
				if (this.m_IsValidId == false)
					throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");
				return m_Id;
			}
			set
			{
				// Under the XSD collapse rule, leading and trailing whitespace is dropped and
				// inner runs become one space, so "  a   b " is stored as "a b".
				value = WhitespaceUtils.Collapse(value);
				m_IsValidId = true;
				m_Id = value;
			}
		}
		public bool IsValidId
		{
			get { return m_IsValidId; }
			// Only a change of state does anything. The Id setter blanks the value and forces the
			// flag true, so the flag must be written after that call: true leaves a present empty
			// id, false an absent one. Setting the current state keeps the old value.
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
		/// ucd uses the preserve rule, so its whitespace is stored exactly as given, unlike id and
		/// idref.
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
		/// type sits in the xlink namespace. The metadata names TypeFromString and TypeToString on
		/// the xlink Enumerations type as converters and gives simple as the default.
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
				// Toggling in either direction resets the value to Simple, the same value Init
				// uses.
				if (value != m_IsValidType)
				{
					this.Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
					m_IsValidType = value;
				}
			}
		}

		/// <summary>
		/// href is also an xlink-namespace attribute but, like id, uses the collapse rule.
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
		/// ID_type and IDREF_type are plain attributes with no namespace that keep their whitespace
		/// as given.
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

		#region Element text only property

		/// <summary>
		/// Element content is unguarded and not normalised, so it returns whatever was last
		/// assigned, including null.
		/// </summary>
		public string Text
		{
			get { return _elementText; }
			set { _elementText = value; }
		}
		#endregion

		#region Group property definition

		/// <summary>
		/// Returns the same VOEvent v1.1 URI as TargetNamespace; GetBase below returns this object
		/// itself.
		/// </summary>
		public override string Namespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		#endregion

		#region Element base object

		public override XmlObjectBase GetBase()
		{
			return this;
		}

		#endregion

		#endregion // XSD properties

    } // end of class ISOTime

} // end of namespace
