// Stand-in for the observing-plan compiler that the observatory control program registers as the
// COM class "ACP.Plan" (not available here). Mono's Interaction.CreateObject finds this class by its
// ProgId among the assemblies beside the program. It is written from what 003 (ALRINO.ACP) calls on
// it: Init with a Util object whose Console.PrintLine takes the messages, Read of a plan text file,
// Targets, Term, and the target and image-set members the wrapper reads.
//
// Plan text: ';' starts a comment; "#name args" is a directive that applies to the next target;
// any other line is a target: "Name<TAB>RA<TAB>Dec" (J2000; RA in hours, Dec in degrees, decimal
// or sexagesimal with ':' or blanks), or a bare name, which is a planet when it names one and
// otherwise a deep-sky object whose coordinates stay NaN (there is no catalogue here). The
// directives #dark, #bias, #chill, #domeopen, #domeclose, #manual, #duskflats and #dawnflats are
// targets themselves. #count, #filter, #interval and #binning take comma lists, one element per
// image set; a single element applies to every set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace PlanCompiler
{
    [ProgId("ACP.Plan")]
    public class Plan
    {
        // Target kinds, numbered as the wrapper's TargetType.
        private const int DeepSky = 0, CoordJ2000 = 1, Planet = 6;
        private static readonly string[] s_Planets = { "Mercury", "Venus", "Mars", "Jupiter", "Saturn", "Uranus", "Neptune", "Pluto" };
        private static readonly string[] s_Pseudo = { "bias", "chill", "dark", "domeclose", "domeopen", "manual", "duskflats", "dawnflats" };
        private static readonly int[] s_PseudoType = { 7, 8, 9, 10, 11, 12, 13, 14 };
        private static readonly bool[] s_PseudoNonImage = { false, true, false, true, true, true, true, true };

        private object m_Util;
        private ArrayList m_Targets = new ArrayList();

        public void Init(object Util, object SupportLibrary, string User, bool Live, object PathName)
        {
            m_Util = Util;
        }

        public void Term()
        {
            m_Util = null;
        }

        public ArrayList Targets
        {
            get { return m_Targets; }
        }

        public bool Read(string File)
        {
            m_Targets = new ArrayList();
            string[] lines;
            try
            {
                lines = System.IO.File.ReadAllLines(File);
            }
            catch (Exception ex)
            {
                Print("Cannot read plan " + File + ": " + ex.Message);
                return false;
            }
            Target next = new Target();
            bool ok = true;
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].Trim();
                int semi = line.IndexOf(';');
                string text = (semi < 0 ? line : line.Substring(0, semi)).Trim();
                try
                {
                    if (text == "")
                    {
                        if (semi >= 0)
                            next.Comments.Add(line.Substring(semi + 1).Trim());
                    }
                    else if (text.StartsWith("#"))
                    {
                        if (Directive(next, text, line))
                            next = new Target();
                    }
                    else
                    {
                        TargetLine(next, text, line);
                        next = new Target();
                    }
                }
                catch (FormatException ex)
                {
                    Print("Line " + (n + 1) + ": " + ex.Message + ": " + lines[n]);
                    next = new Target();
                    ok = false;
                }
            }
            return ok;
        }

        /// <summary>
        /// Applies one directive to the coming target; true when the directive is a target itself.
        /// </summary>
        private bool Directive(Target t, string text, string line)
        {
            string[] parts = text.Substring(1).Split(new char[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                throw new FormatException("missing directive name");
            string name = parts[0].ToLowerInvariant();
            string arg = parts.Length > 1 ? parts[1].Trim() : "";
            int pseudo = Array.IndexOf(s_Pseudo, name);
            if (pseudo >= 0)
            {
                t.Type = s_PseudoType[pseudo];
                t.NonImage = s_PseudoNonImage[pseudo];
                t.Name = name;
                t.TargetLine = line;
                Add(t);
                return true;
            }
            switch (name)
            {
            case "count": t.Counts = List(arg, name); break;
            case "filter": t.Filters = arg.Split(','); break;
            case "interval": t.Intervals = List(arg, name); break;
            case "binning": t.Binnings = List(arg, name); break;
            case "repeat": t.Repeat = (int)Number(arg, name); break;
            case "dither": t.Dither = (float)(arg == "" ? 1.0 : Number(arg, name)); break;
            case "pa": t.PA = (float)Number(arg, name); break;
            case "autofocus": t.AutoFocus = true; break;
            case "autoguide": t.AutoGuide = true; break;
            case "pointing": t.Pointing = true; break;
            case "stack": t.Stack = true; break;
            case "calibrate": t.Calibrate = true; break;
            case "waitfor": t.WaitFor = (int)Number(arg, name); break;
            case "waitinlimits": t.WaitInLimits = (int)Number(arg, name); break;
            case "waituntil":
                string[] wu = arg.Split(',');
                DateTime when;
                if (wu.Length != 2 || !DateTime.TryParse(wu[1].Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out when))
                    throw new FormatException("#waituntil needs set,time");
                t.WaitUntilAuto.Add(when);
                break;
            case "waitairmass":
                double[] am = List(arg, name);
                if (am.Length != 2)
                    throw new FormatException("#waitairmass needs airmass,minutes");
                t.WaitAirMass = new Limit { AirMass = (float)am[0], TimeLimit = (int)am[1] };
                break;
            case "waitzendist":
                double[] zd = List(arg, name);
                if (zd.Length != 2)
                    throw new FormatException("#waitzendist needs degrees,minutes");
                t.WaitZenDist = new Limit { ZenDist = (float)zd[0], TimeLimit = (int)zd[1] };
                break;
            case "tag":
                if (t.Tags == (object)DBNull.Value)
                    t.Tags = new ArrayList();
                ((ArrayList)t.Tags).Add(arg);
                break;
            default:
                throw new FormatException("unknown directive #" + parts[0]);
            }
            return false;
        }

        private void TargetLine(Target t, string text, string line)
        {
            string[] fields = text.Split('\t');
            t.TargetLine = line;
            t.Name = fields[0].Trim();
            if (fields.Length == 3)
            {
                t.Type = CoordJ2000;
                t.RA = Sexagesimal(fields[1], 24.0, "RA");
                t.Dec = Sexagesimal(fields[2], 90.0, "Dec");
            }
            else if (fields.Length != 1)
                throw new FormatException("a target line is Name<TAB>RA<TAB>Dec or a name alone");
            else if (Array.FindIndex(s_Planets, p => String.Equals(p, t.Name, StringComparison.OrdinalIgnoreCase)) >= 0)
                t.Type = Planet;
            else
                t.Type = DeepSky;
            Add(t);
        }

        /// <summary>
        /// Builds the target's image sets from its list directives and adds it to the plan.
        /// </summary>
        private void Add(Target t)
        {
            int sets = Math.Max(Math.Max(t.Counts.Length, t.Filters.Length), Math.Max(t.Intervals.Length, t.Binnings.Length));
            for (int i = 0; i < sets; i++)
            {
                ImageSet s = new ImageSet();
                s.Count = (int)Element(t.Counts, i, sets, "#count");
                s.FilterName = Element(t.Filters, i, sets, "#filter").Trim();
                s.Interval = (float)Element(t.Intervals, i, sets, "#interval");
                s.Binning = (int)Element(t.Binnings, i, sets, "#binning");
                t.ImageSets.Add(s);
            }
            m_Targets.Add(t);
        }

        private static T Element<T>(T[] list, int i, int sets, string name)
        {
            if (list.Length != 1 && list.Length != sets)
                throw new FormatException(name + " has " + list.Length + " elements, the target has " + sets + " image sets");
            return list.Length == 1 ? list[0] : list[i];
        }

        private static double[] List(string arg, string name)
        {
            return Array.ConvertAll(arg.Split(','), a => Number(a, name));
        }

        private static double Number(string arg, string name)
        {
            double v;
            if (!Double.TryParse(arg.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                throw new FormatException("#" + name + " needs a number, not \"" + arg.Trim() + "\"");
            return v;
        }

        /// <summary>
        /// Reads "12.5", "12:30:00" or "12 30 00" (a leading '-' negates all parts) and checks it
        /// against the range limit.
        /// </summary>
        private static double Sexagesimal(string field, double limit, string what)
        {
            string s = field.Trim();
            bool negative = s.StartsWith("-");
            string[] parts = s.TrimStart('-', '+').Split(new char[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double value = 0.0, unit = 1.0;
            foreach (string p in parts)
            {
                double v;
                if (parts.Length > 3 || !Double.TryParse(p, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                    throw new FormatException("bad " + what + " \"" + s + "\"");
                value += v / unit;
                unit *= 60.0;
            }
            if (parts.Length == 0 || value > limit)
                throw new FormatException(what + " \"" + s + "\" out of range");
            return negative ? -value : value;
        }

        private void Print(string msg)
        {
            if (m_Util != null)
                ((dynamic)m_Util).Console.PrintLine(msg);
        }
    }

    /// <summary>
    /// One target of the plan, with the members the wrapper reads. Absent collections and limits
    /// are DBNull, as a script object gives them.
    /// </summary>
    public class Target
    {
        public int Type { get; set; }
        public string Name { get; set; } = "";
        public string TargetLine { get; set; } = "";
        public double RA { get; set; } = Double.NaN;
        public double Dec { get; set; } = Double.NaN;
        public float PA { get; set; }
        public bool NonImage { get; set; }
        public int Repeat { get; set; } = 1;
        public bool AutoFocus { get; set; }
        public bool AutoGuide { get; set; }
        public bool Pointing { get; set; }
        public float Dither { get; set; }
        public bool Stack { get; set; }
        public bool Calibrate { get; set; }
        public int WaitFor { get; set; }
        public int WaitInLimits { get; set; }
        public object WaitAirMass { get; set; } = DBNull.Value;
        public object WaitZenDist { get; set; } = DBNull.Value;
        public object Tags { get; set; } = DBNull.Value;
        public ArrayList Comments { get; } = new ArrayList();
        public ArrayList WaitUntilAuto { get; } = new ArrayList();
        public ArrayList ImageSets { get; } = new ArrayList();

        internal double[] Counts = { 1 };
        internal string[] Filters = { "" };
        internal double[] Intervals = { 0 };
        internal double[] Binnings = { 1 };
    }

    public class ImageSet
    {
        public int Count { get; set; }
        public string FilterName { get; set; }
        public float Interval { get; set; }
        public int Binning { get; set; }
    }

    /// <summary>
    /// A #waitairmass or #waitzendist limit.
    /// </summary>
    public class Limit
    {
        public float AirMass { get; set; }
        public float ZenDist { get; set; }
        public int TimeLimit { get; set; }
    }
}
