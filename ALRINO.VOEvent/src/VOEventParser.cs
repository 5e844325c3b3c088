using System;
using LiquidTechnologies.Runtime.Net20;

namespace ALRINO.Scheduler
{
	namespace VOEvent
	{
		/// <summary>
		/// The free-text body is kept apart from the format attribute and is never null after Init.
		/// </summary>
		[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Description", "http://www.ivoa.net/xml/VOEvent/v1.1",  true, false)]
		public class Description : ALRINO.Scheduler.VOEventParser.XmlCommonBase
		{
			protected bool m_IsValidFormat;
			protected string m_Format;
			protected string _elementText;

			public Description() : base()
			{
				_elementName = "Description";
				Init();
			}

			public Description(string elementName) : base()
			{
				_elementName = elementName;
				Init();
			}

			protected override void Init()
			{
				// Every Init resets the shared registration indicator, so building any of these
				// types touches that static state as a side effect.
				ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;
				m_Format = Conversions.stringFromString("text/plain", WhitespaceUtils.WhitespaceRule.Collapse);
				m_IsValidFormat = true;

				_elementText = "";
			}
			
			/// <summary>
			/// The format flag is copied with the value, so the copy reports the same presence
			/// state as the source.
			/// </summary>
			public override object Clone()
			{
				Description tempObject =  new Description(_elementName);
				tempObject.m_Format = m_Format;
				tempObject.m_IsValidFormat = m_IsValidFormat;

				tempObject._elementText = _elementText;

				return tempObject;
			}
			
								protected override string TargetNamespace
								{
									get
									{
										return "http://www.ivoa.net/xml/VOEvent/v1.1";
									}
								}
			[AttributeInfoPrimitive("format","","IsValidFormat",Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Preserve,"text/plain","",-1,-1,"","","","",-1)]
			public string Format
			{
				get
				{
					// The flag starts true in Init and nothing in this class clears it, so this
					// throw only fires if a subclass or the base class sets the flag to false.
					if(!m_IsValidFormat)
					{
						throw new LtInvalidStateException("The Property format is not valid. Set formatValid = true");
					}
					return m_Format;
				}
				set
				{
				// Whitespace is preserved, matching the Preserve rule in the attribute info, while
				// Init collapses the default, which makes no difference for "text/plain".
				value = WhitespaceUtils.Preserve(value);
					m_IsValidFormat = true;
					m_Format = value;
				}
			}
			
			public bool IsValidFormat
			{
				get
				{
					return m_IsValidFormat;
				}
				set
				{
					// Only false is refused; the format attribute carries a schema default, so it
					// stays present, and setting true changes nothing because the flag never
					// becomes false here.
					if(!value)
					{
throw new LtInvalidStateException("The Property format has a a default value, and is an attribute, because of this it can not be removed from the schema");
					}
				}
			}
			
			public string Text
			{
				get
				{
					return _elementText;

				}
				set
				{
					_elementText = value;
				}
			}
						public override string Namespace
						{
							get
							{
								return "http://www.ivoa.net/xml/VOEvent/v1.1";
							}
						}

			public override XmlObjectBase GetBase()
			{
				return this;
			}
		}

		/// <summary>
		/// An All group of three optional time scales; any subset may be set, and nothing here
		/// forces exactly one to be present.
		/// </summary>
		[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.All, XmlObjectBase.XmlElementType.Element, "TimeInstant", "http://www.ivoa.net/xml/VOEvent/v1.1",  true, false)]
		public class TimeInstant : ALRINO.Scheduler.VOEventParser.XmlCommonBase
		{
			protected ISOTime m_ISOTime;
			protected JDTime m_JDTime;
			protected MJDTime m_MJDTime;

			public TimeInstant() : base()
			{
				_elementName = "TimeInstant";
				Init();
			}

			public TimeInstant(string elementName) : base()
			{
				_elementName = elementName;
				Init();
			}

			protected override void Init()
			{
				ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;
				m_ISOTime = null;
				m_JDTime = null;
				m_MJDTime = null;
			}
			
			/// <summary>
			/// Each child present is cloned, and absent ones stay null, so the copy shares no child
			/// objects with the source.
			/// </summary>
			public override object Clone()
			{
				TimeInstant tempObject =  new TimeInstant(_elementName);
				tempObject.m_ISOTime=null;
				if(m_ISOTime!=null)
				{
					tempObject.m_ISOTime = (ISOTime)m_ISOTime.Clone();
				}
				tempObject.m_JDTime=null;
				if(m_JDTime!=null)
				{
					tempObject.m_JDTime = (JDTime)m_JDTime.Clone();
				}
				tempObject.m_MJDTime=null;
				if(m_MJDTime!=null)
				{
					tempObject.m_MJDTime = (MJDTime)m_MJDTime.Clone();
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
			[ElementInfoAllClsOpt("ISOTime", "", XmlObjectBase.XmlElementType.Element, typeof(ISOTime))]
			public ISOTime ISOTime
			{
				get
				{
					return m_ISOTime;

				}
				set
				{
					// Null removes the element; otherwise the child's element name is forced to
					// match this slot before it is stored, so an object taken from another parent
					// is written under the name ISOTime.
					if(value==null)
					{
						m_ISOTime = null;
						return;
					}
					SetElementName(value, "ISOTime");
					m_ISOTime = value;
				}
			}
			[ElementInfoAllClsOpt("JDTime", "", XmlObjectBase.XmlElementType.Element, typeof(JDTime))]
			public JDTime JDTime
			{
				get
				{
					return m_JDTime;

				}
				set
				{
					if(value==null)
					{
						m_JDTime = null;
						return;
					}
					SetElementName(value, "JDTime");
					m_JDTime = value;
				}
			}
			[ElementInfoAllClsOpt("MJDTime", "", XmlObjectBase.XmlElementType.Element, typeof(MJDTime))]
			public MJDTime MJDTime
			{
				get
				{
					return m_MJDTime;

				}
				set
				{
					if(value==null)
					{
						m_MJDTime = null;
						return;
					}
					SetElementName(value, "MJDTime");
					m_MJDTime = value;
				}
			}
						public override string Namespace
						{
							get
							{
								return "http://www.ivoa.net/xml/VOEvent/v1.1";
							}
						}

			public override XmlObjectBase GetBase()
			{
				return this;
			}
		}

		[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "How", "http://www.ivoa.net/xml/VOEvent/v1.1",  false, false)]
		public class How : ALRINO.Scheduler.VOEventParser.XmlCommonBase
		{
			protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<How_Group> m_How_Groups;

