/*
 * Models a Moon element whose content is a choice of at most one branch: a float Phase, a bool
 * Down, or a Lorentzian object written as the Moon_Seq pseudo-element. ClearChoice is the shared
 * reset. Each setter calls it to empty every branch and record its own name, then fills its own
 * field. As a result, _validElement, exposed as ChoiceSelectedElement, names the live branch or is
 * "" when none is. Primitive getters throw while their flag is false, and Clone deep-copies the
 * Lorentzian.
 */
using System;
using LiquidTechnologies.Runtime.Net20;
namespace ALRINO.RTML23
{
	[XmlObjectInfoAttribute( XmlElementGroupType.Choice, XmlElementType.Element,  "Moon","",false,false)]	
	public  class Moon : XmlCommonBase
	{
		#region Variables
		protected  bool  m_IsValidPhase ;
		protected  float  m_Phase ;
		protected  bool  m_IsValidDown ;
		protected  bool  m_Down ;
		protected  Lorentzian m_Lorentzian;

		protected string _validElement = "";
		#endregion
		#region Constructors
		public Moon()
			{
				_elementName = "Moon";
				Init();
			}
		public Moon(string elementName)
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

			m_Phase = 0.00f;
			m_IsValidPhase = false;
			m_Down = false;
			m_IsValidDown = false;
			m_Lorentzian = null;
			_validElement = "";
		}

		/// <summary>
		/// Resets every branch regardless of which one was set. For example, setting Phase to 0.5
		/// and then Down to true leaves IsValidPhase false, Phase unreadable and
		/// ChoiceSelectedElement "Down".
		/// </summary>
		protected
		void ClearChoice(string selectedElement)
		{
			m_Phase = 0.00f;
			m_IsValidPhase = false;
			m_Down = false;
			m_IsValidDown = false;
			m_Lorentzian = null;

			_validElement = selectedElement;
		}

		public 
		override
		System.Object Clone()
		{
			Moon newObj = new Moon(_elementName);
			
			newObj.m_Phase = m_Phase;
			newObj.m_IsValidPhase = m_IsValidPhase;
			newObj.m_Down = m_Down;
			newObj.m_IsValidDown = m_IsValidDown;
			newObj.m_Lorentzian = null;
			if (null!=m_Lorentzian)
			{
				newObj.m_Lorentzian = (Lorentzian)m_Lorentzian.Clone();
			}
			newObj._validElement = _validElement;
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

		[ElementInfoChoicePrimOpt("Phase", "", "IsValidPhase", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "0.0", "1.0", "", "", -1  )]	
		public  float Phase
		{
 			get{if(!m_IsValidPhase){
				throw new LtInvalidStateException ("The Property Phase is not valid. Set PhaseValid = true");
			}
			return m_Phase;}
			set{
				// Checked before ClearChoice, so a rejected value throws while the previously
				// selected branch is still intact.
				CheckElementRestriction(0, value);
				ClearChoice("Phase");
			m_IsValidPhase = true;
			m_Phase = value;}
		}
		public bool IsValidPhase
		{
			get { 
				return m_IsValidPhase;
			}
			set 
			{
				if (value != m_IsValidPhase)
				{
					// Clears the other branches and marks Phase selected, or nothing for false; the
					// flag is then set to the requested value.
					ClearChoice(value ? "Phase" : "");
					m_IsValidPhase = value;
				}
			}
		}
		[ElementInfoChoicePrimOpt("Down", "", "IsValidDown", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1  )]	
		public  bool Down
		{
 			get{if(!m_IsValidDown){
				throw new LtInvalidStateException ("The Property Down is not valid. Set DownValid = true");
			}
			return m_Down;}
			set{
				// Down has no restriction check, so any bool clears the other branches.
				ClearChoice("Down");
			m_IsValidDown = true;
			m_Down = value;}
		}
		public bool IsValidDown
		{
			get { 
				return m_IsValidDown;
			}
			set 
			{
				if (value != m_IsValidDown)
				{
					// Turning the flag on selects Down holding the false left by ClearChoice;
					// turning it off empties every branch, not just Down.
					ClearChoice(value ? "Down" : "");
					m_IsValidDown = value;
				}
			}
		}
		[ElementInfoChoiceClsOpt("Moon_Seq", "", XmlObjectBase.XmlElementType.PseudoElement, typeof(Lorentzian))]	
		public  Lorentzian Lorentzian
		{
 			get{ return m_Lorentzian;}
			set{
				// After ClearChoice nulls the field, both arms store value, so a null assignment
				// simply leaves no branch selected.
				ClearChoice((value == null)?"":"Lorentzian");
				if (null == value)
				{
					m_Lorentzian = null;
				}
				else
				{
					m_Lorentzian = value;
				}
			}
		}

		public string ChoiceSelectedElement
		{
			get {return _validElement;}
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
