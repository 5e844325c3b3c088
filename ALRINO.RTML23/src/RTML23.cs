/*
 * Maps XML elements onto objects that can be built, read and copied. RTML carries a Version
 * attribute, a mandatory Contact and a collection of Request objects. Each Request holds mandatory
 * ID and UserName strings, optional values guarded by validity flags, optional Schedule and
 * Correction children, a TimeStamp and a collection of Target. HourAngleRange holds two checked
 * floats, and ExposureSpec and ExposureOption model choices in which setting one branch clears the
 * other through ClearChoice. Every class runs Init from both constructors, and Clone builds a
 * fresh instance under the same element name and then copies or clones each field into it.
 */
using LiquidTechnologies.Runtime.Net20;

#pragma warning disable 618 // suppress XmlObsolete warnings
namespace ALRINO.RTML23
{
  /// <summary>
  /// Each optional primitive pairs an m_IsValid flag with a value field, and the getter refuses to
  /// return the value while its flag is false.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Request", "", true, false)]
  public class Request : XmlCommonBase
  {
    protected bool m_IsValidBestefforts;
    protected bool m_Bestefforts;
    protected string m_ID;
    protected string m_UserName;
    protected bool m_IsValidObservers;
    protected string m_Observers;
    protected bool m_IsValidDescription;
    protected string m_Description;
    protected bool m_IsValidReason;
    protected string m_Reason;
    protected bool m_IsValidProject;
    protected string m_Project;
    /// <summary>
    /// Schedule and Correction use null rather than a flag to mark absence, and their setters
    /// accept null to clear them.
    /// </summary>
    protected Schedule m_Schedule;
    protected bool m_IsValidTelescope;
    protected string m_Telescope;
    protected bool m_IsValidTimeStamp;
    protected XmlDateTime m_TimeStamp;
    /// <summary>
    /// Created once in Init and never replaced, so callers and Clone fill it through the Targets
    /// getter.
    /// </summary>
    protected XmlObjectCollection<Target> m_Targets;
    protected Correction m_Correction;

    public Request() : base()
    {
      _elementName = "Request";
      Init();
    }
    
    /// <summary>
    /// Lets the class carry another element name; Clone uses this constructor so a copy keeps its
    /// source's name.
    /// </summary>
    public Request(string elementName) : base()
    {
      _elementName = elementName;
      Init();
    }
    
    /// <summary>
    /// Runs from both constructors. Strings become "", all optional flags false, and Schedule and
    /// Correction null. m_TimeStamp is a real DateTime-typed object even while invalid, because the
    /// TimeStamp setter writes into it instead of replacing it.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      this.m_Bestefforts = false;
      this.m_IsValidBestefforts = false;
      this.m_ID = "";
      this.m_UserName = "";
      this.m_Observers = "";
      this.m_IsValidObservers = false;
      this.m_Description = "";
      this.m_IsValidDescription = false;
      this.m_Reason = "";
      this.m_IsValidReason = false;
      this.m_Project = "";
      this.m_IsValidProject = false;
      this.m_Schedule = null;
      this.m_Telescope = "";
      this.m_IsValidTelescope = false;
      this.m_TimeStamp = new XmlDateTime(XmlDateTime.DateType.DateTime);
      this.m_IsValidTimeStamp = false;
      this.m_Targets = new XmlObjectCollection<Target>("Target", "", 1, -1, false);
      this.m_Correction = null;
    }
    
