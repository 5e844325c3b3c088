/*
 * Models a VOEvent TimeInstant that can carry an ISOTime, a JDTime and an MJDTime side by side.
 * Its group type is All, and unlike the choice classes, no setter clears the other slots. Each
 * setter stores null as it is; otherwise it passes the child to SetElementName with the slot's
 * name before storing it. Clone builds a new instance with the same element name and clones each
 * non-null child.
 */
using System;
using LiquidTechnologies.Runtime.Net20;

namespace ALRINO.Scheduler
{
	namespace VOEvent
	{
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
			
			public override object Clone()
			{
				// The constructor runs Init, so the copy starts with all three slots null. Only
				// the children that are present are cloned, each through its own Clone.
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
					// Null clears the slot without calling SetElementName, so a TimeInstant can
					// end up with none of the three times.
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
	}
}
