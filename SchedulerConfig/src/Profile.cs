/*
 * Keeps settings as named entries grouped in sections, either in an XML file (Xml) or under a
 * registry key (Registry). Xml holds no state but the file name: each read loads the file fresh,
 * and each write loads, edits and saves it straight away. The typed GetValue overloads all go
 * through the string overload with a null default, so a missing entry can be told apart from a
 * present one before anything is parsed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace ALRINO.Profile
{
    /// <summary>
    /// Settings store in an XML file: sections of named entries, kept as
    /// &lt;profile&gt;&lt;section name="..."&gt;&lt;entry name="..."&gt;value&lt;/entry&gt;...
    /// The file is read on every GetValue and written at once by every SetValue, so programs
    /// sharing one file see each other's changes. Numbers use the invariant culture.
    /// </summary>
    public class Xml
    {
        private string m_FileName;

        public Xml(string fileName)
        {
            m_FileName = fileName;
        }

        public string GetValue(string section, string entry, string defaultValue)
        {
            XmlElement node = FindEntry(Load(), section, entry);
            return node == null ? defaultValue : node.InnerText;
        }

        public int GetValue(string section, string entry, int defaultValue)
        {
            // A null result means the entry is absent, and only then is defaultValue returned; a
            // present value that is not an integer makes int.Parse throw instead.
            string value = GetValue(section, entry, (string)null);
            return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
        }

        public double GetValue(string section, string entry, double defaultValue)
        {
            string value = GetValue(section, entry, (string)null);
            // The invariant culture reads "1.5" the same way on any locale, matching what SetValue
            // writes through Convert.ToString.
            return value == null ? defaultValue : double.Parse(value, CultureInfo.InvariantCulture);
        }

        public bool GetValue(string section, string entry, bool defaultValue)
        {
            string value = GetValue(section, entry, (string)null);
            // bool.Parse ignores case, so it reads the "True" and "False" that Convert.ToString
            // writes for a bool.
            return value == null ? defaultValue : bool.Parse(value);
        }

        /// <summary>
        /// Writes the value under section/entry; a null value removes the entry.
        /// </summary>
        public void SetValue(string section, string entry, object value)
        {
            XmlDocument doc = Load();
            XmlElement root = doc.DocumentElement;
            // A file that does not exist yet loads as a bare declaration, so the first write
            // creates the root element here.
            if (root == null)
                root = (XmlElement)doc.AppendChild(doc.CreateElement("profile"));
            XmlElement sect = (XmlElement)root.SelectSingleNode(Select("section", section));
            XmlElement node = sect == null ? null : (XmlElement)sect.SelectSingleNode(Select("entry", entry));
            if (value == null)
            {
                // Removing an entry that is absent leaves the file unwritten. A found node implies
                // a found section, so sect is not null at RemoveChild. The section element stays
                // behind even when it becomes empty.
                if (node == null)
                    return;
                sect.RemoveChild(node);
            }
            else
            {
                if (sect == null)
                    sect = AddNamed(root, "section", section);
                if (node == null)
                    node = AddNamed(sect, "entry", entry);
                // Any value is stored as text, e.g. 2.5 becomes "2.5" and true becomes "True",
                // whatever the machine's culture.
                node.InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            doc.Save(m_FileName);
        }

        private XmlDocument Load()
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(m_FileName))
                doc.Load(m_FileName);
            else
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            return doc;
        }

        private static XmlElement FindEntry(XmlDocument doc, string section, string entry)
        {
            if (doc.DocumentElement == null)
                return null;
            // For section "Main" and entry "Port" the path is
            // section[@name="Main"]/entry[@name="Port"]; if names repeat, the first match in
            // document order wins.
            return (XmlElement)doc.DocumentElement.SelectSingleNode(Select("section", section) + "/" + Select("entry", entry));
        }

        private static XmlElement AddNamed(XmlElement parent, string kind, string name)
        {
            XmlElement e = parent.OwnerDocument.CreateElement(kind);
            e.SetAttribute("name", name);
            return (XmlElement)parent.AppendChild(e);
        }

        private static string Select(string kind, string name)
        {
            return kind + "[@name=\"" + name + "\"]";
        }
    }

    /// <summary>
    /// The same section/entry store over the Windows registry: a section is a subkey of the
    /// key given (an empty section is that key itself), an entry a value name (an empty entry
    /// is the key's default value).
    /// </summary>
    public class Registry
    {
        private Microsoft.Win32.RegistryKey m_Root;
        private string m_SubKey;

        public Registry(Microsoft.Win32.RegistryKey root, string subKey)
        {
            m_Root = root;
            m_SubKey = subKey;
        }

        public string GetValue(string section, string entry, string defaultValue)
        {
            using (Microsoft.Win32.RegistryKey key = m_Root.OpenSubKey(KeyName(section)))
            {
                object value = key == null ? null : key.GetValue(entry);
                return value == null ? defaultValue : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        public void SetValue(string section, string entry, object value)
        {
            // CreateSubKey opens the key or creates the whole path, so even a delete leaves the
            // key in place; DeleteValue with false does not throw when the value is absent.
            using (Microsoft.Win32.RegistryKey key = m_Root.CreateSubKey(KeyName(section)))
            {
                if (value == null)
                    key.DeleteValue(entry, false);
                else
                    key.SetValue(entry, Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        public bool HasSection(string section)
        {
            using (Microsoft.Win32.RegistryKey key = m_Root.OpenSubKey(KeyName(section)))
                return key != null;
        }

        private string KeyName(string section)
        {
            // With subKey "Software\App", section "Main" maps to "Software\App\Main", while ""
            // maps to "Software\App" itself.
            return section == "" ? m_SubKey : m_SubKey + "\\" + section;
        }
    }
}