    /// <summary>
    /// Strings, bools and flags are copied directly, while Schedule, Correction, TimeStamp and each
    /// Target get their own Clone call, so the copy does not share those child references with the
    /// source.
    /// </summary>
    public override object Clone()
    {
      Request clone = new Request(this._elementName);
      clone.m_Bestefforts = this.m_Bestefforts;
      clone.m_IsValidBestefforts = this.m_IsValidBestefforts;
      clone.m_ID = this.m_ID;
      clone.m_UserName = this.m_UserName;
      clone.m_Observers = this.m_Observers;
      clone.m_IsValidObservers = this.m_IsValidObservers;
      clone.m_Description = this.m_Description;
      clone.m_IsValidDescription = this.m_IsValidDescription;
      clone.m_Reason = this.m_Reason;
      clone.m_IsValidReason = this.m_IsValidReason;
      clone.m_Project = this.m_Project;
      clone.m_IsValidProject = this.m_IsValidProject;
      // Explicitly null first; only a present Schedule is cloned, so an absent one stays absent in
      // the copy.
      clone.m_Schedule = null;
      if (this.m_Schedule != null)
      {
        clone.m_Schedule = (Schedule) this.m_Schedule.Clone();
      }
      clone.m_Telescope = this.m_Telescope;
      clone.m_IsValidTelescope = this.m_IsValidTelescope;
      clone.m_TimeStamp = (XmlDateTime) this.m_TimeStamp.Clone();
      clone.m_IsValidTimeStamp = this.m_IsValidTimeStamp;
      // The new Request's Init already made an empty Targets collection, so the clones are
      // appended in source order.
      foreach (Target tmp_Target in this.m_Targets)
      {
        clone.m_Targets.Add((Target) tmp_Target.Clone());
      }
      clone.m_Correction = null;
      if (this.m_Correction != null)
      {
        clone.m_Correction = (Correction) this.m_Correction.Clone();
      }
      return clone;
    }
    protected override string TargetNamespace
    {
      get
      {
        return "";
      }
    }
    
