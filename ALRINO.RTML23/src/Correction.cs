/*
 * Models one XML element carrying seven optional boolean attributes: crPix, dark, dome, fixPix,
 * flat, fringe and zero. Each attribute is stored as a value field paired with a validity flag,
 * and the flag alone decides whether the attribute counts as present. Reading a property whose
 * flag is false throws LtInvalidStateException. Assigning a value marks it valid. Init resets
 * every pair to false/false, and Clone copies every pair, so any new attribute must be added to
 * the fields, Init and Clone together.
 */
#pragma warning disable 1591
using LiquidTechnologies.Runtime.Net20;
using static LiquidTechnologies.Runtime.Net20.Conversions;
using static LiquidTechnologies.Runtime.Net20.WhitespaceUtils;
namespace ALRINO.RTML23 {
/// <summary>
/// The element name given here matches the default set by the parameterless constructor, and the
/// empty string matches the empty TargetNamespace and Namespace below.
/// </summary>
[XmlObjectInfo(
   XmlObjectBase.XmlElementGroupType.Sequence,
   XmlObjectBase.XmlElementType.Element,
   "Correction",
   "",
   true,
   false)]
public class Correction : XmlCommonBase {
   /// <summary>
   /// Each m_IsValidX flag records whether attribute X is present. The matching m_X holds its value
   /// and is meaningful only while the flag is true.
   /// </summary>
   protected bool m_IsValidCrPix;

   protected bool m_CrPix;

   protected bool m_IsValidDark;

   protected bool m_Dark;

   protected bool m_IsValidDome;

   protected bool m_Dome;

   protected bool m_IsValidFixPix;

   protected bool m_FixPix;

   protected bool m_IsValidFlat;

   protected bool m_Flat;

   protected bool m_IsValidFringe;

   protected bool m_Fringe;

   protected bool m_IsValidZero;

   protected bool m_Zero;

   #region Constructors and Finalizers
   /// <summary>
   /// Sets the element name before Init runs, so the default element is written as "Correction".
   /// </summary>
   public Correction()
   {
      base._elementName = "Correction";
      Init();
   }

   /// <summary>
   /// Lets the same attribute set be used under a different element name. That name is also carried
   /// into copies made by Clone.
   /// </summary>
   public Correction(string elementName)
   {
      base._elementName = elementName;
      Init();
   }

   #endregion Constructors and Finalizers

   #region Protected Methods
   /// <summary>
   /// Leaves every attribute absent and the text empty rather than null. Both constructors call
   /// this, so a fresh object has nothing valid to read.
   /// </summary>
   protected override void Init() {
      Registration.iRegistrationIndicator = 0;
      m_CrPix = false;
      m_IsValidCrPix = false;
      m_Dark = false;
      m_IsValidDark = false;
      m_Dome = false;
      m_IsValidDome = false;
      m_FixPix = false;
      m_IsValidFixPix = false;
      m_Flat = false;
      m_IsValidFlat = false;
      m_Fringe = false;
      m_IsValidFringe = false;
      m_Zero = false;
      m_IsValidZero = false;
      _elementText = "";
   }


   /// <summary>
   /// Builds the copy through the name-taking constructor, which first runs Init, and then
   /// overwrites every field. A field left out of this list would silently come back in its Init
   /// state.
   /// </summary>
   public override object Clone()
   {
      Correction retVal = new Correction(_elementName);
      retVal.m_CrPix = this.m_CrPix;
      retVal.m_IsValidCrPix = this.m_IsValidCrPix;
      retVal.m_Dark = this.m_Dark;
      retVal.m_IsValidDark = this.m_IsValidDark;
      retVal.m_Dome = this.m_Dome;
      retVal.m_IsValidDome = this.m_IsValidDome;
      retVal.m_FixPix = this.m_FixPix;
      retVal.m_IsValidFixPix = this.m_IsValidFixPix;
      retVal.m_Flat = this.m_Flat;
      retVal.m_IsValidFlat = this.m_IsValidFlat;
      retVal.m_Fringe = this.m_Fringe;
      retVal.m_IsValidFringe = this.m_IsValidFringe;
      retVal.m_Zero = this.m_Zero;
      retVal.m_IsValidZero = this.m_IsValidZero;
      retVal._elementText = _elementText;
      return retVal;
   }
   #endregion

