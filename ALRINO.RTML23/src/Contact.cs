/*
 * Holds the optional User, Email and Organization children of an RTML Contact element for the XML
 * binding runtime. Each string is paired with a validity flag. Setting the string marks it
 * present, and reading it while absent throws. Changing the flag resets the string to "". The
 * importer checks IsValidUser, IsValidEmail and IsValidOrganization before reading, so an absent
 * child is skipped rather than raising LtInvalidStateException.
 */
using LiquidTechnologies.Runtime.Net20;

namespace ALRINO.RTML23
{
  /// <summary>
  /// Who to contact about the requests: name, e-mail and organisation, each optional.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Contact", "", true, false)]
  public class Contact : XmlCommonBase
  {
    /// <summary>
    /// Each flag records whether its string is present; the string alone cannot tell absent from
    /// empty, since after Init all three hold "".
    /// </summary>
    protected bool m_IsValidUser;
    protected string m_User;
    protected bool m_IsValidEmail;
    protected string m_Email;
    protected bool m_IsValidOrganization;
    protected string m_Organization;

    public Contact() : base()
    {
      _elementName = "Contact";
      Init();
    }
    
    /// <summary>
    /// Lets the class bind under another element name; Clone uses this overload so that the copy
    /// keeps the current name.
    /// </summary>
    public Contact(string elementName) : base()
    {
      _elementName = elementName;
      Init();
    }
    
    /// <summary>
    /// Puts all three children into the absent state; both constructors call it after they set the
    /// element name.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      this.m_User = "";
      this.m_IsValidUser = false;
      this.m_Email = "";
      this.m_IsValidEmail = false;
      this.m_Organization = "";
      this.m_IsValidOrganization = false;
    }
    
    /// <summary>
    /// Copies each string together with its flag, so the copy has the same children present or
    /// absent as the original.
    /// </summary>
    public override object Clone()
    {
      Contact clone = new Contact(this._elementName);
      clone.m_User = this.m_User;
      clone.m_IsValidUser = this.m_IsValidUser;
      clone.m_Email = this.m_Email;
      clone.m_IsValidEmail = this.m_IsValidEmail;
      clone.m_Organization = this.m_Organization;
      clone.m_IsValidOrganization = this.m_IsValidOrganization;
      return clone;
    }
    protected override string TargetNamespace
    {
      get
      {
        return "";
      }
    }
    
    /// <summary>
    /// The attribute binds the User element to this property and names IsValidUser as its presence
    /// flag.
    /// </summary>
    [ElementInfoSeqPrimOpt("User", "", "IsValidUser", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", - 1, - 1, "", "", "", "", - 1)]
    public string User
    {
      get
      {
        // Reading an absent value throws instead of returning "", so callers test IsValidUser
        // first.
        if (!this.m_IsValidUser)
        {
          throw new LtInvalidStateException("The Property User is not valid. Set UserValid = true");
        }
        return this.m_User;
      }
      set
      {
        // Any assignment, even of "", makes the value present.
        value = WhitespaceUtils.Preserve(value);
        this.m_IsValidUser = true;
        this.m_User = value;
      }
    }
    
    public bool IsValidUser
    {
      get
      {
        return this.m_IsValidUser;
      }
      set
      {
        // Only a change does anything. The assignment through User resets the text to "" and marks
        // it valid, and then the flag takes the requested value. Example: IsValidUser = false on
        // "x" leaves m_User as "" and the flag false. IsValidUser = true on an absent value gives
        // a present empty string.
        if (value != this.m_IsValidUser)
        {
          this.User = "";
          this.m_IsValidUser = value;
        }
      }
    }
    
    [ElementInfoSeqPrimOpt("Email", "", "IsValidEmail", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", - 1, - 1, "", "", "", "", - 1)]
    public string Email
    {
      get
      {
        // Same rule as User: check IsValidEmail before reading.
        if (!this.m_IsValidEmail)
        {
          throw new LtInvalidStateException("The Property Email is not valid. Set EmailValid = true");
        }
        return this.m_Email;
      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
        this.m_IsValidEmail = true;
        this.m_Email = value;
      }
    }
    
    public bool IsValidEmail
    {
      get
      {
        return this.m_IsValidEmail;
      }
      set
      {
        // Same as IsValidUser: a change empties Email before the flag is stored.
        if (value != this.m_IsValidEmail)
        {
          this.Email = "";
          this.m_IsValidEmail = value;
        }
      }
    }
    
    [ElementInfoSeqPrimOpt("Organization", "", "IsValidOrganization", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", - 1, - 1, "", "", "", "", - 1)]
    public string Organization
    {
      get
      {
        if (!this.m_IsValidOrganization)
        {
          throw new LtInvalidStateException("The Property Organization is not valid. Set OrganizationValid = true");
        }
        return this.m_Organization;
      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
        this.m_IsValidOrganization = true;
        this.m_Organization = value;
      }
    }
    
    public bool IsValidOrganization
    {
      get
      {
        return this.m_IsValidOrganization;
      }
      set
      {
        // Same as IsValidUser: a change empties Organization before the flag is stored.
        if (value != this.m_IsValidOrganization)
        {
          this.Organization = "";
          this.m_IsValidOrganization = value;
        }
      }
    }
    
    public override string Namespace
    {
      get
      {
        return "";
      }
    }
    public override XmlObjectBase GetBase()
    {
      return this;
    }
  }
}
