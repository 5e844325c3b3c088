/*
 * Maps the RTML 2.3 schema onto objects for an XML serialization runtime. TargetType holds a
 * choice group in which at most one of Coordinates, Planet or OrbitalElements is set at a time.
 * Every setter and validity flag goes through ClearChoice, which wipes all branches and records
 * the one chosen. Enumerations converts two enums to and from their schema strings. Registration
 * runs once, the first time TargetType.Init reads it, and sets the runtime's shared serialization
 * defaults before any object is used.
 */
namespace ALRINO.RTML23
{
using LiquidTechnologies.Runtime.Net20;
using System;
using System.Collections.Specialized;

[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "Target_Choice", "", false, false)]
public class TargetType: XmlCommonBase
{
	/// <summary>
	/// Coordinates is present when non-null, while each string branch pairs its value with an
	/// IsValid flag, since an empty string is a legal value.
	/// </summary>
	protected Coordinates m_Coordinates;
	protected bool m_IsValidPlanet;
	protected string m_Planet;
	protected bool m_IsValidOrbitalElements;
	protected string m_OrbitalElements;

	/// <summary>
	/// Name of the selected branch, or "" when none is chosen; ChoiceSelectedElement returns it.
	/// </summary>
	protected string _validElement;
		
		
	public TargetType()
	{
		_elementName = "Target_Choice";
		Init();
	}

	public TargetType(string elementName) : base()
	{
		_elementName = elementName;
		Init();
	}

	protected override void Init()
	{
		// Reading Registration's static field forces its static initializer to run before the
		// first TargetType is set up.
		Registration.iRegistrationIndicator = 0;
		m_Coordinates = null;
		m_Planet = "";
		m_IsValidPlanet = false;
		m_OrbitalElements = "";
		m_IsValidOrbitalElements = false;
		_validElement = "";
	}

	/// <summary>
	/// Setters call this before storing their own value, which is how the one-branch rule holds:
	/// for example, setting Planet after OrbitalElements leaves OrbitalElements as "" with its flag
	/// false.
	/// </summary>
	protected void ClearChoice(string selectedElement)
	{
		m_Coordinates = null;
		m_Planet = "";
		m_IsValidPlanet = false;
		m_OrbitalElements = "";
		m_IsValidOrbitalElements = false;
		_validElement = selectedElement;
	}

	public override object Clone()
	{
		// Coordinates is deep-copied through its own Clone, so changing the copy's coordinates
		// leaves this object unchanged; the strings are immutable and can be shared.
		TargetType cloned = new TargetType(_elementName);
		cloned.m_Coordinates = null;
		if (m_Coordinates != null)
		{
			cloned.m_Coordinates = (Coordinates) m_Coordinates.Clone();
		}
		cloned.m_Planet = m_Planet;
		cloned.m_IsValidPlanet = m_IsValidPlanet;
		cloned.m_OrbitalElements = m_OrbitalElements;
		cloned.m_IsValidOrbitalElements = m_IsValidOrbitalElements;
		cloned._validElement = _validElement;
		return cloned;
	}
	
	protected override string TargetNamespace
	{
		get { return "";}
	}

	[ElementInfoChoiceClsOpt("Coordinates", "", XmlObjectBase.XmlElementType.Element, typeof(Coordinates))]
	public Coordinates Coordinates
	{
		get { return m_Coordinates; }
		set
		{
			// A null value clears every branch and selects none, so after Planet = "Mars", setting
			// Coordinates = null leaves ChoiceSelectedElement as "".
			ClearChoice(value == null ? "" : "Coordinates"); 
			if (value == null) 
			{
				m_Coordinates = null;
				return;
			}
			SetElementName(value, "Coordinates");
			m_Coordinates = value;
		}
	}
		
