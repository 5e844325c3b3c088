// Stand-in for the XML runtime's value helpers: xs:dateTime values, text conversions and the
// XSD whitespace rules.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace LiquidTechnologies.Runtime.Net20
{
    /// <summary>
    /// An xs:dateTime value. A value without a zone is taken as UTC and never shifted, so the
    /// years 1 to 9 that RTML templates use as offsets from now pass through unchanged.
    /// </summary>
    public class XmlDateTime : ICloneable
    {
        public enum DateType { DateTime, SystemDefault }

        private static readonly Regex Pattern = new Regex(
            @"^(\d{4,})-(\d\d)-(\d\d)(?:T(\d\d):(\d\d):(\d\d)(?:\.(\d+))?)?(Z|[+-]\d\d:\d\d)?$");

        private DateType m_Type;
        private short m_Year = 1, m_Millisecond;
        private byte m_Month = 1, m_Day = 1, m_Hour, m_Minute, m_Second;
        private bool m_HasZone;
        private int m_ZoneMinutes;

        public XmlDateTime(DateType type)
        {
            m_Type = type;
        }

        /// <summary>The last two arguments are the zone offset in hours and minutes; 0, 0 gives a zone-less value.</summary>
        public XmlDateTime(short year, byte month, byte day, byte hour, byte minute, byte second, short millisecond, int zoneHours, int zoneMinutes)
        {
            m_Type = DateType.DateTime;
            m_Year = year; m_Month = month; m_Day = day; m_Hour = hour; m_Minute = minute; m_Second = second; m_Millisecond = millisecond;
            m_ZoneMinutes = zoneHours * 60 + zoneMinutes;
            m_HasZone = m_ZoneMinutes != 0;
        }

        public DateType Type { get { return m_Type; } }

        /// <summary>Copies the value of source; this object takes the given type.</summary>
        public void SetDateTime(XmlDateTime source, DateType type)
        {
            m_Year = source.m_Year; m_Month = source.m_Month; m_Day = source.m_Day;
            m_Hour = source.m_Hour; m_Minute = source.m_Minute; m_Second = source.m_Second; m_Millisecond = source.m_Millisecond;
            m_HasZone = source.m_HasZone; m_ZoneMinutes = source.m_ZoneMinutes;
            m_Type = type;
        }

        public object Clone()
        {
            XmlDateTime copy = new XmlDateTime(m_Type);
            copy.SetDateTime(this, m_Type);
            return copy;
        }

        public DateTime AsUtcDateTime
        {
            get
            {
                DateTime t = new DateTime(m_Year, m_Month, m_Day, m_Hour, m_Minute, m_Second, m_Millisecond, DateTimeKind.Utc);
                return m_HasZone ? t.AddMinutes(-m_ZoneMinutes) : t;
            }
        }

        /// <summary>ISO 8601: yyyy-MM-ddTHH:mm:ss, the milliseconds if any, the zone if one was given.</summary>
        public override string ToString()
        {
            string s = string.Format(CultureInfo.InvariantCulture, "{0:0000}-{1:00}-{2:00}T{3:00}:{4:00}:{5:00}",
                m_Year, m_Month, m_Day, m_Hour, m_Minute, m_Second);
            if (m_Millisecond != 0)
                s += "." + m_Millisecond.ToString("000", CultureInfo.InvariantCulture);
            if (m_HasZone)
            {
                int z = Math.Abs(m_ZoneMinutes);
                s += m_ZoneMinutes == 0 ? "Z" : (m_ZoneMinutes < 0 ? "-" : "+") + (z / 60).ToString("00") + ":" + (z % 60).ToString("00");
            }
            return s;
        }

        internal static XmlDateTime Parse(string text)
        {
            Match m = Pattern.Match(text.Trim());
            if (!m.Success)
                throw new LtInvalidValueException("Invalid xs:dateTime value [" + text + "]");
            XmlDateTime d = new XmlDateTime(DateType.DateTime);
            d.m_Year = short.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            d.m_Month = byte.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
            d.m_Day = byte.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture);
            if (m.Groups[4].Success)
            {
                d.m_Hour = byte.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture);
                d.m_Minute = byte.Parse(m.Groups[5].Value, CultureInfo.InvariantCulture);
                d.m_Second = byte.Parse(m.Groups[6].Value, CultureInfo.InvariantCulture);
            }
            if (m.Groups[7].Success)
                d.m_Millisecond = short.Parse((m.Groups[7].Value + "00").Substring(0, 3), CultureInfo.InvariantCulture);
            if (m.Groups[8].Success)
            {
                d.m_HasZone = true;
                string z = m.Groups[8].Value;
                if (z != "Z")
                    d.m_ZoneMinutes = (z[0] == '-' ? -1 : 1) * (int.Parse(z.Substring(1, 2)) * 60 + int.Parse(z.Substring(4, 2)));
            }
            // check the fields make a real date and time
            DateTime check = d.AsUtcDateTime;
            return d;
        }
    }

    public static class Conversions
    {
        public enum ConversionType
        {
            type_string = 0,
            type_float = 1,
            type_double = 2,
            type_boolean = 3,
            type_byte = 4,
            type_unsignedInt = 5,
            DateTime = 6,
        }

        public static string stringFromString(string value, WhitespaceUtils.WhitespaceRule rule)
        {
            return WhitespaceUtils.Apply(value, rule);
        }

        public static XmlDateTime datetimeFromString(string value, WhitespaceUtils.WhitespaceRule rule)
        {
            return XmlDateTime.Parse(WhitespaceUtils.Apply(value, rule));
        }
    }

    public static class WhitespaceUtils
    {
        public enum WhitespaceRule
        {
            Preserve = 0,
            Collapse = 1,
            // the XSD "replace" rule
            CollapseToSpace = 2,
        }

        public static string Preserve(string value)
        {
            return value;
        }

        /// <summary>Trims and turns every run of whitespace into one space.</summary>
        public static string Collapse(string value)
        {
            return value == null ? null : Regex.Replace(value, @"[ \t\r\n]+", " ").Trim(' ');
        }

        internal static string Apply(string value, WhitespaceRule rule)
        {
            if (rule == WhitespaceRule.Collapse)
                return Collapse(value);
            if (rule == WhitespaceRule.CollapseToSpace)
                return Regex.Replace(value, @"[\t\r\n]", " ");
            return value;
        }
    }

    /// <summary>Settings for one read or write: prefixes for namespaces and how strict reading is.</summary>
    public class XmlSerializationContext
    {
        public static XmlSerializationContext Default = new XmlSerializationContext();

        public SchemaType SchemaType = SchemaType.XmlSchema;
        public bool IgnoreUnknownAttributes = false;
        public bool IgnoreUnknownElements = false;

        /// <summary>Prefix to namespace URI; written as declarations on the root element.</summary>
        public readonly System.Collections.Generic.Dictionary<string, string> NamespaceAliases =
            new System.Collections.Generic.Dictionary<string, string>();
    }
}
