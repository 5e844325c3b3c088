/*
 * Models the VOEvent How element as a list of How_Group entries, each holding one Description or
 * one Reference. Both constructors run Init, which builds a fresh, empty collection. Clone keeps
 * the element name and deep-clones each group in order.
 */
using System;
using LiquidTechnologies.Runtime.Net20;

namespace ALRINO.Scheduler
{
	namespace VOEvent
	{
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
				// The collection is created here rather than at declaration, so every constructor
				// path starts with a new empty list, and so does Clone, which goes through the
				// constructor. The property below has no setter, so callers add to this list
				// instead of replacing it.
				m_How_Groups  = new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<How_Group>("How_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", 0,-1, true);

			}
			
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
	}
}
