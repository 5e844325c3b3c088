/*
 * Binds the VOEvent 1.1 Citations element. Citations holds a collection of Citations_Group
 * entries, each a choice of one EventIVORN, Description or Reference. Setting any choice property
 * first clears all three and records the chosen element's name, which ChoiceSelectedElement
 * reports; assigning null leaves none selected. Clone rebuilds the collection from clones of each
 * group, and each group clones whichever child it holds.
 */
using System;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.VOEventParser;

namespace ALRINO.Scheduler.VOEvent
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Citations", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Citations : XmlCommonBase
	{
		/// <summary>
		/// Replaced by a new empty collection in Init; the property has no setter, so callers add
		/// and remove groups in place.
		/// </summary>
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
			// Each group is cloned into the new collection instead of being shared.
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
		/// <summary>
		/// Name of the chosen branch, or "" when none is set; ClearChoice keeps it in step with
		/// which field is non-null.
		/// </summary>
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

		/// <summary>
		/// Nulls every branch before one is stored, so at most one of the three fields is non-null
		/// at a time.
		/// </summary>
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
				// Example: setting EventIVORN on a group that holds a Reference drops the
				// Reference, and ChoiceSelectedElement becomes "EventIVORN". Setting null leaves
				// all three fields null and the name "".
				ClearChoice(value == null ? "" : "EventIVORN");
				if (value == null)
				{
					m_EventIVORN = null;
					return;
				}
				// SetElementName gets the value and this branch's element name before the value is
				// stored.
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
				// Same rule as EventIVORN: this branch replaces whichever child was held before.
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
				// Same rule as EventIVORN: this branch replaces whichever child was held before.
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
}
