// Stand-in for the XML runtime's reader and writer: fills generated objects from a document and
// writes them out again, by reflection over the metadata attributes on their properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace LiquidTechnologies.Runtime.Net20
{
    internal class MemberMeta
    {
        public PropertyInfo Property;
        public XmlMemberInfoAttribute Info;
        public PropertyInfo IsValid;
        public Type ItemType;   // the class of a class member, or the item class of a collection
    }

    internal class TypeMeta
    {
        public readonly List<MemberMeta> Attributes = new List<MemberMeta>();
        public readonly List<MemberMeta> Elements = new List<MemberMeta>();
        public PropertyInfo Text;   // the content of a class that holds text
    }

    internal static class XmlObjectIO
    {
        private const string XsiNs = "http://www.w3.org/2001/XMLSchema-instance";
        private static readonly Dictionary<Type, TypeMeta> s_Meta = new Dictionary<Type, TypeMeta>();

        /// <summary>The members of a generated class in declaration order, attributes and elements apart.</summary>
        internal static TypeMeta Meta(Type t)
        {
            lock (s_Meta)
            {
                TypeMeta meta;
                if (s_Meta.TryGetValue(t, out meta))
                    return meta;
                meta = new TypeMeta();
                List<PropertyInfo> props = new List<PropertyInfo>(t.GetProperties(BindingFlags.Public | BindingFlags.Instance));
                props.Sort((a, b) => a.MetadataToken.CompareTo(b.MetadataToken));
                foreach (PropertyInfo p in props)
                {
                    XmlMemberInfoAttribute info = (XmlMemberInfoAttribute)Attribute.GetCustomAttribute(p, typeof(XmlMemberInfoAttribute));
                    if (info == null)
                    {
                        if (p.Name == "Text" && p.PropertyType == typeof(string) && p.CanWrite)
                            meta.Text = p;
                        continue;
                    }
                    MemberMeta m = new MemberMeta { Property = p, Info = info, ItemType = p.PropertyType };
                    if (info.IsValidProperty != null)
                        m.IsValid = t.GetProperty(info.IsValidProperty);
                    if (info.Kind == InfoKind.Collection)
                        m.ItemType = p.PropertyType.GetGenericArguments()[0];
                    (info.IsAttribute ? meta.Attributes : meta.Elements).Add(m);
                }
                s_Meta[t] = meta;
                return meta;
            }
        }

        // ---------------------------------------------------------------- reading

        internal static void Read(XmlObjectBase target, string xml, XmlSerializationContext context)
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.LoadXml(xml);
            XmlElement root = doc.DocumentElement;
            if (root.LocalName != target.ElementName || (target.Namespace != "" && root.NamespaceURI != target.Namespace))
                throw new LtInvalidValueException("Expected the element " + target.ElementName + " but found " + root.Name);
            target.ResetState();
            ReadElement(target, root, context);
        }

        private static void ReadElement(XmlObjectBase obj, XmlElement el, XmlSerializationContext context)
        {
            TypeMeta meta = Meta(obj.GetType());
            foreach (XmlAttribute a in el.Attributes)
            {
                if (a.Prefix == "xmlns" || a.Name == "xmlns" || a.NamespaceURI == XsiNs)
                    continue;
                MemberMeta m = meta.Attributes.Find(x => x.Info.Name == a.LocalName && x.Info.Ns == a.NamespaceURI);
                if (m != null)
                    SetValue(obj, m, a.Value);
                else if (!context.IgnoreUnknownAttributes)
                    throw new LtInvalidValueException("Unexpected attribute " + a.Name + " on " + el.Name);
            }
            if (meta.Text != null)
            {
                StringBuilder text = new StringBuilder();
                foreach (XmlNode n in el.ChildNodes)
                    if (n is XmlCharacterData && !(n is XmlComment))
                        text.Append(n.Value);
                meta.Text.SetValue(obj, text.ToString(), null);
            }
            foreach (XmlNode n in el.ChildNodes)
            {
                XmlElement child = n as XmlElement;
                if (child != null && !ReadChild(obj, child, context) && !context.IgnoreUnknownElements)
                    throw new LtInvalidValueException("Unexpected element " + child.Name + " in " + el.Name);
            }
        }

        /// <summary>Puts one child element into the member of obj that takes it; false if none does.</summary>
        private static bool ReadChild(XmlObjectBase obj, XmlElement child, XmlSerializationContext context)
        {
            MemberMeta m = Meta(obj.GetType()).Elements.Find(x => Accepts(x, child.LocalName));
            if (m == null)
                return false;
            XmlMemberInfoAttribute info = m.Info;
            if (info.Kind == InfoKind.Primitive || info.Kind == InfoKind.Enum)
            {
                SetValue(obj, m, child.InnerText);
            }
            else if (info.Kind == InfoKind.Collection)
            {
                XmlObjectBase item = Create(m.ItemType, info.Name);
                if (info.IsPseudo)
                    ReadChild(item, child, context);
                else
                    ReadElement(item, child, context);
                ((IList)m.Property.GetValue(obj, null)).Add(item);
            }
            else if (info.IsPseudo)
            {
                // The group's members sit directly in this element: fill the group in place, and
                // hand a new one to the property setter (which selects it in a choice).
                XmlObjectBase group = (XmlObjectBase)m.Property.GetValue(obj, null);
                bool created = group == null;
                if (created)
                    group = Create(m.ItemType, info.Name);
                ReadChild(group, child, context);
                if (created)
                    m.Property.SetValue(obj, group, null);
            }
            else
            {
                XmlObjectBase value = Create(m.ItemType, child.LocalName);
                ReadElement(value, child, context);
                m.Property.SetValue(obj, value, null);
            }
            return true;
        }

        private static bool Accepts(MemberMeta m, string name)
        {
            if ((m.Info.Kind == InfoKind.Class || m.Info.Kind == InfoKind.Collection) && m.Info.IsPseudo)
                return Meta(m.ItemType).Elements.Exists(x => Accepts(x, name));
            return m.Info.Name == name;
        }

        private static XmlObjectBase Create(Type t, string elementName)
        {
            return (XmlObjectBase)Activator.CreateInstance(t, elementName);
        }

        private static void SetValue(XmlObjectBase obj, MemberMeta m, string text)
        {
            Type t = m.Property.PropertyType;
            object value;
            if (m.Info.Kind == InfoKind.Enum)
                value = Invoke(m.Info.EnumHolder, m.Info.FromStringMethod, text);
            else
            {
                text = WhitespaceUtils.Apply(text, m.Info.Rule);
                if (t == typeof(string)) value = text;
                else if (t == typeof(float)) value = XmlConvert.ToSingle(text.Trim());
                else if (t == typeof(double)) value = XmlConvert.ToDouble(text.Trim());
                else if (t == typeof(bool)) value = XmlConvert.ToBoolean(text.Trim());
                else if (t == typeof(sbyte)) value = XmlConvert.ToSByte(text.Trim());
                else if (t == typeof(uint)) value = XmlConvert.ToUInt32(text.Trim());
                else if (t == typeof(XmlDateTime)) value = XmlDateTime.Parse(text);
                else throw new LtInvalidValueException("No conversion for " + t.Name);
            }
            try
            {
                m.Property.SetValue(obj, value, null);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        private static object Invoke(Type holder, string method, object arg)
        {
            try
            {
                return holder.GetMethod(method, BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { arg });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        // ---------------------------------------------------------------- writing

        internal static string Write(XmlObjectBase obj, bool declaration, bool indent, XmlSerializationContext context)
        {
            StringBuilder sb = new StringBuilder();
            // The declaration is written here, as the text is handed on and saved as UTF-8 later.
            if (declaration)
                sb.Append("<?xml version=\"1.0\"?>\n");
            if (!XmlObjectBase.NoBanner)
                sb.Append("<!-- Written by the LiquidTechnologies.Runtime.Net20 stand-in -->\n");
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.Indent = indent;
            settings.IndentChars = "  ";
            settings.NewLineChars = "\n";
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            using (XmlWriter w = XmlWriter.Create(new StringWriter(sb, CultureInfo.InvariantCulture), settings))
            {
                string prefix = "";
                foreach (KeyValuePair<string, string> alias in context.NamespaceAliases)
                    if (alias.Value == obj.Namespace && obj.Namespace != "")
                        prefix = alias.Key;
                w.WriteStartElement(prefix, obj.ElementName, obj.Namespace);
                foreach (KeyValuePair<string, string> alias in context.NamespaceAliases)
                    w.WriteAttributeString("xmlns", alias.Key, "http://www.w3.org/2000/xmlns/", alias.Value);
                WriteBody(w, obj);
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        private static void WriteElement(XmlWriter w, XmlObjectBase obj, string ns)
        {
            w.WriteStartElement(obj.ElementName, ns);
            WriteBody(w, obj);
            w.WriteEndElement();
        }

        private static void WriteBody(XmlWriter w, XmlObjectBase obj)
        {
            TypeMeta meta = Meta(obj.GetType());
            foreach (MemberMeta m in meta.Attributes)
            {
                if (m.IsValid != null && !(bool)m.IsValid.GetValue(obj, null))
                    continue;
                string text = Format(m, m.Property.GetValue(obj, null));
                if (text != m.Info.DefaultValue)
                    w.WriteAttributeString(m.Info.Ns == "" ? null : w.LookupPrefix(m.Info.Ns), m.Info.Name, m.Info.Ns, text);
            }
            if (meta.Text != null)
                w.WriteString((string)meta.Text.GetValue(obj, null) ?? "");
            WriteChildren(w, obj);
        }

        /// <summary>The child elements of obj; a pseudo group's members go straight into the current element.</summary>
        private static void WriteChildren(XmlWriter w, XmlObjectBase obj)
        {
            foreach (MemberMeta m in Meta(obj.GetType()).Elements)
            {
                XmlMemberInfoAttribute info = m.Info;
                if (m.IsValid != null && !(bool)m.IsValid.GetValue(obj, null))
                    continue;
                object value = m.Property.GetValue(obj, null);
                if (value == null)
                    continue;
                if (info.Kind == InfoKind.Primitive || info.Kind == InfoKind.Enum)
                    w.WriteElementString(info.Name, info.Ns, Format(m, value));
                else if (info.Kind == InfoKind.Collection)
                {
                    foreach (XmlObjectBase item in (IEnumerable)value)
                        if (info.IsPseudo)
                            WriteChildren(w, item);
                        else
                            WriteElement(w, item, info.Ns);
                }
                else if (info.IsPseudo)
                    WriteChildren(w, (XmlObjectBase)value);
                else
                    WriteElement(w, (XmlObjectBase)value, info.Ns);
            }
        }

        private static string Format(MemberMeta m, object value)
        {
            if (m.Info.Kind == InfoKind.Enum)
                return (string)Invoke(m.Info.EnumHolder, m.Info.ToStringMethod, value);
            if (value is float) return XmlConvert.ToString((float)value);
            if (value is double) return XmlConvert.ToString((double)value);
            if (value is bool) return XmlConvert.ToString((bool)value);
            if (value is sbyte) return XmlConvert.ToString((sbyte)value);
            if (value is uint) return XmlConvert.ToString((uint)value);
            return value.ToString();
        }
    }
}