   #region Public Properties

   /// <summary>
   /// An empty namespace means the element and its attributes are unqualified.
   /// </summary>
   protected override string TargetNamespace
   {
      get
      {
         return "";
      }
   }

   /// <summary>
   /// Binds the XML attribute "crPix" to this property, names IsValidCrPix as the property that
   /// reports whether it is present, and sets boolean conversion with collapsed whitespace. The six
   /// attributes below follow the same pattern.
   /// </summary>
   [AttributeInfoPrimitive(
      "crPix",
      "",
      "IsValidCrPix",
      ConversionType.type_boolean,
      null,
      WhitespaceRule.Collapse,
      null,
      "",
      -1,
      -1,
      "",
      "",
      "",
      "",
      -1)]
   public bool CrPix {
      get {
         if(m_IsValidCrPix) {
            return m_CrPix;
         }
         // Reading an attribute that was never set or parsed fails loudly here instead of
         // returning the default false.
         throw new LtInvalidStateException("The Property crPix is not valid. Set crPixValid = true");
      }
      set {
         // Assigning any value, even false, makes the attribute present.
         m_IsValidCrPix = true;
         m_CrPix = value;
      }
   }

   public bool IsValidCrPix {
      get {
         return m_IsValidCrPix;
      }
      set {
         // An assignment that does not change the flag has no effect. When the flag does change,
         // the stored value is first reset to false through the setter, which briefly marks it
         // valid, and then the requested flag is applied. For example, if CrPix is true, setting
         // IsValidCrPix to false and then back to true leaves CrPix false, not true.
         if (value != m_IsValidCrPix) {
            this.CrPix = false;
            m_IsValidCrPix = value;
         }
      }
   }

   [AttributeInfoPrimitive(
      "dark",
      "",
      "IsValidDark",
      ConversionType.type_boolean,
      null,
      WhitespaceRule.Collapse,
      null,
      "",
      -1,
      -1,
      "",
      "",
      "",
      "",
      -1)]
   public bool Dark {
      get {
         if(m_IsValidDark) {
            return m_Dark;
         }
         throw new LtInvalidStateException("The Property dark is not valid. Set darkValid = true");
      }
      set {
         m_IsValidDark = true;
         m_Dark = value;
      }
   }

   public bool IsValidDark {
      get {
         return m_IsValidDark;
      }
      set {
         if (value != m_IsValidDark) {
            // Same reset-then-flag sequence as IsValidCrPix: toggling validity always leaves Dark
            // false.
            this.Dark = false;
            m_IsValidDark = value;
         }
      }
   }

   [AttributeInfoPrimitive(
      "dome",
      "",
      "IsValidDome",
      ConversionType.type_boolean,
      null,
      WhitespaceRule.Collapse,
      null,
      "",
      -1,
      -1,
      "",
      "",
      "",
      "",
      -1)]
   public bool Dome {
      get {
         if(m_IsValidDome) {
            return m_Dome;
         }
         throw new LtInvalidStateException("The Property dome is not valid. Set domeValid = true");
      }
      set {
         m_IsValidDome = true;
         m_Dome = value;
      }
   }

   public bool IsValidDome {
      get {
         return m_IsValidDome;
      }
      set {
         if (value != m_IsValidDome) {
            // Re-enabling Dome through its flag yields false, not any earlier value.
            this.Dome = false;
            m_IsValidDome = value;
         }
      }
   }

