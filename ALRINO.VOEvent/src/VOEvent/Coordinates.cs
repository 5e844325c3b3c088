/*
 * Represents one VOEvent Coordinates element as an object, for reading and writing that element as
 * XML. Most attributes are a value paired with a validity flag: the getter throws while the flag
 * is false, and the flag is what tells an absent attribute from an empty one. The Time, Position2D
 * and Position3D child elements are optional and are null when absent. Both constructors set the
 * element name and then call Init, which resets every field. Clone gives a separate copy that
 * shares no child element with the original.
 */
using System;
using LiquidTechnologies.Runtime.Net20;

namespace ALRINO.Scheduler
{
	namespace VOEvent
	{
		[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.All, XmlObjectBase.XmlElementType.Element, "Coordinates", "http://www.ivoa.net/xml/VOEvent/v1.1",  true, false)]
		public class Coordinates : ALRINO.Scheduler.VOEventParser.XmlCommonBase
		{
			/// <summary>
			/// Each m_IsValidX flag records whether the paired m_X value is present; the public
			/// setters turn it on and the IsValidX properties can turn it off.
			/// </summary>
			protected bool m_IsValidId;
			protected string m_Id;
			protected bool m_IsValidIdref;
			protected string m_Idref;
			protected bool m_IsValidUcd;
			protected string m_Ucd;
			/// <summary>
			/// Unlike the other flagged attributes, type starts out valid, holding Simple.
			/// </summary>
			protected ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type m_Type;
			protected bool m_IsValidType;
			protected bool m_IsValidHref;
			protected string m_Href;
			protected bool m_IsValidID_type;
			protected string m_ID_type;
			protected bool m_IsValidIDREF_type;
			protected string m_IDREF_type;
			/// <summary>
			/// coord_system_id has no validity flag, so it can always be read and starts as an
			/// empty string.
			/// </summary>
			protected string m_Coord_system_id;
			protected Time m_Time;
			protected Position2D m_Position2D;
			protected Position3D m_Position3D;

			public Coordinates() : base()
			{
				_elementName = "Coordinates";
				Init();
			}

			/// <summary>
			/// Lets the caller choose the element name, while every field still gets the same reset
			/// as with the default constructor.
			/// </summary>
			public Coordinates(string elementName) : base()
			{
				_elementName = elementName;
				Init();
			}

			protected override void Init()
			{
				// Every Init sets the static Registration.iRegistrationIndicator to 0, so building
				// any instance resets that shared value.
				ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;
				m_Id = "";
				m_IsValidId = false;
				m_Idref = "";
				m_IsValidIdref = false;
				m_Ucd = "";
				m_IsValidUcd = false;
				// Setting Simple and marking it valid means reading Type on a new object returns
				// Simple instead of throwing; this matches the "simple" default in the Type
				// attribute metadata.
				m_Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
				m_IsValidType = true;
				m_Href = "";
				m_IsValidHref = false;
				m_ID_type = "";
				m_IsValidID_type = false;
				m_IDREF_type = "";
				m_IsValidIDREF_type = false;
				m_Coord_system_id = "";
				m_Time = null;
				m_Position2D = null;
				m_Position3D = null;
			}
			
			public override object Clone()
			{
				// The constructor runs Init first, and every field is then overwritten from this
				// instance.
				Coordinates tempObject =  new Coordinates(_elementName);
				tempObject.m_Id = m_Id;
				tempObject.m_IsValidId = m_IsValidId;
				tempObject.m_Idref = m_Idref;
				tempObject.m_IsValidIdref = m_IsValidIdref;
				tempObject.m_Ucd = m_Ucd;
				tempObject.m_IsValidUcd = m_IsValidUcd;
				tempObject.m_Type = m_Type;
				tempObject.m_IsValidType = m_IsValidType;
				tempObject.m_Href = m_Href;
				tempObject.m_IsValidHref = m_IsValidHref;
				tempObject.m_ID_type = m_ID_type;
				tempObject.m_IsValidID_type = m_IsValidID_type;
				tempObject.m_IDREF_type = m_IDREF_type;
				tempObject.m_IsValidIDREF_type = m_IsValidIDREF_type;
				tempObject.m_Coord_system_id = m_Coord_system_id;
				// Each child is set to null and then replaced with its own Clone when present, so
				// changing a child of the copy never changes the original.
				tempObject.m_Time=null;
				if(m_Time!=null)
				{
					tempObject.m_Time = (Time)m_Time.Clone();
				}
				tempObject.m_Position2D=null;
				if(m_Position2D!=null)
				{
					tempObject.m_Position2D = (Position2D)m_Position2D.Clone();
				}
				tempObject.m_Position3D=null;
				if(m_Position3D!=null)
				{
					tempObject.m_Position3D = (Position3D)m_Position3D.Clone();
				}

				return tempObject;
			}
			
