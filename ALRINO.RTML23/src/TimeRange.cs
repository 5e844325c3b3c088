/*
 * Holds a time window for the TimeRange element of a sequence group as two mandatory XmlDateTime
 * values, Earliest and Latest. Init creates both objects up front, so the getters never throw and,
 * until set, return SystemDefault placeholders. Setters pass the new value to SetDateTime on the
 * existing objects, keeping each one's date type, and Clone deep-copies both.
 */
using System;
using LiquidTechnologies.Runtime.Net20;
namespace ALRINO.RTML23
{
	[XmlObjectInfoAttribute( XmlElementGroupType.Sequence, XmlElementType.Element,  "TimeRange","",true,false)]	
	public  class TimeRange : XmlCommonBase
	{
		#region Variables
		protected  XmlDateTime  m_Earliest;
		protected  XmlDateTime  m_Latest;


		#endregion
		#region Constructors
		public TimeRange()
			{
				_elementName = "TimeRange";
				Init();
			}
		public TimeRange(string elementName)
			{
				_elementName = elementName;
				Init();
			}

		#endregion



#region LT Only

		protected 
		override
		void
		Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Earliest =  new XmlDateTime(XmlDateTime.DateType.SystemDefault);
			m_Latest =  new XmlDateTime(XmlDateTime.DateType.SystemDefault);
		}

		public 
		override
		System.Object Clone()
		{
			TimeRange newObj = new TimeRange(_elementName);
			// Cloned, not shared, so the copy's dates can change independently of this range.
			newObj.m_Earliest = (XmlDateTime)m_Earliest.Clone();
			newObj.m_Latest = (XmlDateTime)m_Latest.Clone();
			return newObj;
		}

#endregion
#region Properties

		protected
		override
		string TargetNamespace
		{
			get { return ""; }
		}
		[ElementInfoSeqPrimMnd("Earliest", "", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.DateTime, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1 )]	
		public  XmlDateTime Earliest
		{
			get { return m_Earliest;}
			set 
			{
				// The field keeps the same object created in Init, and that object's existing Type
				// is passed along with the new value.
				m_Earliest.SetDateTime(value, m_Earliest.Type);
			}
		}
		[ElementInfoSeqPrimMnd("Latest", "", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.DateTime, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1 )]	
		public  XmlDateTime Latest
		{
			get { return m_Latest;}
			set 
			{
				m_Latest.SetDateTime(value, m_Latest.Type);
			}
		}

		public override string Namespace
		{
			get { return ""; }
		}


#endregion
#region Methods


		public override
		XmlObjectBase GetBase()
		{
			return this;
		}

#endregion
	};

}
