// Stand-in for the XML runtime's metadata attributes: the generated classes describe each XML
// attribute and child element with one of these on the property that holds it, and the
// reader/writer (XmlObjectIO.cs) works from them.
using System;

namespace LiquidTechnologies.Runtime.Net20
{
    [AttributeUsage(AttributeTargets.Class)]
    public class XmlObjectInfoAttribute : Attribute
    {
        internal XmlObjectBase.XmlElementGroupType GroupType;
        internal XmlObjectBase.XmlElementType ElementType;
        internal string ElementName, Ns;

        public XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType groupType, XmlObjectBase.XmlElementType elementType,
            string elementName, string ns, bool b1, bool b2)
        {
            GroupType = groupType; ElementType = elementType; ElementName = elementName; Ns = ns;
        }
    }

    internal enum InfoKind { Primitive, Enum, Class, Collection }

    /// <summary>What every member attribute records; the subclasses differ only in the arguments they take.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class XmlMemberInfoAttribute : Attribute
    {
        internal InfoKind Kind;
        internal bool IsAttribute;
        internal string Name, Ns, IsValidProperty, DefaultValue;
        internal WhitespaceUtils.WhitespaceRule Rule = WhitespaceUtils.WhitespaceRule.Preserve;
        internal string MinInclusive = "", MaxInclusive = "", MinExclusive = "", MaxExclusive = "";
        internal Type EnumHolder;
        internal string FromStringMethod, ToStringMethod;
        internal XmlObjectBase.XmlElementType ElementType = XmlObjectBase.XmlElementType.Element;

        internal XmlMemberInfoAttribute() { }

        internal void Primitive(string name, string ns, string isValid, WhitespaceUtils.WhitespaceRule rule, string defaultValue,
            string minIncl, string maxIncl, string minExcl, string maxExcl)
        {
            Kind = InfoKind.Primitive; Name = name; Ns = ns; IsValidProperty = isValid; Rule = rule; DefaultValue = defaultValue;
            MinInclusive = minIncl; MaxInclusive = maxIncl; MinExclusive = minExcl; MaxExclusive = maxExcl;
        }

        internal void Enum(string name, string ns, string isValid, Type holder, string from, string to, string defaultValue)
        {
            Kind = InfoKind.Enum; Name = name; Ns = ns; IsValidProperty = isValid;
            EnumHolder = holder; FromStringMethod = from; ToStringMethod = to; DefaultValue = defaultValue;
        }

        internal void Class(InfoKind kind, string name, string ns, XmlObjectBase.XmlElementType type)
        {
            Kind = kind; Name = name; Ns = ns; ElementType = type;
        }

        /// <summary>A member with no tag of its own: its children sit directly in the parent element.</summary>
        internal bool IsPseudo
        {
            // every pseudo spelling shares one value
            get { return ElementType == XmlObjectBase.XmlElementType.PseudoElement; }
        }
    }

    public class AttributeInfoPrimitiveAttribute : XmlMemberInfoAttribute
    {
        public AttributeInfoPrimitiveAttribute(string name, string ns, string isValid, Conversions.ConversionType conversion,
            string formatOverride, WhitespaceUtils.WhitespaceRule rule, string defaultValue, string pattern, int totalDigits,
            int fractionDigits, string minIncl, string maxIncl, string minExcl, string maxExcl, int length)
        {
            IsAttribute = true;
            Primitive(name, ns, isValid, rule, defaultValue, minIncl, maxIncl, minExcl, maxExcl);
        }

        public AttributeInfoPrimitiveAttribute(string name, string ns, Conversions.ConversionType conversion,
            string formatOverride, WhitespaceUtils.WhitespaceRule rule, string defaultValue, string pattern, int totalDigits,
            int fractionDigits, string minIncl, string maxIncl, string minExcl, string maxExcl, int length)
            : this(name, ns, null, conversion, formatOverride, rule, defaultValue, pattern, totalDigits, fractionDigits,
                  minIncl, maxIncl, minExcl, maxExcl, length)
        {
        }
    }

    public class AttributeInfoEnumAttribute : XmlMemberInfoAttribute
    {
        public AttributeInfoEnumAttribute(string name, string ns, string isValid, Type enumHolder, string fromString, string toString, string defaultValue)
        {
            IsAttribute = true;
            Enum(name, ns, isValid, enumHolder, fromString, toString, defaultValue);
        }

        public AttributeInfoEnumAttribute(string name, string ns, Type enumHolder, string fromString, string toString, string defaultValue)
            : this(name, ns, null, enumHolder, fromString, toString, defaultValue)
        {
        }
    }

    public class ElementInfoSeqPrimMndAttribute : XmlMemberInfoAttribute
    {
        public ElementInfoSeqPrimMndAttribute(string name, string ns, Conversions.ConversionType conversion, string formatOverride,
            WhitespaceUtils.WhitespaceRule rule, string pattern, int totalDigits, int fractionDigits,
            string minIncl, string maxIncl, string minExcl, string maxExcl, int length)
        {
            Primitive(name, ns, null, rule, null, minIncl, maxIncl, minExcl, maxExcl);
        }
    }

    public class ElementInfoSeqPrimOptAttribute : XmlMemberInfoAttribute
    {
        public ElementInfoSeqPrimOptAttribute(string name, string ns, string isValid, Conversions.ConversionType conversion, string formatOverride,
            WhitespaceUtils.WhitespaceRule rule, string pattern, int totalDigits, int fractionDigits,
            string minIncl, string maxIncl, string minExcl, string maxExcl, int length)
        {
            Primitive(name, ns, isValid, rule, null, minIncl, maxIncl, minExcl, maxExcl);
        }
    }

    public class ElementInfoChoicePrimOptAttribute : XmlMemberInfoAttribute
    {
        public ElementInfoChoicePrimOptAttribute(string name, string ns, string isValid, Conversions.ConversionType conversion, string formatOverride,
            WhitespaceUtils.WhitespaceRule rule, string pattern, int totalDigits, int fractionDigits,
            string minIncl, string maxIncl, string minExcl, string maxExcl, int length)
        {
            Primitive(name, ns, isValid, rule, null, minIncl, maxIncl, minExcl, maxExcl);
        }
    }

    public class ElementInfoSeqEnumOptAttribute : XmlMemberInfoAttribute
    {
        public ElementInfoSeqEnumOptAttribute(string name, string ns, string isValid, Type enumHolder, string fromString, string toString)
        {
            Enum(name, ns, isValid, enumHolder, fromString, toString, null);
        }
    }

    public class ElementInfoSeqClsMndAttribute : XmlMemberInfoAttribute
    {
        public ElementInfoSeqClsMndAttribute(string name, string ns, XmlObjectBase.XmlElementType type, Type childType, bool isRealElement)
        {
            Class(InfoKind.Class, name, ns, type);
        }
    }

    public class ElementInfoSeqClsOptAttribute : XmlMemberInfoAttribute
    {
        public ElementInfoSeqClsOptAttribute(string name, string ns, XmlObjectBase.XmlElementType type, Type childType)
        {
            Class(InfoKind.Class, name, ns, type);
        }
    }

    public class ElementInfoChoiceClsOptAttribute : XmlMemberInfoAttribute
    {
        public ElementInfoChoiceClsOptAttribute(string name, string ns, XmlObjectBase.XmlElementType type, Type childType)
        {
            Class(InfoKind.Class, name, ns, type);
        }
    }

    public class ElementInfoAllClsOptAttribute : XmlMemberInfoAttribute
    {
        public ElementInfoAllClsOptAttribute(string name, string ns, XmlObjectBase.XmlElementType type, Type childType)
        {
            Class(InfoKind.Class, name, ns, type);
        }
    }

    /// <summary>A repeated child; the item type comes from the property's collection type.</summary>
    public class ElementInfoSeqClsColAttribute : XmlMemberInfoAttribute
    {
        public ElementInfoSeqClsColAttribute(string name, string ns, XmlObjectBase.XmlElementType type)
        {
            Class(InfoKind.Collection, name, ns, type);
        }
    }
}