								protected override string TargetNamespace
								{
									get
									{
										return "http://www.ivoa.net/xml/VOEvent/v1.1";
									}
								}
			/// <summary>
			/// The arguments give the XML attribute name, an empty namespace, the name of the
			/// property holding its validity flag, and the Collapse whitespace rule.
			/// </summary>
			[AttributeInfoPrimitive("id","","IsValidId",Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Collapse,null,"",-1,-1,"","","","",-1)]
			public string Id
			{
				get
				{
					if(!m_IsValidId)
					{
						// Throwing here, rather than returning "", keeps an unset attribute apart
						// from one set to an empty string.
						throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");
					}
					return m_Id;
				}
				set
				{
				// The value is normalized with Collapse before it is stored, and assigning it
				// always marks the attribute present.
				value = WhitespaceUtils.Collapse(value);
					m_IsValidId = true;
					m_Id = value;
				}
			}
			
			public bool IsValidId
			{
				get
				{
					return m_IsValidId;
				}
				set
				{
					// Only a real change does anything: Id = "" clears the value and sets the flag
					// to true, and then the requested flag is stored. Turning the flag off
					// discards the old text, and turning it on gives an empty but present id.
					if(value !=m_IsValidId)
					{
						Id = "";
						m_IsValidId = value;
					}
				}
			}
			[AttributeInfoPrimitive("idref","","IsValidIdref",Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Collapse,null,"",-1,-1,"","","","",-1)]
			public string Idref
			{
				get
				{
					if(!m_IsValidIdref)
					{
						throw new LtInvalidStateException("The Property idref is not valid. Set idrefValid = true");
					}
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
				get
				{
					return m_IsValidIdref;
				}
				set
				{
					if(value !=m_IsValidIdref)
					{
						Idref = "";
						m_IsValidIdref = value;
					}
				}
			}
			/// <summary>
			/// ucd uses the Preserve rule, so its text is stored without the collapsing applied to
			/// id, idref and href.
			/// </summary>
			[AttributeInfoPrimitive("ucd","","IsValidUcd",Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Preserve,null,"",-1,-1,"","","","",-1)]
			public string Ucd
			{
				get
				{
					if(!m_IsValidUcd)
					{
						throw new LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");
					}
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
				get
				{
					return m_IsValidUcd;
				}
				set
				{
					if(value !=m_IsValidUcd)
					{
						Ucd = "";
						m_IsValidUcd = value;
					}
				}
			}
		/// <summary>
		/// type lives in the xlink namespace and is converted between text and enum through
		/// TypeFromString and TypeToString.
		/// </summary>
		[AttributeInfoEnum("type","http://www.w3.org/1999/xlink","IsValidType",typeof(ALRINO.Scheduler.W3C.Schema.xlink.Enumerations),"TypeFromString","TypeToString","simple")]
			public ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type Type
			{
				get
				{
					if(!m_IsValidType)
					{
						throw new LtInvalidStateException("The Property type is not valid. Set typeValid = true");
					}
					return m_Type;
				}
				set
				{
					// Unlike the string attributes, no whitespace rule applies to an enum value.
					m_Type = value;
					m_IsValidType = true;
				}
			}
			
			public bool IsValidType
			{
				get
				{
					return m_IsValidType;
				}
				set
				{
					if(value !=m_IsValidType)
					{
						// This follows the same pattern as the string flags: the value goes back
						// to Simple before the new flag is stored.
						Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
						m_IsValidType = value;
					}
				}
			}
			/// <summary>
			/// href is also in the xlink namespace, and it is collapsed like id.
			/// </summary>
			[AttributeInfoPrimitive("href","http://www.w3.org/1999/xlink","IsValidHref",Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Collapse,null,"",-1,-1,"","","","",-1)]
			public string Href
			{
				get
				{
					if(!m_IsValidHref)
					{
						throw new LtInvalidStateException("The Property href is not valid. Set hrefValid = true");
					}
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
				get
				{
					return m_IsValidHref;
				}
				set
				{
					if(value !=m_IsValidHref)
					{
						Href = "";
						m_IsValidHref = value;
					}
				}
			}
			[AttributeInfoPrimitive("ID_type","","IsValidID_type",Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Preserve,null,"",-1,-1,"","","","",-1)]
			public string ID_type
			{
				get
				{
					if(!m_IsValidID_type)
					{
						throw new LtInvalidStateException("The Property ID_type is not valid. Set ID_typeValid = true");
					}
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
				get
				{
					return m_IsValidID_type;
				}
				set
				{
					if(value !=m_IsValidID_type)
					{
						ID_type = "";
						m_IsValidID_type = value;
					}
				}
			}
			[AttributeInfoPrimitive("IDREF_type","","IsValidIDREF_type",Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Preserve,null,"",-1,-1,"","","","",-1)]
			public string IDREF_type
			{
				get
				{
					if(!m_IsValidIDREF_type)
					{
						throw new LtInvalidStateException("The Property IDREF_type is not valid. Set IDREF_typeValid = true");
					}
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
				get
				{
					return m_IsValidIDREF_type;
				}
				set
				{
					if(value !=m_IsValidIDREF_type)
					{
						IDREF_type = "";
						m_IsValidIDREF_type = value;
					}
				}
			}
			/// <summary>
			/// This metadata names no validity property, which fits the missing flag for this
			/// attribute.
			/// </summary>
			[AttributeInfoPrimitive("coord_system_id","",Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Preserve,null,"",-1,-1,"","","","",-1)]
			public string Coord_system_id
			{
				get
				{
					return m_Coord_system_id;
				}
				set
				{
				value = WhitespaceUtils.Preserve(value);
					m_Coord_system_id = value;
				}
			}
			/// <summary>
			/// This marks Time as an optional child element of the Coordinates element.
			/// </summary>
			[ElementInfoAllClsOpt("Time", "", XmlObjectBase.XmlElementType.Element, typeof(Time))]
			public Time Time
			{
				get
				{
					return m_Time;

				}
				set
				{
					// Assigning null simply removes the child, with no call to SetElementName.
					if(value==null)
					{
						m_Time = null;
						return;
					}
					// The child is stamped with the element name "Time" before it is stored,
					// whatever name it was built with.
					SetElementName(value, "Time");
					m_Time = value;
				}
			}
			[ElementInfoAllClsOpt("Position2D", "", XmlObjectBase.XmlElementType.Element, typeof(Position2D))]
			public Position2D Position2D
			{
				get
				{
					return m_Position2D;

				}
				set
				{
					if(value==null)
					{
						m_Position2D = null;
						return;
					}
					// As with Time, the child is given the name "Position2D" before it is stored.
					SetElementName(value, "Position2D");
					m_Position2D = value;
				}
			}
			[ElementInfoAllClsOpt("Position3D", "", XmlObjectBase.XmlElementType.Element, typeof(Position3D))]
			public Position3D Position3D
			{
				get
				{
					return m_Position3D;

				}
				set
				{
					if(value==null)
					{
						m_Position3D = null;
						return;
					}
					// As with Time, the child is given the name "Position3D" before it is stored.
					SetElementName(value, "Position3D");
					m_Position3D = value;
				}
			}
						/// <summary>
						/// This returns the same VOEvent v1.1 namespace as TargetNamespace and the
						/// class-level metadata.
						/// </summary>
						public override string Namespace
						{
							get
							{
								return "http://www.ivoa.net/xml/VOEvent/v1.1";
							}
						}

			/// <summary>
			/// This returns the instance itself, since it is already the XmlObjectBase.
			/// </summary>
			public override XmlObjectBase GetBase()
			{
				return this;
			}
		}
	}
}
