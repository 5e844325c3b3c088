/*
 * Models a VOEvent v1.1 MJDTime XML element as an object holding optional string attributes, an
 * xlink type and href, and the element's text content. Each attribute is stored as a value field
 * paired with a validity flag. Assigning the property stores the whitespace-normalized value and
 * marks it valid, while reading it before that throws LtInvalidStateException. Both constructors
 * call Init, which resets every value and flag, so a new instance has only Type valid, set to
 * Simple. Clone copies fields directly, keeping values and flags exactly as they are.
 */
using System;
using System.Resources;
using LiquidTechnologies.Runtime.Net20;
using static LiquidTechnologies.Runtime.Net20.Conversions;
using ALRINO.Scheduler.VOEventParser;
namespace ALRINO.Scheduler.VOEvent
{
  //--- Class ALRINO.Scheduler.VOEvent.MJDTime ---

  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.None,XmlObjectBase.XmlElementType.Element,"MJDTime","http://www.ivoa.net/xml/VOEvent/v1.1",true,false)]
  public class MJDTime : XmlCommonBase
  {
    /// <summary>
    /// Paired with m_Id; false means the id attribute is absent, and the Id getter throws instead
    /// of returning m_Id.
    /// </summary>
    protected bool m_IsValidId;
    /// <summary>
    /// The setter collapses whitespace before storing, so "  a   b " is kept as "a b". Any
    /// assignment, even of an empty string, marks the attribute present.
    /// </summary>
    [AttributeInfoPrimitive("id","","IsValidId",Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Collapse,null,"",-1,-1,"","","","",-1)]
    public String Id{get{if(!m_IsValidId)throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");return m_Id;}set{ value = WhitespaceUtils.Collapse(value); m_IsValidId = true; m_Id = value;}}
    /// <summary>
    /// A change of flag first resets Id to "" through its setter, which marks it valid, and then
    /// writes the requested flag. Turning it on yields a valid empty id, and turning it off
    /// discards the old value. Assigning the current flag value does nothing.
    /// </summary>
    public bool IsValidId {get{return m_IsValidId;} set{ if (value != m_IsValidId){ Id = "";m_IsValidId = value;}}}
    protected String m_Id;
    protected bool m_IsValidIdref;
    [AttributeInfoPrimitive("idref","","IsValidIdref",Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Collapse,null,"",-1,-1,"","","","",-1)]
    public String Idref{get{if(!m_IsValidIdref)throw new LtInvalidStateException("The Property idref is not valid. Set idrefValid = true");return m_Idref;}set{ value = WhitespaceUtils.Collapse(value); m_IsValidIdref = true; m_Idref = value;}}
    public bool IsValidIdref {get{return m_IsValidIdref;} set{ if (value != m_IsValidIdref){ Idref = "";m_IsValidIdref = value;}}}
    protected String m_Idref;
    protected bool m_IsValidUcd;
    /// <summary>
    /// Unlike id and idref, ucd keeps its whitespace as given; ID_type and IDREF_type below follow
    /// the same rule.
    /// </summary>
    [AttributeInfoPrimitive("ucd","","IsValidUcd",Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Preserve,null,"",-1,-1,"","","","",-1)]
    public String Ucd{get{if(!m_IsValidUcd)throw new LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");return m_Ucd;}set{ value = WhitespaceUtils.Preserve(value); m_IsValidUcd = true; m_Ucd = value;}}
    public bool IsValidUcd {get{return m_IsValidUcd;} set{ if (value != m_IsValidUcd){ Ucd = "";m_IsValidUcd = value;}}}
    protected String m_Ucd;
    protected ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type m_Type;
    protected bool m_IsValidType;
    /// <summary>
    /// Type is in the xlink namespace and starts with a value: Init sets it to Simple and marks it
    /// valid. A change of IsValidType also resets it to Simple before storing the new flag.
    /// </summary>
    [AttributeInfoEnum("type","http://www.w3.org/1999/xlink","IsValidType",typeof(ALRINO.Scheduler.W3C.Schema.xlink.Enumerations),"TypeFromString","TypeToString","simple")]
    public ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type Type{get{if(!m_IsValidType)throw new LtInvalidStateException("The Property type is not valid. Set typeValid = true");return m_Type;}set{m_Type = value; m_IsValidType = true;}}
    public bool IsValidType {get{return m_IsValidType;} set{ if (value != m_IsValidType){ Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;m_IsValidType = value;}}}
    protected bool m_IsValidHref;
    /// <summary>
    /// Href is in the xlink namespace and, like id, has its whitespace collapsed.
    /// </summary>
    [AttributeInfoPrimitive("href","http://www.w3.org/1999/xlink","IsValidHref",Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Collapse,null,"",-1,-1,"","","","",-1)]
    public String Href{get{if(!m_IsValidHref)throw new LtInvalidStateException("The Property href is not valid. Set hrefValid = true");return m_Href;}set{ value = WhitespaceUtils.Collapse(value); m_IsValidHref = true; m_Href = value;}}
    public bool IsValidHref {get{return m_IsValidHref;} set{ if (value != m_IsValidHref){ Href = "";m_IsValidHref = value;}}}
    protected String m_Href;
    protected bool m_IsValidID_type;
    [AttributeInfoPrimitive("ID_type","","IsValidID_type",Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Preserve,null,"",-1,-1,"","","","",-1)]
    public String ID_type{get{if(!m_IsValidID_type)throw new LtInvalidStateException("The Property ID_type is not valid. Set ID_typeValid = true");return m_ID_type;}set{ value = WhitespaceUtils.Preserve(value); m_IsValidID_type = true; m_ID_type = value;}}
    public bool IsValidID_type {get{return m_IsValidID_type;} set{ if (value != m_IsValidID_type){ ID_type = "";m_IsValidID_type = value;}}}
    protected String m_ID_type;
    protected bool m_IsValidIDREF_type;
    [AttributeInfoPrimitive("IDREF_type","","IsValidIDREF_type",Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Preserve,null,"",-1,-1,"","","","",-1)]
    public String IDREF_type{get{if(!m_IsValidIDREF_type)throw new LtInvalidStateException("The Property IDREF_type is not valid. Set IDREF_typeValid = true");return m_IDREF_type;}set{ value = WhitespaceUtils.Preserve(value); m_IsValidIDREF_type = true; m_IDREF_type = value;}}
    public bool IsValidIDREF_type {get{return m_IsValidIDREF_type;} set{ if (value != m_IsValidIDREF_type){ IDREF_type = "";m_IsValidIDREF_type = value;}}}
    protected String m_IDREF_type;
    /// <summary>
    /// The element text has no validity flag; it starts as "" and is stored with no whitespace
    /// handling.
    /// </summary>
    protected String _elementText;
    public String Text{get{ return _elementText;}set{ _elementText = value;}}

    public MJDTime()
    {
      _elementName = "MJDTime";

      Init();
    }

    /// <summary>
    /// Lets the same content be written under another element name; Clone uses this constructor to
    /// keep that name.
    /// </summary>
    public MJDTime(string elementName)
    {
      _elementName = elementName;
      Init();
}

    protected override void Init()
    {
      // Set to zero on each construction, since both constructors run Init.
      Registration.iRegistrationIndicator = 0;
      m_Id = "";
      m_IsValidId = false;      m_Idref = "";
      m_IsValidIdref = false;      m_Ucd = "";
      m_IsValidUcd = false;      m_Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
      // Type is the only attribute that starts valid; every string attribute starts as "" and
      // invalid.
      m_IsValidType = true;      m_Href = "";
      m_IsValidHref = false;      m_ID_type = "";
      m_IsValidID_type = false;      m_IDREF_type = "";
      m_IsValidIDREF_type = false;
      _elementText = "";
    }

    public override object Clone()
    {
      // Fields are copied directly rather than through the setters, so no whitespace rule is
      // applied again and an invalid attribute stays invalid with its stored value. Strings are
      // immutable, so sharing them does not link the two objects.
      MJDTime mclone         =        new MJDTime(_elementName);
      mclone.m_Id          =        m_Id;
      mclone.m_IsValidId = m_IsValidId;
      mclone.m_Idref          =        m_Idref;
      mclone.m_IsValidIdref = m_IsValidIdref;
      mclone.m_Ucd          =        m_Ucd;
      mclone.m_IsValidUcd = m_IsValidUcd;
      mclone.m_Type          =        m_Type;
      mclone.m_IsValidType = m_IsValidType;
      mclone.m_Href          =        m_Href;
      mclone.m_IsValidHref = m_IsValidHref;
      mclone.m_ID_type          =        m_ID_type;
      mclone.m_IsValidID_type = m_IsValidID_type;
      mclone.m_IDREF_type          =        m_IDREF_type;
      mclone.m_IsValidIDREF_type = m_IsValidIDREF_type;
      mclone._elementText          =        _elementText;

      return mclone;
    }

    /// <summary>
    /// Both namespace properties return the VOEvent v1.1 namespace, the same one named in the class
    /// attribute.
    /// </summary>
    protected override string TargetNamespace{get{return "http://www.ivoa.net/xml/VOEvent/v1.1";}}
    public override string Namespace{get{return "http://www.ivoa.net/xml/VOEvent/v1.1";}}
    public override XmlObjectBase GetBase()
    {
      return this;
    }
  }
}