    [AttributeInfoPrimitive("bestefforts", "", "IsValidBestefforts", Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", - 1, - 1, "", "", "", "", - 1)]
    public bool Bestefforts
    {
      get
      {
        // Reading before a value is assigned or the flag set throws LtInvalidStateException, so
        // callers test IsValidBestefforts first.
        if (!this.m_IsValidBestefforts)
        {
          throw new LtInvalidStateException("The Property bestefforts is not valid. Set besteffortsValid = true");
        }
        return this.m_Bestefforts;
      }
      set
      {
        this.m_IsValidBestefforts = true;
        this.m_Bestefforts = value;
      }
    }
    
    public bool IsValidBestefforts
    {
      get
      {
        return this.m_IsValidBestefforts;
      }
      set
      {
        // Acts only on a real change. Assigning Bestefforts = false goes through its setter, which
        // forces the flag true, and the next line then overwrites the flag with the requested
        // value. Setting false from true leaves false stored and the flag false; setting true from
        // false leaves false stored with the flag true.
        if (value != this.m_IsValidBestefforts)
        {
          this.Bestefforts = false;
          this.m_IsValidBestefforts = value;
        }
      }
    }
    
    /// <summary>
    /// Mandatory element with no validity flag, so the getter never throws and returns "" until
    /// assigned.
    /// </summary>
    [ElementInfoSeqPrimMnd("ID", "", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", - 1, - 1, "", "", "", "", - 1)]
    public string ID
    {
      get
      {
        return this.m_ID;
      }
      set
      {
        // Whitespace is kept as given, matching the Preserve rule named in the attribute.
        value = WhitespaceUtils.Preserve(value);
        this.m_ID = value;
      }
    }
    
    [ElementInfoSeqPrimMnd("UserName", "", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", - 1, - 1, "", "", "", "", - 1)]
    public string UserName
    {
      get
      {
        return this.m_UserName;
      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
        this.m_UserName = value;
      }
    }
    
    /// <summary>
    /// Assigning any string, even "", marks Observers valid, so assigning alone is enough for the
    /// getter to stop throwing.
    /// </summary>
    [ElementInfoSeqPrimOpt("Observers", "", "IsValidObservers", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", - 1, - 1, "", "", "", "", - 1)]
    public string Observers
    {
      get
      {
        if (!this.m_IsValidObservers)
        {
          throw new LtInvalidStateException("The Property Observers is not valid. Set ObserversValid = true");
        }
        return this.m_Observers;
      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
        this.m_IsValidObservers = true;
        this.m_Observers = value;
      }
    }
    
    public bool IsValidObservers
    {
      get
      {
        return this.m_IsValidObservers;
      }
      set
      {
        if (value != this.m_IsValidObservers)
        {
          // Same reset pattern as IsValidBestefforts: the setter call stores "" and forces the
          // flag true, and the next line puts back the requested flag, so "" is stored either way.
          this.Observers = "";
          this.m_IsValidObservers = value;
        }
      }
    }
    
    /// <summary>
    /// Description, Reason, Project and Telescope repeat the Observers pattern exactly, each with
    /// its own flag.
    /// </summary>
    [ElementInfoSeqPrimOpt("Description", "", "IsValidDescription", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", - 1, - 1, "", "", "", "", - 1)]
    public string Description
    {
      get
      {
        if (!this.m_IsValidDescription)
        {
          throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
        }
        return this.m_Description;
      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
        this.m_IsValidDescription = true;
        this.m_Description = value;
      }
    }
    
    public bool IsValidDescription
    {
      get
      {
        return this.m_IsValidDescription;
      }
      set
      {
        if (value != this.m_IsValidDescription)
        {
          // Resets Description to "" before the flag is overwritten, so turning the flag on
          // exposes an empty string rather than an older value.
          this.Description = "";
          this.m_IsValidDescription = value;
        }
      }
    }
    
    [ElementInfoSeqPrimOpt("Reason", "", "IsValidReason", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", - 1, - 1, "", "", "", "", - 1)]
    public string Reason
    {
      get
      {
        if (!this.m_IsValidReason)
        {
          throw new LtInvalidStateException("The Property Reason is not valid. Set ReasonValid = true");
        }
        return this.m_Reason;
      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
        this.m_IsValidReason = true;
        this.m_Reason = value;
      }
    }
    
    public bool IsValidReason
    {
      get
      {
        return this.m_IsValidReason;
      }
      set
      {
        if (value != this.m_IsValidReason)
        {
          // Same reset: the stored Reason becomes "" whenever the flag actually changes.
          this.Reason = "";
          this.m_IsValidReason = value;
        }
      }
    }
    
    [ElementInfoSeqPrimOpt("Project", "", "IsValidProject", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", - 1, - 1, "", "", "", "", - 1)]
    public string Project
    {
      get
      {
        if (!this.m_IsValidProject)
        {
          throw new LtInvalidStateException("The Property Project is not valid. Set ProjectValid = true");
        }
        return this.m_Project;
      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
        this.m_IsValidProject = true;
        this.m_Project = value;
      }
    }
    
    public bool IsValidProject
    {
      get
      {
        return this.m_IsValidProject;
      }
      set
      {
        if (value != this.m_IsValidProject)
        {
          // Same reset: the stored Project becomes "" whenever the flag actually changes.
          this.Project = "";
          this.m_IsValidProject = value;
        }
      }
    }
    
    [ElementInfoSeqClsOpt("Schedule", "", XmlObjectBase.XmlElementType.Element, typeof(Schedule))]
    public Schedule Schedule
    {
      get
      {
        return this.m_Schedule;
      }
      set
      {
        // Null simply clears the child. Any other value is given the element name "Schedule"
        // before it is stored, whatever name it was built with.
        if (value == null)
        {
          this.m_Schedule = null;
          return ;
        }
        base.SetElementName(value, "Schedule");
        this.m_Schedule = value;
      }
    }
    
    [ElementInfoSeqPrimOpt("Telescope", "", "IsValidTelescope", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", - 1, - 1, "", "", "", "", - 1)]
    public string Telescope
    {
      get
      {
        if (!this.m_IsValidTelescope)
        {
          throw new LtInvalidStateException("The Property Telescope is not valid. Set TelescopeValid = true");
        }
        return this.m_Telescope;
      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
        this.m_IsValidTelescope = true;
        this.m_Telescope = value;
      }
    }
    
    public bool IsValidTelescope
    {
      get
      {
        return this.m_IsValidTelescope;
      }
      set
      {
        if (value != this.m_IsValidTelescope)
        {
          // Same reset: the stored Telescope becomes "" whenever the flag actually changes.
          this.Telescope = "";
          this.m_IsValidTelescope = value;
        }
      }
    }
    
    [ElementInfoSeqPrimOpt("TimeStamp", "", "IsValidTimeStamp", Conversions.ConversionType.DateTime, null, WhitespaceUtils.WhitespaceRule.Collapse, "", - 1, - 1, "", "", "", "", - 1)]
    public XmlDateTime TimeStamp
    {
      get
      {
        if (!this.m_IsValidTimeStamp)
        {
          throw new LtInvalidStateException("The Property TimeStamp is not valid. Set TimeStampValid = true");
        }
        return this.m_TimeStamp;
      }
      set
      {
        // Sets the flag, then writes the value into the existing m_TimeStamp through SetDateTime
        // with that object's own Type. The field keeps the DateTime type from Init rather than
        // holding the caller's reference.
        this.m_IsValidTimeStamp = true;
        this.m_TimeStamp.SetDateTime(value, this.m_TimeStamp.Type);
      }
    }
    
    public bool IsValidTimeStamp
    {
      get
      {
        return this.m_IsValidTimeStamp;
      }
      set
      {
        if (value != this.m_IsValidTimeStamp)
        {
          // The fresh DateTime value goes through the TimeStamp setter, which forces the flag
          // true, so the following line must restore the requested flag.
          this.TimeStamp = new XmlDateTime(XmlDateTime.DateType.DateTime);
          this.m_IsValidTimeStamp = value;
        }
      }
    }
    
    /// <summary>
    /// Read-only: callers add or remove Target items on the returned collection, which is never
    /// swapped out.
    /// </summary>
    [ElementInfoSeqClsCol("Target", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection<Target> Targets
    {
      get
      {
        return this.m_Targets;
      }
    }
    
    [ElementInfoSeqClsOpt("Correction", "", XmlObjectBase.XmlElementType.Element, typeof(Correction))]
    public Correction Correction
    {
      get
      {
        return this.m_Correction;
      }
      set
      {
        // Handled like Schedule: null clears the child, otherwise it is given the element name
        // "Correction" before being stored.
        if (value == null)
        {
          this.m_Correction = null;
          return ;
        }
        base.SetElementName(value, "Correction");
        this.m_Correction = value;
      }
    }
    /// <summary>
    /// Namespace and TargetNamespace both return "", so elements of this class carry no namespace.
    /// </summary>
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
  /// <summary>
  /// Two mandatory floats, both 0.0 after Init. Each setter runs CheckElementRestriction before
  /// storing, East with index 0 and West with index 1.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "HourAngleRange", "", true, false)]
  public class HourAngleRange : XmlCommonBase
  {
    protected float m_East;
    protected float m_West;

    public HourAngleRange() : base()
    {
      _elementName = "HourAngleRange";
      Init();
    }
    
    public HourAngleRange(string elementName) : base()
    {
      _elementName = elementName;
      Init();
    }
    
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      this.m_East = 0.0f;
      this.m_West = 0.0f;
    }
    
    /// <summary>
    /// Both fields are plain floats, so copying them gives an independent clone.
    /// </summary>
    public override object Clone()
    {
      HourAngleRange clone = new HourAngleRange(this._elementName);
      clone.m_East = this.m_East;
      clone.m_West = this.m_West;
      return clone;
    }
    protected override string TargetNamespace
    {
      get
      {
        return "";
      }
    }
    
    [ElementInfoSeqPrimMnd("East", "", Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Collapse, "", - 1, - 1, "-12.0", "", "", "24.0", - 1)]
    public float East
    {
      get
      {
        return this.m_East;
      }
      set
      {
        // The check comes before the assignment, so m_East changes only after
        // CheckElementRestriction returns.
        this.CheckElementRestriction(0, value);
        this.m_East = value;
      }
    }
    
    [ElementInfoSeqPrimMnd("West", "", Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Collapse, "", - 1, - 1, "-12.0", "", "", "24.0", - 1)]
    public float West
    {
      get
      {
        return this.m_West;
      }
      set
      {
        // Same order as East, with restriction index 1 for the second checked element.
        this.CheckElementRestriction(1, value);
        this.m_West = value;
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
  /// <summary>
  /// Choice between ExposureTime and LimitingMagnitude. _validElement records which branch was set
  /// last, and ClearChoice keeps at most one branch valid.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "Picture_Choice", "", false, false)]
  public class ExposureSpec : XmlCommonBase
  {
    protected bool m_IsValidExposureTime;
    protected float m_ExposureTime;
    protected bool m_IsValidLimitingMagnitude;
    protected float m_LimitingMagnitude;
    protected string _validElement;

    public ExposureSpec() : base()
    {
      _elementName = "Picture_Choice";
      Init();
    }
    
    public ExposureSpec(string elementName) : base()
    {
      _elementName = elementName;
      Init();
    }
    
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      this.m_ExposureTime = 0.0f;
      this.m_IsValidExposureTime = false;
      this.m_LimitingMagnitude = 0.0f;
      this.m_IsValidLimitingMagnitude = false;
      this._validElement = "";
    }
    
    /// <summary>
    /// Zeroes both branches and their flags, then records selectedElement. Every branch setter
    /// calls it before storing, so setting LimitingMagnitude to 5 after ExposureTime 30 leaves
    /// ExposureTime invalid at 0 and ChoiceSelectedElement "LimitingMagnitude".
    /// </summary>
    protected void ClearChoice(string selectedElement)
    {
      this.m_ExposureTime = 0.0f;
      this.m_IsValidExposureTime = false;
      this.m_LimitingMagnitude = 0.0f;
      this.m_IsValidLimitingMagnitude = false;
      this._validElement = selectedElement;
    }
    
    /// <summary>
    /// Copies both branches, their flags and the recorded selection, so the clone reports the same
    /// ChoiceSelectedElement.
    /// </summary>
    public override object Clone()
    {
      ExposureSpec clone = new ExposureSpec(this._elementName);
      clone.m_ExposureTime = this.m_ExposureTime;
      clone.m_IsValidExposureTime = this.m_IsValidExposureTime;
      clone.m_LimitingMagnitude = this.m_LimitingMagnitude;
      clone.m_IsValidLimitingMagnitude = this.m_IsValidLimitingMagnitude;
      clone._validElement = this._validElement;
      return clone;
    }
    protected override string TargetNamespace
    {
      get
      {
        return "";
      }
    }
    
    [ElementInfoChoicePrimOpt("ExposureTime", "", "IsValidExposureTime", Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Collapse, "", - 1, - 1, "0.0", "", "", "", - 1)]
    public float ExposureTime
    {
      get
      {
        if (!this.m_IsValidExposureTime)
        {
          throw new LtInvalidStateException("The Property ExposureTime is not valid. Set ExposureTimeValid = true");
        }
        return this.m_ExposureTime;
      }
      set
      {
        // The restriction is checked before ClearChoice, so if CheckElementRestriction throws, the
        // previously selected branch is left as it was.
        this.CheckElementRestriction(0, value);
        this.ClearChoice("ExposureTime");
        this.m_IsValidExposureTime = true;
        this.m_ExposureTime = value;
      }
    }
    
    public bool IsValidExposureTime
    {
      get
      {
        return this.m_IsValidExposureTime;
      }
      set
      {
        if (value != this.m_IsValidExposureTime)
        {
          // Flipping this flag either way discards any LimitingMagnitude; ExposureTime is recorded
          // as the selected element for true, none for false.
          this.ClearChoice(value ? "ExposureTime" : "");
          this.m_IsValidExposureTime = value;
        }
      }
    }
    
    [ElementInfoChoicePrimOpt("LimitingMagnitude", "", "IsValidLimitingMagnitude", Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Collapse, "", - 1, - 1, "", "", "", "", - 1)]
    public float LimitingMagnitude
    {
      get
      {
        if (!this.m_IsValidLimitingMagnitude)
        {
          throw new LtInvalidStateException("The Property LimitingMagnitude is not valid. Set LimitingMagnitudeValid = true");
        }
        return this.m_LimitingMagnitude;
      }
      set
      {
        // Unlike ExposureTime, no restriction check runs; any float is stored and replaces the
        // other branch.
        this.ClearChoice("LimitingMagnitude");
        this.m_IsValidLimitingMagnitude = true;
        this.m_LimitingMagnitude = value;
      }
    }
    
    public bool IsValidLimitingMagnitude
    {
      get
      {
        return this.m_IsValidLimitingMagnitude;
      }
      set
      {
        if (value != this.m_IsValidLimitingMagnitude)
        {
          // As above, toggling this flag also clears ExposureTime and never leaves both branches
          // valid.
          this.ClearChoice(value ? "LimitingMagnitude" : "");
          this.m_IsValidLimitingMagnitude = value;
        }
      }
    }
    /// <summary>
    /// Holds the name of the branch last set: "ExposureTime", "LimitingMagnitude", or "" before any
    /// branch is set or after its flag is cleared.
    /// </summary>
    public string ChoiceSelectedElement { get { return this._validElement; } }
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
  /// <summary>
  /// Root element holding the Version attribute, a mandatory Contact and the Request collection.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "RTML", "", true, false)]
  public class RTML : XmlCommonBase
  {
    protected Enumerations.RTML_Version m_Version;
    protected Contact m_Contact;
    protected XmlObjectCollection<Request> m_Requests;

    public RTML() : base()
    {
      _elementName = "RTML";
      Init();
    }
    
    public RTML(string elementName) : base()
    {
      _elementName = elementName;
      Init();
    }
    
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      // Version starts at n2FullStop1, and a Contact is created up front, so a new RTML already
      // has its mandatory child.
      this.m_Version = Enumerations.RTML_Version.n2FullStop1;
      this.m_Contact = new Contact("Contact");
      this.m_Requests = new XmlObjectCollection<Request>("Request", "", 1, -1, false);
    }
    
    public override object Clone()
    {
      RTML clone = new RTML(this._elementName);
      clone.m_Version = this.m_Version;
      // Contact is cloned when present, and each Request is copied through Request.Clone, which in
      // turn clones that request's Targets and other children.
      clone.m_Contact = null;
      if (this.m_Contact != null)
      {
        clone.m_Contact = (Contact) this.m_Contact.Clone();
      }
      foreach (Request tmp_Requests in this.m_Requests)
      {
        clone.m_Requests.Add((Request) tmp_Requests.Clone());
      }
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
    /// Text conversion goes through the Enumerations methods RTML_VersionFromString and
    /// RTML_VersionToString named in the attribute.
    /// </summary>
    [AttributeInfoEnum("version", "", typeof(Enumerations), "RTML_VersionFromString", "RTML_VersionToString", null)]
    public Enumerations.RTML_Version Version
    {
      get
      {
        return this.m_Version;
      }
      set
      {
        this.m_Version = value;
      }
    }
    
    [ElementInfoSeqClsMnd("Contact", "", XmlObjectBase.XmlElementType.Element, typeof(Contact), true)]
    public Contact Contact
    {
      get
      {
        return this.m_Contact;
      }
      set
      {
        // Throw_IfPropertyIsNull runs first; the null check after it only guards the
        // SetElementName call.
        this.Throw_IfPropertyIsNull(value, "Contact");
        if (value != null)
        {
          base.SetElementName(value, "Contact");
        }
        this.m_Contact = value;
      }
    }
    
    [ElementInfoSeqClsCol("Request", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection<Request> Requests
    {
      get
      {
        return this.m_Requests;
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
  /// <summary>
  /// Choice between a Dither value and an Offset child, using the same ClearChoice pattern as
  /// ExposureSpec so at most one branch is set.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "Picture_ChoiceA", "", false, false)]
  public class ExposureOption : XmlCommonBase
  {
    protected bool m_IsValidDither;
    protected float m_Dither;
    protected Offset m_Offset;
    protected string _validElement;

    public ExposureOption() : base()
    {
      _elementName = "Picture_ChoiceA";
      Init();
    }
    
    public ExposureOption(string elementName) : base()
    {
      _elementName = elementName;
      Init();
    }
    
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      this.m_Dither = 0.0f;
      this.m_IsValidDither = false;
      this.m_Offset = null;
      this._validElement = "";
    }
    
    /// <summary>
    /// Unlike ExposureSpec, clearing also drops the Offset reference, so setting Dither discards
    /// any Offset and the reverse.
    /// </summary>
    protected void ClearChoice(string selectedElement)
    {
      this.m_Dither = 0.0f;
      this.m_IsValidDither = false;
      this.m_Offset = null;
      this._validElement = selectedElement;
    }
    
    public override object Clone()
    {
      ExposureOption clone = new ExposureOption(this._elementName);
      clone.m_Dither = this.m_Dither;
      clone.m_IsValidDither = this.m_IsValidDither;
      // Offset is cloned only when present; the recorded selection is copied with it.
      clone.m_Offset = null;
      if (this.m_Offset != null)
      {
        clone.m_Offset = (Offset) this.m_Offset.Clone();
      }
      clone._validElement = this._validElement;
      return clone;
    }
    protected override string TargetNamespace
    {
      get
      {
        return "";
      }
    }
    
    [ElementInfoChoicePrimOpt("Dither", "", "IsValidDither", Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Collapse, "", - 1, - 1, "", "", "0.0", "", - 1)]
    public float Dither
    {
      get
      {
        if (!this.m_IsValidDither)
        {
          throw new LtInvalidStateException("The Property Dither is not valid. Set DitherValid = true");
        }
        return this.m_Dither;
      }
      set
      {
        // As with ExposureTime, the check precedes ClearChoice, so if it throws, any existing
        // Offset is kept.
        this.CheckElementRestriction(0, value);
        this.ClearChoice("Dither");
        this.m_IsValidDither = true;
        this.m_Dither = value;
      }
    }
    
    public bool IsValidDither
    {
      get
      {
        return this.m_IsValidDither;
      }
      set
      {
        if (value != this.m_IsValidDither)
        {
          // Toggling this flag also drops any Offset. The reset value 0 is not passed through the
          // setter, whose restriction requires more than 0.0.
          this.ClearChoice(value ? "Dither" : "");
          this.m_IsValidDither = value;
        }
      }
    }
    
    [ElementInfoChoiceClsOpt("Picture_ChoiceA_Seq", "", XmlObjectBase.XmlElementType.PseudoElement, typeof(Offset))]
    public Offset Offset
    {
      get
      {
        return this.m_Offset;
      }
      set
      {
        // ClearChoice runs first in both cases: a non-null value records "Offset", while null
        // clears both branches with "" recorded. Unlike Schedule and Correction, no SetElementName
        // call is made.
        this.ClearChoice(value == null?"":"Offset");
        if (value == null)
        {
          this.m_Offset = null;
          return ;
        }
        else
        {
          this.m_Offset = value;
          return ;
        }
      }
    }
    /// <summary>
    /// Holds "Dither", "Offset", or "" when nothing is selected, Offset was set to null or
    /// IsValidDither cleared.
    /// </summary>
    public string ChoiceSelectedElement { get { return this._validElement; } }
    public override string Namespace
    {
      get
      {
        return "";
      }
    }
    /// <summary>
    /// Returns the object itself, as do the GetBase overrides of the other classes.
    /// </summary>
    public override XmlObjectBase GetBase()
    {
      return this;
    }
  }
}
#pragma warning restore 618 // unsuppress XmlObsolete warnings
