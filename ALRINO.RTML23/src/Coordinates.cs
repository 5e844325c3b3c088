/*
 * Holds one sky position as the Coordinates element of a sequence group: a right ascension and a
 * declination as doubles, plus an optional date-time. Both angles are always present and start at
 * 0. The date-time is an XmlDateTime object created once in Init and later changed in place, and
 * m_IsValidDateTime decides whether it may be read. Clone gives a deep copy, so a Target_Choice
 * can duplicate its Coordinates branch without sharing state.
 */
using System;
using LiquidTechnologies.Runtime.Net20;
namespace ALRINO.RTML23
{
	[XmlObjectInfoAttribute( XmlElementGroupType.Sequence, XmlElementType.Element,  "Coordinates","",true,false)]	
	public  class Coordinates : XmlCommonBase
	{
		#region Variables
		protected  double  m_RightAscension ;
		protected  double  m_Declination ;
		protected  bool  m_IsValidDateTime ;
		protected  XmlDateTime  m_DateTime;

		#endregion
		#region Constructors
		public Coordinates()
			{
				_elementName = "Coordinates";
				Init();
			}
		public Coordinates(string elementName)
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

			m_RightAscension = 0;
			m_Declination = 0;
			m_DateTime =  new XmlDateTime(XmlDateTime.DateType.SystemDefault);
			m_IsValidDateTime = false;
		}

		public 
		override
		System.Object Clone()
		{
			Coordinates newObj = new Coordinates(_elementName);
			
			newObj.m_RightAscension = m_RightAscension;
			newObj.m_Declination = m_Declination;
			newObj.m_DateTime = (XmlDateTime)m_DateTime.Clone();
			newObj.m_IsValidDateTime = m_IsValidDateTime;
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

		[ElementInfoSeqPrimMnd("RightAscension", "", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_double, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "0.0", "", "", "360.0", -1 )]	
		public  double RightAscension
		{
			get { return m_RightAscension;}
			set 
			{
				// The check runs before the field is stored, so a value it rejects leaves the old
				// angle in place. Its index follows declaration order: 0 here and 1 for
				// Declination.
				CheckElementRestriction(0,value);
				m_RightAscension = value;
			}
		}
		[ElementInfoSeqPrimMnd("Declination", "", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_double, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "-90.0", "90.0", "", "", -1 )]	
		public  double Declination
		{
			get { return m_Declination;}
			set 
			{
				CheckElementRestriction(1,value);
				m_Declination = value;
			}
		}
		[ElementInfoSeqPrimOpt("DateTime", "", "IsValidDateTime", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.DateTime, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1 )]	
		public  XmlDateTime DateTime
		{
 			// Reading before a date has been set throws, rather than returning the SystemDefault
 			// placeholder made in Init.
 			get{if(!m_IsValidDateTime){
				throw new LtInvalidStateException ("The Property DateTime is not valid. Set DateTimeValid = true");
			}
			return m_DateTime;}
			// The field keeps its XmlDateTime object and date type and only receives the new
			// value, and the flag becomes true.
			set{
			m_IsValidDateTime = true;
			m_DateTime.SetDateTime(value, m_DateTime.Type);
			}
		}
		public bool IsValidDateTime
		{
			get { 
				return m_IsValidDateTime;
			}
			set 
			{
				if (value != m_IsValidDateTime)
				{
					// Going through the DateTime setter resets the value to a fresh SystemDefault
					// date whichever way the flag changes. The flag is then overwritten, so true
					// gives a valid default date and false hides it.
					DateTime = new XmlDateTime(XmlDateTime.DateType.SystemDefault);
					m_IsValidDateTime = value;
				}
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
