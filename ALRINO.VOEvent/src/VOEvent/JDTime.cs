/*
 * Models the VOEvent JDTime element: a text value plus seven optional attributes, two of them in
 * the xlink namespace. Each attribute is a field with a validity flag. The setter normalizes
 * whitespace and marks the attribute present, the getter throws LtInvalidStateException while it
 * is absent, and the IsValid property changes the flag while resetting the value. The xlink type
 * attribute is the exception: it starts present with the value Simple. The element text has no
 * flag, and Clone copies every field, which yields an independent object because all of them are
 * strings, booleans or an enum value.
 */
using System;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.VOEventParser;
namespace ALRINO.Scheduler.VOEvent
{
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "JDTime", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
    public class JDTime : XmlCommonBase
    {
        protected bool m_IsValidId;
        protected string m_Id;
        protected bool m_IsValidIdref;
        protected string m_Idref;
        protected bool m_IsValidUcd;
        protected string m_Ucd;
        /// <summary>
        /// This enum field has no empty state, unlike the string attributes; it always holds some
        /// Type value.
        /// </summary>
        protected W3C.Schema.xlink.Enumerations.Type m_Type;
        protected bool m_IsValidType;
        protected bool m_IsValidHref;
        protected string m_Href;
        protected bool m_IsValidID_type;
        protected string m_ID_type;
        protected bool m_IsValidIDREF_type;
        protected string m_IDREF_type;
        /// <summary>
        /// Holds the element's character content, read and written through Text.
        /// </summary>
        protected string _elementText;
        public JDTime()
        {
            _elementName = "JDTime";
            Init();
        }

        public JDTime(string elementName)
        {
            _elementName = elementName;
            Init();
        }

        /// <summary>
        /// All string attributes start empty and absent, and only Type starts present. On a new
        /// JDTime the Type getter returns Simple, while the other attribute getters throw.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Id = "";
            m_IsValidId = false;
            m_Idref = "";
            m_IsValidIdref = false;
            m_Ucd = "";
            m_IsValidUcd = false;
            m_Type = W3C.Schema.xlink.Enumerations.Type.Simple;
            m_IsValidType = true;
            m_Href = "";
            m_IsValidHref = false;
            m_ID_type = "";
            m_IsValidID_type = false;
            m_IDREF_type = "";
            m_IsValidIDREF_type = false;
            _elementText = "";
        }

        /// <summary>
        /// A field-by-field copy is enough here: strings and enum values cannot change in place, so
        /// nothing mutable ends up shared between the two objects.
        /// </summary>
        public override object Clone()
        {
            JDTime copyObj = new JDTime(_elementName);

            copyObj.m_Id = m_Id;
            copyObj.m_IsValidId = m_IsValidId;
            copyObj.m_Idref = m_Idref;
            copyObj.m_IsValidIdref = m_IsValidIdref;
            copyObj.m_Ucd = m_Ucd;
            copyObj.m_IsValidUcd = m_IsValidUcd;
            copyObj.m_Type = m_Type;
            copyObj.m_IsValidType = m_IsValidType;
            copyObj.m_Href = m_Href;
            copyObj.m_IsValidHref = m_IsValidHref;
            copyObj.m_ID_type = m_ID_type;
            copyObj.m_IsValidID_type = m_IsValidID_type;
            copyObj.m_IDREF_type = m_IDREF_type;
            copyObj.m_IsValidIDREF_type = m_IsValidIDREF_type;
            copyObj._elementText = _elementText;

            return copyObj;
        }

        protected override string TargetNamespace
        {
            get
            {
                return "http://www.ivoa.net/xml/VOEvent/v1.1";
            }
        }