   [AttributeInfoPrimitive(
      "fixPix",
      "",
      "IsValidFixPix",
      ConversionType.type_boolean,
      null,
      WhitespaceRule.Collapse,
      null,
      "",
      -1,
      -1,
      "",
      "",
      "",
      "",
      -1)]
   public bool FixPix {
      get {
         if(m_IsValidFixPix) {
            return m_FixPix;
         }
         throw new LtInvalidStateException("The Property fixPix is not valid. Set fixPixValid = true");
      }
      set {
         m_IsValidFixPix = true;
         m_FixPix = value;
      }
   }

   public bool IsValidFixPix {
      get {
         return m_IsValidFixPix;
      }
      set {
         if (value != m_IsValidFixPix) {
            // FixPix follows the same toggle rule, so an earlier true is lost once the flag is
            // cleared.
            this.FixPix = false;
            m_IsValidFixPix = value;
         }
      }
   }

   [AttributeInfoPrimitive(
      "flat",
      "",
      "IsValidFlat",
      ConversionType.type_boolean,
      null,
      WhitespaceRule.Collapse,
      null,
      "",
      -1,
      -1,
      "",
      "",
      "",
      "",
      -1)]
   public bool Flat {
      get {
         if(m_IsValidFlat) {
            return m_Flat;
         }
         throw new LtInvalidStateException("The Property flat is not valid. Set flatValid = true");
      }
      set {
         m_IsValidFlat = true;
         m_Flat = value;
      }
   }

   public bool IsValidFlat {
      get {
         return m_IsValidFlat;
      }
      set {
         if (value != m_IsValidFlat) {
            // Flat is reset to false whenever its flag actually changes.
            this.Flat = false;
            m_IsValidFlat = value;
         }
      }
   }

   [AttributeInfoPrimitive(
      "fringe",
      "",
      "IsValidFringe",
      ConversionType.type_boolean,
      null,
      WhitespaceRule.Collapse,
      null,
      "",
      -1,
      -1,
      "",
      "",
      "",
      "",
      -1)]
   public bool Fringe {
      get {
         if(m_IsValidFringe) {
            return m_Fringe;
         }
         throw new LtInvalidStateException("The Property fringe is not valid. Set fringeValid = true");
      }
      set {
         m_IsValidFringe = true;
         m_Fringe = value;
      }
   }

   public bool IsValidFringe {
      get {
         return m_IsValidFringe;
      }
      set {
         if (value != m_IsValidFringe) {
            // Clearing and then restoring the Fringe flag leaves Fringe false.
            this.Fringe = false;
            m_IsValidFringe = value;
         }
      }
   }

   [AttributeInfoPrimitive(
      "zero",
      "",
      "IsValidZero",
      ConversionType.type_boolean,
      null,
      WhitespaceRule.Collapse,
      null,
      "",
      -1,
      -1,
      "",
      "",
      "",
      "",
      -1)]
   public bool Zero {
      get {
         if(m_IsValidZero) {
            return m_Zero;
         }
         throw new LtInvalidStateException("The Property zero is not valid. Set zeroValid = true");
      }
      set {
         m_IsValidZero = true;
         m_Zero = value;
      }
   }

   public bool IsValidZero {
      get {
         return m_IsValidZero;
      }
      set {
         if (value != m_IsValidZero) {
            // Zero follows the same rule, so it reads false after any real change of its flag.
            this.Zero = false;
            m_IsValidZero = value;
         }
      }
   }

   /// <summary>
   /// The element's character content. Init sets it to an empty string, and Clone copies it.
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
   #endregion Public Properties
   protected string _elementText;

   /// <summary>
   /// Matches TargetNamespace, so the element is always unqualified.
   /// </summary>
   public override string Namespace
   {
      get
      {
         return "";
      }
   }

   /// <summary>
   /// Returns this object, since the element is its own base object.
   /// </summary>
   public override XmlObjectBase GetBase() { return this; }

}
#pragma warning restore 1591
}
