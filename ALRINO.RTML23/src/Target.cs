/*
 * Target holds the data of one XML element through the LiquidTechnologies runtime. It covers the
 * float, unsigned and boolean attributes, the ID, Name, Description and PositionAngle child
 * elements, a choice pseudo-element and a list of Picture children. Each optional value pairs a
 * storage field with an IsValid flag. The getter throws LtInvalidStateException while the flag is
 * false, and the setter turns the flag on. Both constructors run Init, which resets every field to
 * a default. Clone builds on Init by creating a fresh instance and deep-copying this one into it.
 * The attribute arguments on each member give its XML name, conversion type and whitespace rule.
 */
namespace ALRINO.RTML23 {
  using System;
  using LiquidTechnologies.Runtime.Net20;
  
  /// <summary>
  /// Marks the class as a sequence-group element named "Target" with an empty namespace.
  /// </summary>
  [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Target", "", false, false)]
  public class Target : XmlCommonBase {
    /// <summary>
    /// Each m_IsValidX flag records whether its partner field holds a set value; Init clears all of
    /// them, so a new Target has no optional value set.
    /// </summary>
    protected System.Boolean m_IsValidTimefromprev;
    protected System.Single m_Timefromprev;
    protected System.Boolean m_IsValidTolfromprev;
    protected System.Single m_Tolfromprev;
    protected System.Boolean m_IsValidCount;
    protected System.UInt32 m_Count;
    protected System.Boolean m_IsValidInterval;
    protected System.Single m_Interval;
    protected System.Boolean m_IsValidTolerance;
    protected System.Single m_Tolerance;
    protected System.Boolean m_IsValidAutofocus;
    protected System.Boolean m_Autofocus;
    protected System.Boolean m_IsValidID;
    protected System.String m_ID;
    /// <summary>
    /// Name has no validity flag because its element is mandatory; it starts as the empty string
    /// and can always be read.
    /// </summary>
    protected System.String m_Name;
    protected System.Boolean m_IsValidDescription;
    protected System.String m_Description;
    /// <summary>
    /// Holds the choice content; Init gives it a fresh instance and the TargetType setter refuses
    /// null.
    /// </summary>
    protected TargetType m_TargetType;
    protected System.Boolean m_IsValidPositionAngle;
    protected System.Double m_PositionAngle;
    /// <summary>
    /// Init creates a fresh collection for each instance; Clone fills the clone's collection item
    /// by item.
    /// </summary>
    protected XmlObjectCollection<Picture> m_Pictures;
    
    /// <summary>
    /// Uses "Target" as the element name; the other constructor takes a custom name, which Clone
    /// passes on so a copy keeps the source's name.
    /// </summary>
    public Target() {
      this._elementName = "Target";
      Init();
    }
    
    public Target(System.String elementName) {
      this._elementName = elementName;
      Init();
    }
    
    protected override void Init() {
      Registration.iRegistrationIndicator = 0;
      m_Timefromprev = 0F;
      m_IsValidTimefromprev = false;
      m_Tolfromprev = 0F;
      m_IsValidTolfromprev = false;
      m_Count = 0;
      m_IsValidCount = false;
      m_Interval = 0F;
      m_IsValidInterval = false;
      m_Tolerance = 0F;
      m_IsValidTolerance = false;
      m_Autofocus = false;
      m_IsValidAutofocus = false;
      m_ID = "";
      m_IsValidID = false;
      m_Name = "";
      m_Description = "";
      m_IsValidDescription = false;
      // The name given here matches the pseudo-element name "Target_Choice" in the attribute on
      // the TargetType property.
      m_TargetType = new TargetType("Target_Choice");
      m_PositionAngle = 0;
      m_IsValidPositionAngle = false;
      m_Pictures = new XmlObjectCollection<Picture>("Picture", "", 1, -1, false);
    }
    
    /// <summary>
    /// The constructor runs Init, so the clone starts from defaults, including an empty Pictures
    /// list, before the values are copied over. Strings are shared, while TargetType and each
    /// Picture are cloned, so editing the clone's children leaves this object unchanged.
    /// </summary>
    public override System.Object Clone() {
      Target cloneObject = new Target(_elementName);
      cloneObject.m_Timefromprev = m_Timefromprev;
      cloneObject.m_IsValidTimefromprev = m_IsValidTimefromprev;
      cloneObject.m_Tolfromprev = m_Tolfromprev;
      cloneObject.m_IsValidTolfromprev = m_IsValidTolfromprev;
      cloneObject.m_Count = m_Count;
      cloneObject.m_IsValidCount = m_IsValidCount;
      cloneObject.m_Interval = m_Interval;
      cloneObject.m_IsValidInterval = m_IsValidInterval;
      cloneObject.m_Tolerance = m_Tolerance;
      cloneObject.m_IsValidTolerance = m_IsValidTolerance;
      cloneObject.m_Autofocus = m_Autofocus;
      cloneObject.m_IsValidAutofocus = m_IsValidAutofocus;
      cloneObject.m_ID = m_ID;
      cloneObject.m_IsValidID = m_IsValidID;
      cloneObject.m_Name = m_Name;
      cloneObject.m_Description = m_Description;
      cloneObject.m_IsValidDescription = m_IsValidDescription;
      // Starts from null so that a null source leaves the clone with null instead of the default
      // instance that Init created.
      cloneObject.m_TargetType = null;
      if ((this.m_TargetType != null)) {
        cloneObject.m_TargetType = ((TargetType) (m_TargetType).Clone());
      }
      cloneObject.m_PositionAngle = m_PositionAngle;
      cloneObject.m_IsValidPositionAngle = m_IsValidPositionAngle;
      // Adds clones in source order; adding the source items themselves would let both objects
      // share Picture instances.
      foreach (Picture item_loopVariable in m_Pictures) {
        cloneObject.m_Pictures.Add(((Picture) (item_loopVariable).Clone()));
      }
      return cloneObject;
    }
    
    /// <summary>
    /// Returns an empty namespace, matching the empty namespace arguments in the element and
    /// attribute metadata.
    /// </summary>
    protected override System.String TargetNamespace {
      get {
        return "";
      }
    }
    
    [AttributeInfoPrimitiveAttribute("timefromprev", "", "IsValidTimefromprev", Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "0.0", "", "", "", -1)]
    public System.Single Timefromprev {
      get {
        if (!m_IsValidTimefromprev) {
          throw new LtInvalidStateException("The Property timefromprev is not valid. Set timefromprevValid = true");
        }
        return m_Timefromprev;
      }
      // The restriction check runs before the flag and field are written, so if it throws, the old
      // value and validity stay as they were.
      set {
        // Timefromprev, Tolfromprev, Interval and Tolerance pass indexes 0, 1, 3 and 4; Count's
        // setter makes no check, so index 2 is not used here.
        CheckAttributeRestriction(0, value);
        m_IsValidTimefromprev = true;
        m_Timefromprev = value;
      }
    }
    
    public System.Boolean IsValidTimefromprev {
      get {
        return m_IsValidTimefromprev;
      }
      // Acts only on a real change. It writes 0 through the property setter, which passes the
      // check and turns the flag on, and then stores the requested flag. For example, with
      // Timefromprev at 2.5, setting this false leaves 0 and a false flag; setting it true later
      // makes 0 readable.
      set {
        if ((value != m_IsValidTimefromprev)) {
          Timefromprev = 0F;
          m_IsValidTimefromprev = value;
        }
      }
    }
    
    [AttributeInfoPrimitiveAttribute("tolfromprev", "", "IsValidTolfromprev", Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "0.0", "", "", "", -1)]
    public System.Single Tolfromprev {
      get {
        if (!m_IsValidTolfromprev) {
          throw new LtInvalidStateException("The Property tolfromprev is not valid. Set tolfromprevValid = true");
        }
        return m_Tolfromprev;
      }
      set {
        CheckAttributeRestriction(1, value);
        m_IsValidTolfromprev = true;
        m_Tolfromprev = value;
      }
    }
    
    public System.Boolean IsValidTolfromprev {
      get {
        return m_IsValidTolfromprev;
      }
      set {
        if ((value != m_IsValidTolfromprev)) {
          Tolfromprev = 0F;
          m_IsValidTolfromprev = value;
        }
      }
    }
    
    /// <summary>
    /// The unsigned type limits the value to non-negative whole numbers, and the setter adds no
    /// restriction check.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("count", "", "IsValidCount", Conversions.ConversionType.type_unsignedInt, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
    public System.UInt32 Count {
      get {
        if (!m_IsValidCount) {
          throw new LtInvalidStateException("The Property count is not valid. Set countValid = true");
        }
        return m_Count;
      }
      set {
        m_IsValidCount = true;
        m_Count = value;
      }
    }
    
    public System.Boolean IsValidCount {
      get {
        return m_IsValidCount;
      }
      // Follows the same pattern as the other IsValid setters: any change resets Count to 0 before
      // storing the new flag.
      set {
        if ((value != m_IsValidCount)) {
          Count = 0;
          m_IsValidCount = value;
        }
      }
    }
    
    [AttributeInfoPrimitiveAttribute("interval", "", "IsValidInterval", Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "0.0", "", "", "", -1)]
    public System.Single Interval {
      get {
        if (!m_IsValidInterval) {
          throw new LtInvalidStateException("The Property interval is not valid. Set intervalValid = true");
        }
        return m_Interval;
      }
      set {
        CheckAttributeRestriction(3, value);
        m_IsValidInterval = true;
        m_Interval = value;
      }
    }
    
    public System.Boolean IsValidInterval {
      get {
        return m_IsValidInterval;
      }
      set {
        if ((value != m_IsValidInterval)) {
          Interval = 0F;
          m_IsValidInterval = value;
        }
      }
    }
    
    [AttributeInfoPrimitiveAttribute("tolerance", "", "IsValidTolerance", Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "0.0", "", "", "", -1)]
    public System.Single Tolerance {
      get {
        if (!m_IsValidTolerance) {
          throw new LtInvalidStateException("The Property tolerance is not valid. Set toleranceValid = true");
        }
        return m_Tolerance;
      }
      set {
        CheckAttributeRestriction(4, value);
        m_IsValidTolerance = true;
        m_Tolerance = value;
      }
    }
    
    public System.Boolean IsValidTolerance {
      get {
        return m_IsValidTolerance;
      }
      set {
        if ((value != m_IsValidTolerance)) {
          Tolerance = 0F;
          m_IsValidTolerance = value;
        }
      }
    }
    
    [AttributeInfoPrimitiveAttribute("autofocus", "", "IsValidAutofocus", Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
    public System.Boolean Autofocus {
      get {
        if (!m_IsValidAutofocus) {
          throw new LtInvalidStateException("The Property autofocus is not valid. Set autofocusValid = true");
        }
        return m_Autofocus;
      }
      // Any bool is accepted, so only the flag decides whether the attribute counts as set.
      set {
        m_IsValidAutofocus = true;
        m_Autofocus = value;
      }
    }
    
    public System.Boolean IsValidAutofocus {
      get {
        return m_IsValidAutofocus;
      }
      set {
        if ((value != m_IsValidAutofocus)) {
          Autofocus = false;
          m_IsValidAutofocus = value;
        }
      }
    }
    
    [ElementInfoSeqPrimOptAttribute("ID", "", "IsValidID", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
    public System.String ID {
      get {
        if (!m_IsValidID) {
          throw new LtInvalidStateException("The Property ID is not valid. Set IDValid = true");
        }
        return m_ID;
      }
      // Applies the Preserve whitespace rule from the metadata before storing, and marks the
      // element as present.
      set {
        value = WhitespaceUtils.Preserve(value);
        m_IsValidID = true;
        m_ID = value;
      }
    }
    
    public System.Boolean IsValidID {
      get {
        return m_IsValidID;
      }
      set {
        if ((value != m_IsValidID)) {
          // Resetting through the property stores the empty string, so a later IsValidID = true
          // makes ID read as "".
          this.ID = "";
          m_IsValidID = value;
        }
      }
    }
    
    [ElementInfoSeqPrimMndAttribute("Name", "", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
    public System.String Name {
      get {
        return m_Name;
      }
      // Applies the Preserve rule but sets no flag, because a mandatory Name is always treated as
      // present.
      set {
        value = WhitespaceUtils.Preserve(value);
        m_Name = value;
      }
    }
    
    [ElementInfoSeqPrimOptAttribute("Description", "", "IsValidDescription", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
    public System.String Description {
      get {
        if (!m_IsValidDescription) {
          throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
        }
        return m_Description;
      }
      set {
        value = WhitespaceUtils.Preserve(value);
        m_IsValidDescription = true;
        m_Description = value;
      }
    }
    
    public System.Boolean IsValidDescription {
      get {
        return m_IsValidDescription;
      }
      // Any change resets Description to "" through its setter before storing the requested flag.
      set {
        if ((value != m_IsValidDescription)) {
          this.Description = "";
          m_IsValidDescription = value;
        }
      }
    }
    
    [ElementInfoSeqClsMndAttribute("Target_Choice", "", XmlObjectBase.XmlElementType.PseudoElement, typeof(TargetType), false)]
    public TargetType TargetType {
      get {
        return m_TargetType;
      }
      // Throw_IfPropertyIsNull rejects null here, so after construction the property is not null
      // unless set from inside the class.
      set {
        Throw_IfPropertyIsNull(value, "TargetType");
        m_TargetType = value;
      }
    }
    
    /// <summary>
    /// The metadata carries the strings "-180.0" and "360.0", and the setter calls
    /// CheckElementRestriction with index 4 before the value is stored.
    /// </summary>
    [ElementInfoSeqPrimOptAttribute("PositionAngle", "", "IsValidPositionAngle", Conversions.ConversionType.type_double, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "-180.0", "", "", "360.0", -1)]
    public System.Double PositionAngle {
      get {
        if (!m_IsValidPositionAngle) {
          throw new LtInvalidStateException("The Property PositionAngle is not valid. Set PositionAngleValid = true");
        }
        return m_PositionAngle;
      }
      set {
        CheckElementRestriction(4, value);
        m_IsValidPositionAngle = true;
        m_PositionAngle = value;
      }
    }
    
    public System.Boolean IsValidPositionAngle {
      get {
        return m_IsValidPositionAngle;
      }
      // Resetting writes 0 through the setter, so the element check runs on 0 before the requested
      // flag is stored.
      set {
        if ((value != m_IsValidPositionAngle)) {
          PositionAngle = 0;
          m_IsValidPositionAngle = value;
        }
      }
    }
    
    /// <summary>
    /// Has only a getter: callers add or remove Picture items in the existing collection but cannot
    /// swap it out, so Init and Clone keep control of its creation.
    /// </summary>
    [ElementInfoSeqClsColAttribute("Picture", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection<Picture> Pictures {
      get {
        return m_Pictures;
      }
    }
    
    public override System.String Namespace {
      get {
        return "";
      }
    }
    
    /// <summary>
    /// Returns the object itself as its runtime base object.
    /// </summary>
    public override LiquidTechnologies.Runtime.Net20.XmlObjectBase GetBase() {
      return this;
    }
  }
}
