/*
 * Binds the VOEvent 1.1 Description element: its text and a format attribute that defaults to
 * "text/plain". Format is always present, because Init marks it valid and IsValidFormat rejects
 * false with LtInvalidStateException. The attribute can therefore be changed but not removed.
 * Clone copies the format, its flag and the text under the same element name.
 */
using System;
using LiquidTechnologies.Runtime.Net20;

namespace ALRINO.Scheduler
{
	namespace VOEvent
	{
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
				ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;
				// The default goes through stringFromString with Collapse, while later values set
				// through Format go through Preserve.
				m_Format = Conversions.stringFromString("text/plain", WhitespaceUtils.WhitespaceRule.Collapse);
				m_IsValidFormat = true;

				_elementText = "";
			}
			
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
					if(!m_IsValidFormat)
					{
						// Cannot be reached through this class, since no member here sets the flag
						// false.
						throw new LtInvalidStateException("The Property format is not valid. Set formatValid = true");
					}
					return m_Format;
				}
				set
				{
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
					// Setting true does nothing, because the flag is already true from Init
					// onward.
					if(!value)
					{
throw new LtInvalidStateException("The Property format has a a default value, and is an attribute, because of this it can not be removed from the schema");
					}
				}
			}
			
			/// <summary>
			/// Unlike Format, Text has no flag and stores the string unchanged.
			/// </summary>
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
	}
}
