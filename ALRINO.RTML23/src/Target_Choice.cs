/*
 * Represents a pseudo-element choice among a Coordinates object, a Planet name and an
 * OrbitalElements string, of which at most one holds data. Every setter first calls ClearChoice,
 * which resets all three branches and records the chosen name in _validElement, read back through
 * ChoiceSelectedElement. The setter then stores its own value and flag. The two string branches
 * collapse whitespace before storing and throw on read while unselected, whereas Coordinates reads
 * as null instead. Clone deep-copies a present Coordinates and copies the rest.
 */
using System;
using LiquidTechnologies.Runtime.Net20;
namespace ALRINO.RTML23
{
	[XmlObjectInfoAttribute( XmlElementGroupType.Choice, XmlElementType.PseudoElement,  "Target_Choice","",false,false)]	
	public  class Target_Choice : XmlCommonBase
	{
		#region Variables
		protected  Coordinates m_Coordinates;
		protected  bool  m_IsValidPlanet ;
		protected  string  m_Planet ;
		protected  bool  m_IsValidOrbitalElements ;
		protected  string  m_OrbitalElements ;

		protected string _validElement = "";
		#endregion
		#region Constructors
		public Target_Choice()
			{
				_elementName = "Target_Choice";
				Init();
			}
		public Target_Choice(string elementName)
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

			m_Coordinates = null;
			m_Planet = "";
			m_IsValidPlanet = false;
			m_OrbitalElements = "";
			m_IsValidOrbitalElements = false;
			_validElement = "";
		}

		/// <summary>
		/// Strings reset to "" rather than null, so a branch enabled only through its IsValid flag
		/// reads back as an empty string.
		/// </summary>
		protected
		void ClearChoice(string selectedElement)
		{
			m_Coordinates = null;
			m_Planet = "";
			m_IsValidPlanet = false;
			m_OrbitalElements = "";
			m_IsValidOrbitalElements = false;

			_validElement = selectedElement;
		}

		public 
		override
		System.Object Clone()
		{
			Target_Choice newObj = new Target_Choice(_elementName);
			
			newObj.m_Coordinates = null;
			if (null!=m_Coordinates)
			{
				// A clone, so editing the copy's Coordinates leaves this object's branch
				// unchanged.
				newObj.m_Coordinates = (Coordinates)m_Coordinates.Clone();
			}
			newObj.m_Planet = m_Planet;
			newObj.m_IsValidPlanet = m_IsValidPlanet;
			newObj.m_OrbitalElements = m_OrbitalElements;
			newObj.m_IsValidOrbitalElements = m_IsValidOrbitalElements;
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

		[ElementInfoChoiceClsOpt("Coordinates", "", XmlObjectBase.XmlElementType.Element, typeof(Coordinates))]	
		public  Coordinates Coordinates
		{
 			get{ return m_Coordinates;}
			set{
				ClearChoice((value == null)?"":"Coordinates");
				if (null == value)
				{
					m_Coordinates = null;
				}
				else
				{
				// Only a non-null object is passed to SetElementName, with the fixed name
				// "Coordinates", before it is stored.
				SetElementName(value,"Coordinates");
					// Stored by reference, not cloned, so the caller's later changes to that
					// object show up in this choice.
					m_Coordinates = value;
				}
			}
		}
		[ElementInfoChoicePrimOpt("Planet", "", "IsValidPlanet", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1  )]	
		public  string Planet
		{
 			get{if(!m_IsValidPlanet){
				throw new LtInvalidStateException ("The Property Planet is not valid. Set PlanetValid = true");
			}
			return m_Planet;}
			set{
			// Collapse applies the XML Schema collapse rule, so for example "  Mars\t II " is
			// stored and later returned as "Mars II".
			value = WhitespaceUtils.Collapse(value);
				ClearChoice("Planet");
			m_IsValidPlanet = true;
			m_Planet = value;}
		}
		public bool IsValidPlanet
		{
			get { 
				return m_IsValidPlanet;
			}
			set 
			{
				if (value != m_IsValidPlanet)
				{
					// Clears every branch as the Planet setter does, selecting Planet for true and,
					// as a null Coordinates does, no branch for false; the flag then takes the value.
					ClearChoice(value ? "Planet" : "");
					m_IsValidPlanet = value;
				}
			}
		}
		[ElementInfoChoicePrimOpt("OrbitalElements", "", "IsValidOrbitalElements", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1  )]	
		public  string OrbitalElements
		{
 			get{if(!m_IsValidOrbitalElements){
				throw new LtInvalidStateException ("The Property OrbitalElements is not valid. Set OrbitalElementsValid = true");
			}
			return m_OrbitalElements;}
			set{
			value = WhitespaceUtils.Collapse(value);
				ClearChoice("OrbitalElements");
			m_IsValidOrbitalElements = true;
			m_OrbitalElements = value;}
		}
		public bool IsValidOrbitalElements
		{
			get { 
				return m_IsValidOrbitalElements;
			}
			set 
			{
				if (value != m_IsValidOrbitalElements)
				{
					// Turning the flag off while Coordinates or Planet is selected still clears
					// that branch, because ClearChoice resets all three.
					ClearChoice(value ? "OrbitalElements" : "");
					m_IsValidOrbitalElements = value;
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
