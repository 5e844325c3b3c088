/*
 * Wraps a late-bound plan target object and exposes its members as typed .NET properties. Scalar
 * properties read and write straight through to the wrapped object by member name on every access.
 * They use Visual Basic runtime binding and conversion, so nothing is cached and a failed lookup
 * or conversion surfaces as an exception at the call site. The list members work differently: the
 * constructor copies ImageSets, Comments, Tags and WaitUntilAuto once into local lists, so later
 * changes on either side are not mirrored. The two wait-condition getters build small info objects
 * from a nested wrapped member, or return null when it holds DBNull.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ALRINO.ACP
{
    /// <summary>
    /// ComVisible(false) keeps this wrapper out of COM registration, and ClassInterfaceType.None
    /// stops a class interface from being generated for it.
    /// </summary>
    [ComVisible(false), ClassInterface(ClassInterfaceType.None)]
    public class Target
    {
        /// <summary>
        /// The wrapped object every property getter and setter binds to by name; it is set once in
        /// the constructor and never replaced, so all access is late-bound and type mismatches
        /// appear only at run time.
        /// </summary>
        private object m_Target;
        /// <summary>
        /// Wrappers built from the wrapped object's ImageSets at construction; the ImageSets setter
        /// can swap this list, but nothing writes it back to the wrapped object.
        /// </summary>
        private List<ImageSet> m_ImageSets;
        /// <summary>
        /// Strings copied from the wrapped Comments collection at construction; edits to this list
        /// stay local.
        /// </summary>
        private List<string> m_Comments;
        /// <summary>
        /// Stays empty when the wrapped Tags member is DBNull; otherwise filled at construction.
        /// </summary>
        private List<string> m_Tags;
        /// <summary>
        /// Filled from the wrapped WaitUntilAuto member, not from a member named WaitUntil.
        /// </summary>
        private List<DateTime> m_WaitUntils;

        /// <summary>
        /// Mirrors the wrapped object's numeric Type codes by position, starting at DeepSky = 0;
        /// the Type getter casts the integer straight to this enum, so reordering or inserting
        /// members changes which code maps to which name.
        /// </summary>
        public enum TargetType
        {
            DeepSky,
            CoordJ2000,
            AsteroidElements,
            CometElements,
            NamedAsteroid,
            NEO_Ephemeris,
            /// <summary>
            /// Position 6, so a wrapped Type of 6 reads back as Planet.
            /// </summary>
            Planet,
            BiasFrame,
            CoolerChill,
            DarkFrame,
            CloseDome,
            OpenDome,
            ManualTarget,
            DiskFlats,
            /// <summary>
            /// Last member, value 14; a larger code from the wrapped object still casts without
            /// error but matches no named member.
            /// </summary>
            DawnFlats
        }

        /// <summary>
        /// Tgt must be non-null and expose ImageSets, Comments, Tags and WaitUntilAuto, since the
        /// constructor reads all four immediately.
        /// </summary>
        public Target(object Tgt)
        {
            m_ImageSets = new List<ImageSet>();
            m_Comments = new List<string>();
            m_Tags = new List<string>();
            m_WaitUntils = new List<DateTime>();
            m_Target = Tgt;
            // Each element becomes an ImageSet built over that element; ImageSets must be
            // enumerable, and a DBNull here would fail the cast because only Tags is guarded.
            foreach (object item in (System.Collections.IEnumerable)Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "ImageSets", new object[] { }, null, null, null))
                m_ImageSets.Add(new ImageSet(item));
            // Conversions.ToString turns each element into a string, so non-string comments are
            // converted rather than rejected.
            foreach (object item in (System.Collections.IEnumerable)Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "Comments", new object[] { }, null, null, null))
                m_Comments.Add(Conversions.ToString(item));
            // Tags is the only collection checked for DBNull; it is fetched twice, once for the
            // check and once to enumerate.
            if (Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "Tags", new object[] { }, null, null, null) != DBNull.Value) {
                foreach (object item in (System.Collections.IEnumerable)Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "Tags", new object[] { }, null, null, null))
                    m_Tags.Add(Conversions.ToString(item));
            }
            // Conversions.ToDate accepts DateTime values and date strings; an element it cannot
            // convert throws and aborts construction.
            foreach (object item in (System.Collections.IEnumerable)Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "WaitUntilAuto", new object[] { }, null, null, null))
                m_WaitUntils.Add(Conversions.ToDate(item));
        }


        /// <summary>
        /// GET: Return a value which reflects whether or not the Align Step is enabled for the current target, SET: Set a value which enables or disables the Align Step for the current target
        /// </summary>
        public bool Align
        {
            // Each read is a fresh late-bound call, so the value reflects the wrapped object at
            // that moment; ToBoolean maps nonzero numbers and strings such as "True" to true.
            get { return Conversions.ToBoolean(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "Align", new object[] { }, null, null, null)); }
            // The value is boxed and passed as the single argument of a late-bound property set.
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "Align", new object[] { value }, null, null); }
        }

        /// <summary>
        /// Gets or sets a value which enables or disables the Autofocus Step for the current target
        /// </summary>
        public bool AutoFocus
        {
            get { return Conversions.ToBoolean(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "AutoFocus", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "AutoFocus", new object[] { value }, null, null); }
        }

        /// <summary>
        /// Gets or sets a value which enables or disables the Autoguide Step for the current target
        /// </summary>
        public bool AutoGuide
        {
            get { return Conversions.ToBoolean(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "AutoGuide", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "AutoGuide", new object[] { value }, null, null); }
        }

        /// <summary>
        /// CalFrame and Calibrate pass straight through to same-named wrapped members with Boolean
        /// conversion on read.
        /// </summary>
        public bool CalFrame
        {
            get { return Conversions.ToBoolean(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "CalFrame", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "CalFrame", new object[] { value }, null, null); }
        }

        public bool Calibrate
        {
            get { return Conversions.ToBoolean(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "Calibrate", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "Calibrate", new object[] { value }, null, null); }
        }

        /// <summary>
        /// GET: Return the name of the calibration file for the current target, SET: Set the name of the calibration file for the current target
        /// </summary>
        public string CalPathName
        {
            get { return Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "CalPathName", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "CalPathName", new object[] { value }, null, null); }
        }

        /// <summary>
        /// ChillTemp is read through ToSingle, so a double on the wrapped side is narrowed to float
        /// precision.
        /// </summary>
        public float ChillTemp
        {
            get { return Conversions.ToSingle(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "ChillTemp", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "ChillTemp", new object[] { value }, null, null); }
        }

        /// <summary>
        /// Returns the live local list built in the constructor; callers can modify it, but changes
        /// never reach the wrapped object.
        /// </summary>
        public List<string> Comments
        {
            get { return m_Comments; }
        }

        /// <summary>
        /// Gets or sets the declination of the current target
        /// </summary>
        public double Dec
        {
            // Coordinates keep double precision, unlike the float rate properties.
            get { return Conversions.ToDouble(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "Dec", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "Dec", new object[] { value }, null, null); }
        }

        /// <summary>
        /// Gets or sets the declination drift rate of the current target
        /// </summary>
        public float DecRate
        {
            get { return Conversions.ToSingle(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "DecRate", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "DecRate", new object[] { value }, null, null); }
        }

        /// <summary>
        /// Gets or sets the image storage directory used for the current target
        /// </summary>
        public string Directory
        {
            get { return Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "Directory", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "Directory", new object[] { value }, null, null); }
        }

        /// <summary>
        /// Dither, like ChillTemp and PA, is narrowed to a float on read.
        /// </summary>
        public float Dither
        {
            get { return Conversions.ToSingle(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "Dither", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "Dither", new object[] { value }, null, null); }
        }

        /// <summary>
        /// Gets or sets a value for the orbit elements of the current target
        /// </summary>
        public string Elements
        {
            get { return Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "Elements", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "Elements", new object[] { value }, null, null); }
        }

        /// <summary>
        /// Gets or sets the file base name used for flat fields
        /// </summary>
        public string FlatPlanName
        {
            get { return Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "FlatPlanName", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "FlatPlanName", new object[] { value }, null, null); }
        }

        /// <summary>
        /// Assigning a new list replaces only the local copy; the wrapped object's ImageSets are
        /// untouched.
        /// </summary>
        public List<ImageSet> ImageSets
        {
            get { return m_ImageSets; }
            set { m_ImageSets = value; }
        }

        /// <summary>
        /// GET: Return the target's name as set in the target line, SET: Change the target's name as set in the target line
        /// </summary>
        public string Name
        {
            // Name and TargetLine are separate wrapped members; this wrapper does nothing itself
            // to keep them consistent.
            get { return Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "Name", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "Name", new object[] { value }, null, null); }
        }

        /// <summary>
        /// NeedEphem, NonImage, OrbTrack and Pointing each forward to the same-named wrapped member
        /// with Boolean conversion.
        /// </summary>
        public bool NeedEphem
        {
            get { return Conversions.ToBoolean(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "NeedEphem", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "NeedEphem", new object[] { value }, null, null); }
        }

        public bool NonImage
        {
            get { return Conversions.ToBoolean(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "NonImage", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "NonImage", new object[] { value }, null, null); }
        }

        public bool OrbTrack
        {
            get { return Conversions.ToBoolean(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "OrbTrack", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "OrbTrack", new object[] { value }, null, null); }
        }

        public bool Pointing
        {
            get { return Conversions.ToBoolean(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "Pointing", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "Pointing", new object[] { value }, null, null); }
        }

        public float PA
        {
            get { return Conversions.ToSingle(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "PA", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "PA", new object[] { value }, null, null); }
        }

        /// <summary>
        /// Gets or sets the right ascension of the current target
        /// </summary>
        public double RA
        {
            get { return Conversions.ToDouble(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "RA", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "RA", new object[] { value }, null, null); }
        }

        public float RARate
        {
            get { return Conversions.ToSingle(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "RARate", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "RARate", new object[] { value }, null, null); }
        }

        /// <summary>
        /// ToInteger rounds a fractional value to the nearest integer, with halves going to the
        /// even neighbour, so 2.5 reads as 2 and 3.5 as 4.
        /// </summary>
        public int Repeat
        {
            get { return Conversions.ToInteger(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "Repeat", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "Repeat", new object[] { value }, null, null); }
        }

        public bool Stack
        {
            get { return Conversions.ToBoolean(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "Stack", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "Stack", new object[] { value }, null, null); }
        }

        /// <summary>
        /// Write-only: there is no getter, so the assigned object is handed to the wrapped member
        /// and cannot be read back here.
        /// </summary>
        public object SupportLibrary
        {
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "SupportLibrary", new object[] { value }, null, null); }
        }

        /// <summary>
        /// Empty when the wrapped Tags was DBNull at construction, never null.
        /// </summary>
        public List<string> Tags
        {
            get { return m_Tags; }
        }




        /// <summary>
        /// GET: Return the complete target line, SET: Set the complete target line
        /// </summary>
        public string TargetLine
        {
            get { return Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "TargetLine", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "TargetLine", new object[] { value }, null, null); }
        }

        /// <summary>
        /// Gets or sets an enum containing the type of the current target
        /// </summary>
        public TargetType Type
        {
            // The integer code is cast without range checking, so a code outside 0 to 14 yields an
            // unnamed enum value rather than an error.
            get { return (TargetType)Conversions.ToInteger(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "Type", new object[] { }, null, null, null)); }
            // The setter passes the enum itself, boxed, not its integer; the late-bound set leaves
            // any conversion to the wrapped member's binding.
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "Type", new object[] { value }, null, null); }
        }

        /// <summary>
        /// Read-only; returns null when the wrapped WaitAirMass member is DBNull, meaning no
        /// air-mass wait is set.
        /// </summary>
        public AirMassInfo WaitAirMass
        {
            get
            {
                // The wrapped member is fetched again for each nested read, so up to three
                // late-bound calls run per access: once for the check, then once each for AirMass
                // and TimeLimit.
                if ((Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "WaitAirMass", new object[] { }, null, null, null) != DBNull.Value))
                    return new AirMassInfo(Conversions.ToSingle(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "WaitAirMass", new object[] { }, null, null, null), null, "AirMass", new object[] { }, null, null, null)), Conversions.ToInteger(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "WaitairMass", new object[] { }, null, null, null), null, "TimeLimit", new object[] { }, null, null, null)));
                return null;
            }
        }

        /// <summary>
        /// WaitFor and WaitInLimits are plain integer pass-throughs converted with ToInteger.
        /// </summary>
        public int WaitFor
        {
            get { return Conversions.ToInteger(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "WaitFor", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "WaitFor", new object[] { value }, null, null); }
        }

        public int WaitInLimits
        {
            get { return Conversions.ToInteger(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "WaitInLimits", new object[] { }, null, null, null)); }
            set { Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(m_Target, null, "WaitInLimits", new object[] { value }, null, null); }
        }


        /// <summary>
        /// Gets the times to wait until before continuing with the next target on the plan
        /// </summary>
        public List<DateTime> WaitUntil
        {
            // Snapshot of WaitUntilAuto taken at construction; later changes on the wrapped object
            // are not seen here.
            get { return m_WaitUntils; }
        }

        /// <summary>
        /// Same shape as WaitAirMass: null when the wrapped WaitZenDist is DBNull, otherwise a
        /// ZenDistInfo built from its ZenDist and TimeLimit.
        /// </summary>
        public ZenDistInfo WaitZenDist
        {
            get
            {
                if ((Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "WaitZenDist", new object[] { }, null, null, null) != DBNull.Value))
                    return new ZenDistInfo(Conversions.ToSingle(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "WaitZenDist", new object[] { }, null, null, null), null, "ZenDist", new object[] { }, null, null, null)), Conversions.ToInteger(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(m_Target, null, "WaitZenDist", new object[] { }, null, null, null), null, "TimeLimit", new object[] { }, null, null, null)));
                return null;
            }
        }

        /// <summary>
        /// Asks the wrapped object to run its UpdateEphem member and discards any return value. The
        /// local lists are not rebuilt, while scalar reads afterwards go to the wrapped object and
        /// see whatever it now holds.
        /// </summary>
        public void UpdateEphem()
        {
            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(m_Target, null, "UpdateEphem", new object[] { }, null, null, null, true);
        }

    }
}
