// Stand-in for the XML runtime's base classes: the contract the generated model classes
// implement, the collection they hold repeated children in, the exceptions they throw and the
// entry points (FromXml/ToXml) that read and write them through XmlObjectIO.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml;

namespace LiquidTechnologies.Runtime.Net20
{
    public enum SchemaType { XmlSchema }

    public enum EOLType { LF }

    public class LtInvalidStateException : Exception
    {
        public LtInvalidStateException(string message) : base(message) { }
    }

    public class LtInvalidValueException : Exception
    {
        public LtInvalidValueException(string message) : base(message) { }
    }

    public abstract class XmlObjectBase : ICloneable
    {
        public enum XmlElementGroupType
        {
            Sequence = 0,
            Choice = 1,
            All = 2,
            None = 3,
        }

        public enum XmlElementType
        {
            // a real element with its own tag
            Element = 0,
            // a group with no tag of its own, written into its parent
            PseudoElement = 1,
        }

        /// <summary>When false, ToXml writes a comment naming the writer after the declaration.</summary>
        public static bool NoBanner = false;

        protected string _elementName;

        /// <summary>
        /// The generated code registers its licence here. This stand-in checks nothing and keeps
        /// nothing: there is no licence to enforce in the reading and writing it does.
        /// </summary>
        public static void Register(string licensee, string schema, string key)
        {
        }

        protected abstract void Init();
        public abstract object Clone();
        protected abstract string TargetNamespace { get; }
        public abstract string Namespace { get; }
        public abstract XmlObjectBase GetBase();

        internal string ElementName { get { return _elementName; } }
        internal void ResetState() { Init(); }

        protected void SetElementName(XmlObjectBase child, string name)
        {
            child._elementName = name;
        }

        protected void Throw_IfPropertyIsNull(object value, string propName)
        {
            if (value == null)
                throw new LtInvalidValueException("The Property " + propName + " is mandatory and can not be set to null");
        }

        /// <summary>Checks a value against the bounds of the index-th child element (declaration order).</summary>
        protected void CheckElementRestriction(int index, double value)
        {
            CheckRange(XmlObjectIO.Meta(GetType()).Elements[index].Info, value);
        }

        /// <summary>Checks a value against the bounds of the index-th attribute (declaration order).</summary>
        protected void CheckAttributeRestriction(int index, double value)
        {
            CheckRange(XmlObjectIO.Meta(GetType()).Attributes[index].Info, value);
        }

        private static void CheckRange(XmlMemberInfoAttribute info, double value)
        {
            bool ok = true;
            if (info.MinInclusive != "") ok &= value >= Bound(info.MinInclusive);
            if (info.MaxInclusive != "") ok &= value <= Bound(info.MaxInclusive);
            if (info.MinExclusive != "") ok &= value > Bound(info.MinExclusive);
            if (info.MaxExclusive != "") ok &= value < Bound(info.MaxExclusive);
            if (!ok)
                throw new LtInvalidValueException("The value " + value.ToString(CultureInfo.InvariantCulture) + " is out of range for " + info.Name);
        }

        private static double Bound(string s)
        {
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>Replaces this object's content with that of the document in xml.</summary>
        public void FromXml(string xml, XmlSerializationContext context)
        {
            XmlObjectIO.Read(this, xml, context);
        }

        /// <summary>Writes this object as a document (with the declaration when includeDocHeader is set).</summary>
        public string ToXml(bool includeDocHeader, Formatting formatting, EOLType eol, XmlSerializationContext context)
        {
            return XmlObjectIO.Write(this, includeDocHeader, formatting == Formatting.Indented, context);
        }
    }

    public abstract class XmlGeneratedClass : XmlObjectBase
    {
        protected XmlGeneratedClass() { }
    }

    /// <summary>The repeated children of one element, in document order.</summary>
    public class XmlObjectCollection<T> : Collection<T> where T : XmlObjectBase
    {
        public XmlObjectCollection(string elementName, string ns, int minOccurs, int maxOccurs, bool isPseudo)
        {
        }
    }
}