			public How() : base()
			{
				_elementName = "How";
				Init();
			}

			public How(string elementName) : base()
			{
				_elementName = elementName;
				Init();
			}

			protected override void Init()
			{
				ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;
				// The bounds 0 and -1 allow any number of groups, including none.
				m_How_Groups  = new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<How_Group>("How_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", 0,-1, true);

			}
			
			/// <summary>
			/// The new object starts with an empty collection from Init, so only the cloned groups
			/// end up in it.
			/// </summary>
			public override object Clone()
			{
				How tempObject =  new How(_elementName);
				foreach(How_Group child in m_How_Groups)
				{
					tempObject.m_How_Groups.Add((How_Group)child.Clone());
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
			/// The collection is created once in Init and only exposed through a getter, so callers
			/// add and remove groups on it and can never replace it.
			/// </summary>
			[ElementInfoSeqClsCol("How_Group", "http://www.ivoa.net/xml/VOEvent/v1.1",  XmlObjectBase.XmlElementType.PseudoElement)]
			public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<How_Group> How_Groups
			{
				get
				{
					return m_How_Groups;
				}
			}
						public override string Namespace
						{
							get
							{
								return "http://www.ivoa.net/xml/VOEvent/v1.1";
							}
						}

			public override XmlObjectBase GetBase()
			{
				return this;
			}
		}

		/// <summary>
		/// An All group, so Time, Position2D and Position3D may each appear once in any order, and
		/// each may be absent; null marks an absent child.
		/// </summary>
		[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.All, XmlObjectBase.XmlElementType.Element, "Coordinates", "http://www.ivoa.net/xml/VOEvent/v1.1",  true, false)]
		public class Coordinates : ALRINO.Scheduler.VOEventParser.XmlCommonBase
		{
			protected bool m_IsValidId;
			protected string m_Id;
			protected bool m_IsValidIdref;
			protected string m_Idref;
			protected bool m_IsValidUcd;
			protected string m_Ucd;
			protected ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type m_Type;
			protected bool m_IsValidType;
			protected bool m_IsValidHref;
			protected string m_Href;
			protected bool m_IsValidID_type;
			protected string m_ID_type;
			protected bool m_IsValidIDREF_type;
			protected string m_IDREF_type;
			protected string m_Coord_system_id;
			protected Time m_Time;
			protected Position2D m_Position2D;
			protected Position3D m_Position3D;

			public Coordinates() : base()
			{
				_elementName = "Coordinates";
				Init();
			}

			public Coordinates(string elementName) : base()
			{
				_elementName = elementName;
				Init();
			}

			protected override void Init()
			{
				ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;
				m_Id = "";
				m_IsValidId = false;
				m_Idref = "";
				m_IsValidIdref = false;
				m_Ucd = "";
				m_IsValidUcd = false;
				m_Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
				// Type is the only optional attribute here that starts valid, holding the schema
				// default "simple" from the attribute info, so a new object reports it as present.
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
			
			/// <summary>
			/// Strings and the enum are copied as values, while Time and the positions are cloned
			/// deeply, so a change made to the copy never reaches the original's children.
			/// </summary>
			public override object Clone()
			{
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
			[AttributeInfoPrimitive("id","","IsValidId",Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Collapse,null,"",-1,-1,"","","","",-1)]
			public string Id
			{
				get
				{
					if(!m_IsValidId)
					{
						throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");
					}
					return m_Id;
				}
				set
				{
				// Collapse here matches the Collapse rule declared for id, so a value set in code
				// is normalized the same way as one read from a document; for example "  a   b "
				// becomes "a b".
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
					// Turning the flag on or off first resets the value to empty through the
					// setter, which sets the flag to true; the next line then stores the requested
					// flag, so clearing always leaves an empty id behind.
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
						// Resetting goes through the Type setter, which forces the flag true, so
						// the assignment after it is what leaves the flag false; swapping these
						// two lines would leave the attribute marked valid.
						Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
						m_IsValidType = value;
					}
				}
			}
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
			/// This attribute has no validity flag, unlike the other attributes, so it is always
			/// written and reads never throw; an empty string is its unset state.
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
			[ElementInfoAllClsOpt("Time", "", XmlObjectBase.XmlElementType.Element, typeof(Time))]
			public Time Time
			{
				get
				{
					return m_Time;

				}
				set
				{
					if(value==null)
					{
						m_Time = null;
						return;
					}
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
					SetElementName(value, "Position3D");
					m_Position3D = value;
				}
			}
						public override string Namespace
						{
							get
							{
								return "http://www.ivoa.net/xml/VOEvent/v1.1";
							}
						}

			public override XmlObjectBase GetBase()
			{
				return this;
			}
		}
	}
}