        /// <summary>
        /// id, idref and href collapse whitespace when set, while ucd, ID_type and IDREF_type pass
        /// through WhitespaceUtils.Preserve instead, matching the rule named in each attribute.
        /// </summary>
        [AttributeInfoPrimitive("id", "", "IsValidId", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string Id
        {
            get
            {
                // Throws until Id is assigned or IsValidId is switched on.
                if (m_IsValidId == false) { throw new LtInvalidStateException("The Property " + "id" + " is not valid. Set " + "id" + "Valid = true"); }
                return m_Id;
            }
            set
            {
                value = WhitespaceUtils.Collapse(value);
                m_IsValidId = true;
                m_Id = value;
            }
        }

        /// <summary>
        /// A change of the flag first assigns "" through Id, so the value is wiped. Example: after
        /// Id = "x", turning the flag off leaves m_Id as "" and the flag false. Assigning the flag
        /// its current value does nothing.
        /// </summary>
        public bool IsValidId
        {
            get { return m_IsValidId; }
            set
            {
                if (value != m_IsValidId)
                {
                    Id = "";
                    m_IsValidId = value;
                }
            }
        }

        [AttributeInfoPrimitive("idref", "", "IsValidIdref", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string Idref
        {
            get
            {
                if (m_IsValidIdref == false) { throw new LtInvalidStateException("The Property " + "idref" + " is not valid. Set " + "idref" + "Valid = true"); }
                return m_Idref;
            }
            set
            {
                value = WhitespaceUtils.Collapse(value);
                m_IsValidIdref = true;
                m_Idref = value;
            }
        }

        /// <summary>
        /// Same reset-then-store behaviour as IsValidId.
        /// </summary>
        public bool IsValidIdref
        {
            get { return m_IsValidIdref; }
            set
            {
                if (value != m_IsValidIdref)
                {
                    Idref = "";
                    m_IsValidIdref = value;
                }
            }
        }

        [AttributeInfoPrimitive("ucd", "", "IsValidUcd", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
        public string Ucd
        {
            get
            {
                if (m_IsValidUcd == false) { throw new LtInvalidStateException("The Property " + "ucd" + " is not valid. Set " + "ucd" + "Valid = true"); }
                return m_Ucd;
            }
            set
            {
                // Uses Preserve rather than Collapse, so this value is not collapsed the way Id
                // and Idref are.
                value = WhitespaceUtils.Preserve(value);
                m_IsValidUcd = true;
                m_Ucd = value;
            }
        }

        /// <summary>
        /// As with IsValidId, a change clears Ucd to "" and then stores the new flag.
        /// </summary>
        public bool IsValidUcd
        {
            get { return m_IsValidUcd; }
            set
            {
                if (value != m_IsValidUcd)
                {
                    Ucd = "";
                    m_IsValidUcd = value;
                }
            }
        }

        /// <summary>
        /// Maps to the type attribute in the xlink namespace. Text conversion goes through
        /// TypeFromString and TypeToString on the Enumerations type, and "simple" is the default
        /// text given.
        /// </summary>
        [AttributeInfoEnum("type", "http://www.w3.org/1999/xlink", "IsValidType", typeof(W3C.Schema.xlink.Enumerations), "TypeFromString", "TypeToString", "simple")]
        public W3C.Schema.xlink.Enumerations.Type Type
        {
            get
            {
                if (m_IsValidType == false) { throw new LtInvalidStateException("The Property " + "type" + " is not valid. Set " + "type" + "Valid = true"); }
                return m_Type;
            }
            // There is no whitespace step, since the value is already an enum.
            set
            {
                m_Type = value;
                m_IsValidType = true;
            }
        }

        /// <summary>
        /// A change resets the value to Simple rather than to empty. So after setting IsValidType
        /// to false and then back to true, Type reads Simple whatever it held before.
        /// </summary>
        public bool IsValidType
        {
            get { return m_IsValidType; }
            set
            {
                if (value != m_IsValidType)
                {
                    Type = W3C.Schema.xlink.Enumerations.Type.Simple;
                    m_IsValidType = value;
                }
            }
        }

        /// <summary>
        /// href also lives in the xlink namespace, while id, idref and ucd carry no namespace.
        /// </summary>
        [AttributeInfoPrimitive("href", "http://www.w3.org/1999/xlink", "IsValidHref", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string Href
        {
            get
            {
                if (m_IsValidHref == false) { throw new LtInvalidStateException("The Property " + "href" + " is not valid. Set " + "href" + "Valid = true"); }
                return m_Href;
            }
            set
            {
                value = WhitespaceUtils.Collapse(value);
                m_IsValidHref = true;
                m_Href = value;
            }
        }

        /// <summary>
        /// A change resets Href to "" and then stores the new flag.
        /// </summary>
        public bool IsValidHref
        {
            get { return m_IsValidHref; }
            set
            {
                if (value != m_IsValidHref)
                {
                    Href = "";
                    m_IsValidHref = value;
                }
            }
        }

        /// <summary>
        /// ID_type and IDREF_type behave like Ucd: whitespace is preserved, and each is absent
        /// until set.
        /// </summary>
        [AttributeInfoPrimitive("ID_type", "", "IsValidID_type", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
        public string ID_type
        {
            get
            {
                if (m_IsValidID_type == false) { throw new LtInvalidStateException("The Property " + "ID_type" + " is not valid. Set " + "ID_type" + "Valid = true"); }
                return m_ID_type;
            }
            set
            {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidID_type = true;
                m_ID_type = value;
            }
        }

        /// <summary>
        /// Same pattern as the other IsValid properties: a real change clears the value to ""
        /// first.
        /// </summary>
        public bool IsValidID_type
        {
            get { return m_IsValidID_type; }
            set
            {
                if (value != m_IsValidID_type)
                {
                    ID_type = "";
                    m_IsValidID_type = value;
                }
            }
        }

        [AttributeInfoPrimitive("IDREF_type", "", "IsValidIDREF_type", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
        public string IDREF_type
        {
            get
            {
                if (m_IsValidIDREF_type == false) { throw new LtInvalidStateException("The Property " + "IDREF_type" + " is not valid. Set " + "IDREF_type" + "Valid = true"); }
                return m_IDREF_type;
            }
            set
            {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidIDREF_type = true;
                m_IDREF_type = value;
            }
        }

        /// <summary>
        /// Only a change acts; it wipes IDREF_type and then records the new flag.
        /// </summary>
        public bool IsValidIDREF_type
        {
            get { return m_IsValidIDREF_type; }
            set
            {
                if (value != m_IsValidIDREF_type)
                {
                    IDREF_type = "";
                    m_IsValidIDREF_type = value;
                }
            }
        }

        /// <summary>
        /// Text has no validity flag and is never reported absent. It reads "" on a new object and
        /// stores the given value with no whitespace handling or null check.
        /// </summary>
        public string Text
        {
            get { return _elementText; }
            set { _elementText = value; }
        }


        /// <summary>
        /// Gives the same VOEvent v1.1 namespace as TargetNamespace.
        /// </summary>
        public override string Namespace { get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; } }

        public override XmlObjectBase GetBase() { return this; }

    }

}
