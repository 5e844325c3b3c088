/*
 * Holds at most one of a Description or a Reference, the choice inside a VOEvent How element. Each
 * setter first calls ClearChoice, which nulls both slots and records the chosen element name in
 * _validElement. As a result, ChoiceSelectedElement always names the slot that is set, or is empty
 * when none is. Clone copies the selection and deep-clones whichever child is present.
 */
using System;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.VOEventParser;

namespace ALRINO.Scheduler.VOEvent
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "How_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class How_Group : XmlCommonBase
	{
		protected Description m_Description;
		protected Reference m_Reference;
		protected string _validElement;

		public How_Group() : base()
		{
			_elementName = "How_Group";
			Init();
		}

		public How_Group(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Description = null;
			m_Reference = null;
			_validElement = "";
		}

		/// <summary>
		/// Both branches are nulled here, so assigning null to either property also clears the
		/// other. For example, with Description set, Reference = null leaves both slots null and
		/// the selection empty.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_Description = null;
			m_Reference = null;
			_validElement = selectedElement;
		}

		public override object Clone()
		{
			How_Group retVal = new How_Group(_elementName);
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

		[ElementInfoChoiceClsOpt("Description", "", XmlObjectBase.XmlElementType.Element, typeof(Description))]
		public Description Description
		{
			get { return m_Description; }
			set
			{
				// Setting Description and then Reference leaves Description null and
				// ChoiceSelectedElement "Reference"; the last assignment wins.
				ClearChoice(value == null ? "" : "Description");
				if (value == null)
				{
					m_Description = null;
					return;
				}
				// SetElementName runs only for a non-null child and receives the name this slot
				// uses.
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
