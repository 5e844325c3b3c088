namespace ALRINO.Scheduler.VOEvent
{
using System;

/// <summary>
/// The element name and namespace here must stay in step with the default constructor's name and
/// with the URI returned by TargetNamespace and Namespace.
/// </summary>
[LiquidTechnologies.Runtime.Net20.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Element, "Double1", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
public class Double1 : ALRINO.Scheduler.VOEventParser.XmlCommonBase
{
    /// <summary>
    /// The default no-args public constructor
    /// </summary>
    public Double1()
    {
        // Must match the element name in the class attribute.
        _elementName = "Double1";
        Init();
    }

    /// <summary>
    /// Clone uses this constructor so a copy keeps a custom element name rather than "Double1".
    /// </summary>
    public Double1(string elementName)
    {
        _elementName = elementName;
        Init();
    }

    /// <summary>
    /// Both constructors call this, so every new instance, including each one made by Clone, resets
    /// the shared static registration indicator to 0. All attribute flags start false, so every
    /// attribute getter throws until a value is set or its flag is turned on.
    /// </summary>
    protected override void Init()
    {
        // Reset the "Created flag" in the registration class to default "created by the parser"
        ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;


        // Initialize each member to some appropriate default value
        m_Id = "";
        m_IsValidId = false;

        m_Idref = "";
        m_IsValidIdref = false;

        m_Ucd = "";
        m_IsValidUcd = false;

        m_Type = "";
        m_IsValidType = false;

        m_Href = "";
        m_IsValidHref = false;

        m_ID_type = "";
        m_IsValidID_type = false;

        m_IDREF_type = "";
        m_IsValidIDREF_type = false;

        // These enum defaults match the values the IsValid setters reset to. A stored unit is
        // meaningless while its flag is false.
        m_Time_unit = Enumerations.TimeUnitTypes.S;
        m_IsValidTime_unit = false;

        m_Pos_unit = Enumerations.PosUnitTypes.Deg;
        m_IsValidPos_unit = false;

        m_Pos_angle_unit = Enumerations.AngleUnitTypes.Deg;
        m_IsValidPos_angle_unit = false;

        m_Vel_time_unit = Enumerations.VelTimeUnitTypes.S;
        m_IsValidVel_time_unit = false;

        m_Gen_unit = "";
        m_IsValidGen_unit = false;

        _elementText = "";

    }

    /// <summary>
    /// Fields are copied directly, bypassing the setters. Each value keeps its flag exactly as it
    /// was, and no whitespace rule is reapplied. Strings and enum values are immutable, so the copy
    /// needs no deeper copying. A new attribute must be added here as well, or clones lose it.
    /// </summary>
    public override System.Object Clone()
    {
        // Make a new instance of the type
        Double1 newThing = new Double1(_elementName);

        // Clone the attribute(s)

        // Clone Id
        newThing.m_Id = this.m_Id;
        newThing.m_IsValidId = this.m_IsValidId;

        // Clone Idref
        newThing.m_Idref = this.m_Idref;
        newThing.m_IsValidIdref = this.m_IsValidIdref;

        // Clone Ucd
        newThing.m_Ucd = this.m_Ucd;
        newThing.m_IsValidUcd = this.m_IsValidUcd;

        // Clone Type
        newThing.m_Type = this.m_Type;
        newThing.m_IsValidType = this.m_IsValidType;

        // Clone Href
        newThing.m_Href = this.m_Href;
        newThing.m_IsValidHref = this.m_IsValidHref;

        // Clone ID_type
        newThing.m_ID_type = this.m_ID_type;
        newThing.m_IsValidID_type = this.m_IsValidID_type;

        // Clone IDREF_type
        newThing.m_IDREF_type = this.m_IDREF_type;
        newThing.m_IsValidIDREF_type = this.m_IsValidIDREF_type;

        // Clone Time_unit
        newThing.m_Time_unit = this.m_Time_unit;
        newThing.m_IsValidTime_unit = this.m_IsValidTime_unit;

        // Clone Pos_unit
        newThing.m_Pos_unit = this.m_Pos_unit;
        newThing.m_IsValidPos_unit = this.m_IsValidPos_unit;

        // Clone Pos_angle_unit
        newThing.m_Pos_angle_unit = this.m_Pos_angle_unit;
        newThing.m_IsValidPos_angle_unit = this.m_IsValidPos_angle_unit;

        // Clone Vel_time_unit
        newThing.m_Vel_time_unit = this.m_Vel_time_unit;
        newThing.m_IsValidVel_time_unit = this.m_IsValidVel_time_unit;

        // Clone Gen_unit
        newThing.m_Gen_unit = this.m_Gen_unit;
        newThing.m_IsValidGen_unit = this.m_IsValidGen_unit;

        // Element text has no validity flag and is always copied.
        newThing._elementText = this._elementText;


        return newThing;
    }

    protected override string TargetNamespace
    {
    	get
    	{
    		// Same URI as Namespace and the class attribute. Change all three together.
    		return "http://www.ivoa.net/xml/VOEvent/v1.1";
    	}
    }

    // The members
    // id member
    protected bool m_IsValidId;
    protected string m_Id;


    /// <summary>
    /// The third argument names the IsValidId property as a string. Renaming that property requires
    /// changing this string too.
    /// </summary>
    [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("id", "", "IsValidId", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
    public   string  Id
    {
    	get
    	{
    		// An unset attribute throws LtInvalidStateException instead of returning the empty
    		// default from Init. Check IsValidId first when the attribute is optional.
    		if (!m_IsValidId)
    		{
    			throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property id is not valid. Set idValid = true");
    		}
    		return m_Id;
    	}
    	set
    	{
    		// id, idref and href are whitespace-collapsed before storing. ucd, type, ID_type,
    		// IDREF_type and gen_unit are preserved as given. Each setter must use the same rule
    		// its attribute info declares.
    		value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Collapse(value);
    		m_IsValidId = true;
    		m_Id = value;
    	}
    }

    /// <summary>
    /// Used to set or query if the Id is set to a valid value.
    /// If the property is set to false, -any- set value will be lost.
    /// The property is also set appropriately if any calls are made to the value
    /// </summary>
    public   bool  IsValidId
    {
    	get
    	{
    		return this.m_IsValidId;
    	}
    	set
    	{
    		// Only do any work if they change the state of thier validity indicator
    		if (value != this.m_IsValidId)
    		{
    			// The Id setter always sets m_IsValidId to true, so the flag must be assigned
    			// after this call or turning it off would not stick. Turning the flag on leaves Id
    			// as an empty string that reads back without throwing. Turning it off also wipes
    			// the stored value. Setting the flag to its current state keeps the value.
    			this.Id = "";
    			this.m_IsValidId = value;
    		}
    	}
    }



    // idref member
    protected bool m_IsValidIdref;
    protected string m_Idref;


    [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("idref", "", "IsValidIdref", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
    public   string  Idref
    {
    	get
    	{
    		if (!m_IsValidIdref)
    		{
    			throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property idref is not valid. Set idrefValid = true");
    		}
    		return m_Idref;
    	}
    	set
    	{
    		value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Collapse(value);
    		m_IsValidIdref = true;
    		m_Idref = value;
    	}
    }

    /// <summary>
    /// Used to set or query if the Idref is set to a valid value.
    /// If the property is set to false, -any- set value will be lost.
    /// The property is also set appropriately if any calls are made to the value
    /// </summary>
    public   bool  IsValidIdref
    {
    	get
    	{
    		return this.m_IsValidIdref;
    	}
    	set
    	{
    		// Only do any work if they change the state of thier validity indicator
    		if (value != this.m_IsValidIdref)
    		{
    			// Same order as IsValidId. The Idref setter marks the flag valid, so the
    			// assignment below must follow it. Any change of state clears Idref to an empty
    			// string.
    			this.Idref = "";
    			this.m_IsValidIdref = value;
    		}
    	}
    }



    // ucd member
    protected bool m_IsValidUcd;
    protected string m_Ucd;


    [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("ucd", "", "IsValidUcd", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
    public   string  Ucd
    {
    	get
    	{
    		if (!m_IsValidUcd)
    		{
    			throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");
    		}
    		return m_Ucd;
    	}
    	set
    	{
    		value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
    		m_IsValidUcd = true;
    		m_Ucd = value;
    	}
    }

    /// <summary>
    /// Used to set or query if the Ucd is set to a valid value.
    /// If the property is set to false, -any- set value will be lost.
    /// The property is also set appropriately if any calls are made to the value
    /// </summary>
    public   bool  IsValidUcd
    {
    	get
    	{
    		return this.m_IsValidUcd;
    	}
    	set
    	{
    		// Only do any work if they change the state of thier validity indicator
    		if (value != this.m_IsValidUcd)
    		{
    			// Same order as IsValidId. Any change of state clears Ucd to an empty string.
    			this.Ucd = "";
    			this.m_IsValidUcd = value;
    		}
    	}
    }



    // Type member
    protected bool m_IsValidType;
    protected string m_Type;


    [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("type", "", "IsValidType", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
    public   string  Type
    {
    	get
    	{
    		if (!m_IsValidType)
    		{
    			throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property type is not valid. Set typeValid = true");
    		}
    		return m_Type;
    	}
    	set
    	{
    		value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
    		m_IsValidType = true;
    		m_Type = value;
    	}
    }

    /// <summary>
    /// Used to set or query if the Type is set to a valid value.
    /// If the property is set to false, -any- set value will be lost.
    /// The property is also set appropriately if any calls are made to the value
    /// </summary>
    public   bool  IsValidType
    {
    	get
    	{
    		return this.m_IsValidType;
    	}
    	set
    	{
    		// Only do any work if they change the state of thier validity indicator
    		if (value != this.m_IsValidType)
    		{
    			this.Type = "";
    			this.m_IsValidType = value;
    		}
    	}
    }



    // href member
    protected bool m_IsValidHref;
    protected string m_Href;


    [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("href", "", "IsValidHref", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
    public   string  Href
    {
    	get
    	{
    		if (!m_IsValidHref)
    		{
    			throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property href is not valid. Set hrefValid = true");
    		}
    		return m_Href;
    	}
    	set
    	{
    		value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Collapse(value);
    		m_IsValidHref = true;
    		m_Href = value;
    	}
    }

    /// <summary>
    /// Used to set or query if the Href is set to a valid value.
    /// If the property is set to false, -any- set value will be lost.
    /// The property is also set appropriately if any calls are made to the value
    /// </summary>
    public   bool  IsValidHref
    {
    	get
    	{
    		return this.m_IsValidHref;
    	}
    	set
    	{
    		// Only do any work if they change the state of thier validity indicator
    		if (value != this.m_IsValidHref)
    		{
    			this.Href = "";
    			this.m_IsValidHref = value;
    		}
    	}
    }



    // ID_type member
    protected bool m_IsValidID_type;
    protected string m_ID_type;


    [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("ID_type", "", "IsValidID_type", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
    public   string  ID_type
    {
    	get
    	{
    		if (!m_IsValidID_type)
    		{
    			throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property ID_type is not valid. Set ID_typeValid = true");
    		}
    		return m_ID_type;
    	}
    	set
    	{
    		value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
    		m_IsValidID_type = true;
    		m_ID_type = value;
    	}
    }

    /// <summary>
    /// Used to set or query if the ID_type is set to a valid value.
    /// If the property is set to false, -any- set value will be lost.
    /// The property is also set appropriately if any calls are made to the value
    /// </summary>
    public   bool  IsValidID_type
    {
    	get
    	{
    		return this.m_IsValidID_type;
    	}
    	set
    	{
    		// Only do any work if they change the state of thier validity indicator
    		if (value != this.m_IsValidID_type)
    		{
    			this.ID_type = "";
    			this.m_IsValidID_type = value;
    		}
    	}
    }



    // IDREF_type member
    protected bool m_IsValidIDREF_type;
    protected string m_IDREF_type;


    [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("IDREF_type", "", "IsValidIDREF_type", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
    public   string  IDREF_type
    {
    	get
    	{
    		if (!m_IsValidIDREF_type)
    		{
    			throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property IDREF_type is not valid. Set IDREF_typeValid = true");
    		}
    		return m_IDREF_type;
    	}
    	set
    	{
    		value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
    		m_IsValidIDREF_type = true;
    		m_IDREF_type = value;
    	}
    }

    /// <summary>
    /// Used to set or query if the IDREF_type is set to a valid value.
    /// If the property is set to false, -any- set value will be lost.
    /// The property is also set appropriately if any calls are made to the value
    /// </summary>
    public   bool  IsValidIDREF_type
    {
    	get
    	{
    		return this.m_IsValidIDREF_type;
    	}
    	set
    	{
    		// Only do any work if they change the state of thier validity indicator
    		if (value != this.m_IsValidIDREF_type)
    		{
    			this.IDREF_type = "";
    			this.m_IsValidIDREF_type = value;
    		}
    	}
    }


    // time_unit member
    protected bool m_IsValidTime_unit;
    protected Enumerations.TimeUnitTypes m_Time_unit;


    /// <summary>
    /// The conversion methods on Enumerations are named here by string. Renaming them there must be
    /// mirrored here. Enum setters apply no whitespace step.
    /// </summary>
    [LiquidTechnologies.Runtime.Net20.AttributeInfoEnumAttribute("time_unit", "", "IsValidTime_unit", typeof(Enumerations), "TimeUnitTypesFromString", "TimeUnitTypesToString", null)]
    public   Enumerations.TimeUnitTypes  Time_unit
    {
    	get
    	{
    		if (!m_IsValidTime_unit)
    		{
    			throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property time_unit is not valid. Set time_unitValid = true");
    		}
    		return m_Time_unit;
    	}
    	set
    	{
    		m_Time_unit = value;
    		m_IsValidTime_unit = true;
    	}
    }

    /// <summary>
    /// Used to set or query if the Time_unit is set to a valid value.
    /// If the property is set to false, -any- set value will be lost.
    /// The property is also set appropriately if any calls are made to the value
    /// </summary>
    public   bool  IsValidTime_unit
    {
    	get
    	{
    		return this.m_IsValidTime_unit;
    	}
    	set
    	{
    		// Only do any work if they change the state of thier validity indicator
    		if (value != this.m_IsValidTime_unit)
    		{
    			// Toggling the flag either way resets the unit to S, the same default Init uses.
    			// The flag is assigned last because the Time_unit setter marks it valid.
    			this.Time_unit = Enumerations.TimeUnitTypes.S;
    			this.m_IsValidTime_unit = value;
    		}
    	}
    }


    // pos_unit member
    protected bool m_IsValidPos_unit;
    protected Enumerations.PosUnitTypes m_Pos_unit;


    [LiquidTechnologies.Runtime.Net20.AttributeInfoEnumAttribute("pos_unit", "", "IsValidPos_unit", typeof(Enumerations), "PosUnitTypesFromString", "PosUnitTypesToString", null)]
    public   Enumerations.PosUnitTypes  Pos_unit
    {
    	get
    	{
    		if (!m_IsValidPos_unit)
    		{
    			throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property pos_unit is not valid. Set pos_unitValid = true");
    		}
    		return m_Pos_unit;
    	}
    	set
    	{
    		m_Pos_unit = value;
    		m_IsValidPos_unit = true;
    	}
    }

    /// <summary>
    /// Used to set or query if the Pos_unit is set to a valid value.
    /// If the property is set to false, -any- set value will be lost.
    /// The property is also set appropriately if any calls are made to the value
    /// </summary>
    public   bool  IsValidPos_unit
    {
    	get
    	{
    		return this.m_IsValidPos_unit;
    	}
    	set
    	{
    		// Only do any work if they change the state of thier validity indicator
    		if (value != this.m_IsValidPos_unit)
    		{
    			// Toggling the flag either way resets the unit to Deg, matching Init. The flag
    			// must be assigned after the setter.
    			this.Pos_unit = Enumerations.PosUnitTypes.Deg;
    			this.m_IsValidPos_unit = value;
    		}
    	}
    }


    // pos_angle_unit member
    protected bool m_IsValidPos_angle_unit;
    protected Enumerations.AngleUnitTypes m_Pos_angle_unit;


    [LiquidTechnologies.Runtime.Net20.AttributeInfoEnumAttribute("pos_angle_unit", "", "IsValidPos_angle_unit", typeof(Enumerations), "AngleUnitTypesFromString", "AngleUnitTypesToString", null)]
    public   Enumerations.AngleUnitTypes  Pos_angle_unit
    {
    	get
    	{
    		if (!m_IsValidPos_angle_unit)
    		{
    			throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property pos_angle_unit is not valid. Set pos_angle_unitValid = true");
    		}
    		return m_Pos_angle_unit;
    	}
    	set
    	{
    		m_Pos_angle_unit = value;
    		m_IsValidPos_angle_unit = true;
    	}
    }

    /// <summary>
    /// Used to set or query if the Pos_angle_unit is set to a valid value.
    /// If the property is set to false, -any- set value will be lost.
    /// The property is also set appropriately if any calls are made to the value
    /// </summary>
    public   bool  IsValidPos_angle_unit
    {
    	get
    	{
    		return this.m_IsValidPos_angle_unit;
    	}
    	set
    	{
    		// Only do any work if they change the state of thier validity indicator
    		if (value != this.m_IsValidPos_angle_unit)
    		{
    			// Toggling the flag either way resets the unit to Deg, matching Init. The flag
    			// must be assigned after the setter.
    			this.Pos_angle_unit = Enumerations.AngleUnitTypes.Deg;
    			this.m_IsValidPos_angle_unit = value;
    		}
    	}
    }


    // vel_time_unit member
    protected bool m_IsValidVel_time_unit;
    protected Enumerations.VelTimeUnitTypes m_Vel_time_unit;


    [LiquidTechnologies.Runtime.Net20.AttributeInfoEnumAttribute("vel_time_unit", "", "IsValidVel_time_unit", typeof(Enumerations), "VelTimeUnitTypesFromString", "VelTimeUnitTypesToString", null)]
    public   Enumerations.VelTimeUnitTypes  Vel_time_unit
    {
    	get
    	{
    		if (!m_IsValidVel_time_unit)
    		{
    			throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property vel_time_unit is not valid. Set vel_time_unitValid = true");
    		}
    		return m_Vel_time_unit;
    	}
    	set
    	{
    		m_Vel_time_unit = value;
    		m_IsValidVel_time_unit = true;
    	}
    }

    /// <summary>
    /// Used to set or query if the Vel_time_unit is set to a valid value.
    /// If the property is set to false, -any- set value will be lost.
    /// The property is also set appropriately if any calls are made to the value
    /// </summary>
    public   bool  IsValidVel_time_unit
    {
    	get
    	{
    		return this.m_IsValidVel_time_unit;
    	}
    	set
    	{
    		// Only do any work if they change the state of thier validity indicator
    		if (value != this.m_IsValidVel_time_unit)
    		{
    			// Toggling the flag either way resets the unit to S, matching Init. The flag must
    			// be assigned after the setter.
    			this.Vel_time_unit = Enumerations.VelTimeUnitTypes.S;
    			this.m_IsValidVel_time_unit = value;
    		}
    	}
    }



    // gen_unit member
    protected bool m_IsValidGen_unit;
    protected string m_Gen_unit;


    [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("gen_unit", "", "IsValidGen_unit", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
    public   string  Gen_unit
    {
    	get
    	{
    		if (!m_IsValidGen_unit)
    		{
    			throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property gen_unit is not valid. Set gen_unitValid = true");
    		}
    		return m_Gen_unit;
    	}
    	set
    	{
    		value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
    		m_IsValidGen_unit = true;
    		m_Gen_unit = value;
    	}
    }

    /// <summary>
    /// Used to set or query if the Gen_unit is set to a valid value.
    /// If the property is set to false, -any- set value will be lost.
    /// The property is also set appropriately if any calls are made to the value
    /// </summary>
    public   bool  IsValidGen_unit
    {
    	get
    	{
    		return this.m_IsValidGen_unit;
    	}
    	set
    	{
    		// Only do any work if they change the state of thier validity indicator
    		if (value != this.m_IsValidGen_unit)
    		{
    			this.Gen_unit = "";
    			this.m_IsValidGen_unit = value;
    		}
    	}
    }


    // The element text
    protected string _elementText;

    /// <summary>
    /// Text has no validity flag and no whitespace handling. It never throws, starts as an empty
    /// string, and stores whatever is assigned.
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




    /// <summary>
    /// Namespace for the Double1 Element in the VOEvent Schema.
    /// </summary>
    public override string Namespace
    {
    	get
    	{
    		// Same URI as TargetNamespace and the class attribute.
    		return "http://www.ivoa.net/xml/VOEvent/v1.1";
    	}
    }

    /// <summary>
    /// Returns this same instance, not a copy.
    /// </summary>
    public override LiquidTechnologies.Runtime.Net20.XmlObjectBase GetBase()
    {
    	return this;
    }


}
}