	[ElementInfoChoicePrimOpt("Planet", "", "IsValidPlanet", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
	public string Planet
	{
		get 
		{
			// The getter throws instead of returning "" when Planet is unset, so callers should
			// check IsValidPlanet or ChoiceSelectedElement first.
			if ( m_IsValidPlanet == false ) 
			{
				throw new LtInvalidStateException("The Property Planet is not valid. Set PlanetValid = true");
			} 
			return m_Planet; 
		}
		set 
		{ 
			// The Preserve whitespace rule is applied before the value is stored, matching the
			// attribute above.
			value = WhitespaceUtils.Preserve(value);
			ClearChoice("Planet");
			m_IsValidPlanet = true;
			m_Planet = value; 
		}
	}
	public bool IsValidPlanet
	{
		get { return m_IsValidPlanet; }
		set 
		{ 
			if ( value != m_IsValidPlanet ) 
			{
				// Clears every choice branch and selects Planet, or no branch for false, before
				// the flag is written.
				ClearChoice(value ? "Planet" : "");
				m_IsValidPlanet = value; 
			}
		}
	}
		
	[ElementInfoChoicePrimOpt("OrbitalElements", "", "IsValidOrbitalElements", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
	public string OrbitalElements
	{
		get 
		{
			// Same guard as Planet: the getter throws until the setter or IsValidOrbitalElements
			// has marked this branch valid.
			if ( m_IsValidOrbitalElements == false ) 
			{
				throw new LtInvalidStateException("The Property OrbitalElements is not valid. Set OrbitalElementsValid = true");
			} 
			return m_OrbitalElements; 
		}
		set 
		{ 
			value = WhitespaceUtils.Preserve(value);
			ClearChoice("OrbitalElements");
			m_IsValidOrbitalElements = true;
			m_OrbitalElements = value; 
		}
	}
	public bool IsValidOrbitalElements
	{
		get { return m_IsValidOrbitalElements; }
		set 
		{ 
			if ( value != m_IsValidOrbitalElements ) 
			{
				// As with IsValidPlanet, the other branches are cleared first, so toggling this
				// flag discards any Coordinates or Planet value.
				ClearChoice(value ? "OrbitalElements" : "");
				m_IsValidOrbitalElements = value; 
			}
		}
	}
	public string ChoiceSelectedElement {get { return _validElement;}}

	public override string Namespace
	{
		get {return "";}
	}

	public override XmlObjectBase GetBase()
	{
		return this;
	}
}

public class Enumerations
{

/// <summary>
/// The numeric values give the order that RTML_VersionNames lists the names in.
/// </summary>
public enum RTML_Version
{
	n2FullStop1 = 0,
	n2FullStop2 = 1,
	n2FullStop3 = 2,
}

public static string RTML_VersionToString(RTML_Version enumValue)
{
	switch (enumValue)
	{
		case RTML_Version.n2FullStop1:
			return "2.1";
		
		case RTML_Version.n2FullStop2:
			return "2.2";
		
		case RTML_Version.n2FullStop3:
			return "2.3";
		
		// This default is reached only for a value outside the declared members, for example
		// (RTML_Version)5.
		default:
			throw new LtInvalidValueException("Unknown enumeration value for ALRINO.RTML23.Enumerations.RTML_Version [" + enumValue.ToString() + "]");
	}
}

public static RTML_Version RTML_VersionFromString(string enumValue)
{
	// The input goes through WhitespaceUtils.Collapse before matching, but the exception message
	// below quotes the raw, uncollapsed input.
	switch (WhitespaceUtils.Collapse(enumValue)) 
	{
		case "2.1":
			return RTML_Version.n2FullStop1;
		
		case "2.2":
			return RTML_Version.n2FullStop2;
		
		case "2.3":
			return RTML_Version.n2FullStop3;
	}
	throw new LtInvalidValueException("Unknown enumeration value for ALRINO.RTML23.Enumerations.RTML_Version [" + enumValue + "]");
}

public static StringCollection RTML_VersionNames()
{
	StringCollection names = new StringCollection();
	Type enumType = typeof(RTML_Version);
	// Enum.GetValues returns members in ascending numeric order, so the result is "2.1", "2.2",
	// "2.3".
	foreach (RTML_Version eVal in Enum.GetValues(enumType))
	{
		names.Add(Enumerations.RTML_VersionToString(eVal));
	}
	return names;
}

public enum Schedule_SkyCondition
{
	Excellent = 0,
	Good = 1,
	Fair = 2,
	Poor = 3,
}

public static string Schedule_SkyConditionToString(Schedule_SkyCondition enumValue)
{
	switch (enumValue)
	{
		case Schedule_SkyCondition.Excellent:
			return "Excellent";
		
		case Schedule_SkyCondition.Good:
			return "Good";
		
		case Schedule_SkyCondition.Fair:
			return "Fair";
		
		case Schedule_SkyCondition.Poor:
			return "Poor";
		
		default:
			throw new LtInvalidValueException("Unknown enumeration value for ALRINO.RTML23.Enumerations.Schedule_SkyCondition [" + enumValue.ToString() + "]");
	}
}

public static Schedule_SkyCondition Schedule_SkyConditionFromString(string enumValue)
{
	// Matching is case-sensitive, so "good" fails and throws.
	switch (WhitespaceUtils.Collapse(enumValue)) 
	{
		case "Excellent":
			return Schedule_SkyCondition.Excellent;
		
		case "Good":
			return Schedule_SkyCondition.Good;
		
		case "Fair":
			return Schedule_SkyCondition.Fair;
		
		case "Poor":
			return Schedule_SkyCondition.Poor;
	}
	throw new LtInvalidValueException("Unknown enumeration value for ALRINO.RTML23.Enumerations.Schedule_SkyCondition [" + enumValue + "]");
}

public static StringCollection Schedule_SkyConditionNames()
{
	StringCollection names = new StringCollection();
	Type enumType = typeof(Schedule_SkyCondition);
	// Yields "Excellent", "Good", "Fair", "Poor", in the order of their values 0 to 3.
	foreach (Schedule_SkyCondition eVal in Enum.GetValues(enumType))
	{
		names.Add(Enumerations.Schedule_SkyConditionToString(eVal));
	}
	return names;
}
}

internal class Registration
{
	/// <summary>
	/// The static initializer calls RegisterLicense once per AppDomain, the first time this field
	/// is touched, and 1 records that it has run.
	/// </summary>
	public static int iRegistrationIndicator = RegisterLicense();
	private static int RegisterLicense()
	{
		XmlObjectBase.Register("Sample Licensee (1 * Standard License)", "RTML-2.3.xsd", "YOUR-LICENSE-KEY");
		// This changes the shared default serialization context, so it affects every serializer
		// that uses Default, not just RTML types.
		LiquidTechnologies.Runtime.Net20.XmlSerializationContext.Default.SchemaType = LiquidTechnologies.Runtime.Net20.SchemaType.XmlSchema;
		// Adds the "xs" prefix alias to the default context's namespace aliases.
		LiquidTechnologies.Runtime.Net20.XmlSerializationContext.Default.NamespaceAliases.Add("xs", "http://www.w3.org/2001/XMLSchema-instance");
		
		return 1;
	}
}

}
