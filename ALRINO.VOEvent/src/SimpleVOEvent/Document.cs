/*
 * Wraps a generated VOEvent 1.1 object model behind flat, typed properties for reading and
 * building event messages. Setting XML runs text patches on incoming documents, clears every
 * cached field and parses the result into the model. Reading XML first writes any cached lists
 * back into the model, then serializes it and edits the text. Each Exists property reads a scalar
 * from the model once and keeps it in a private field, where a sentinel (NaN, MinValue, "?" or "")
 * means not read yet; getters throw VOEventFormatException when the value is missing. Setters
 * write both the cache and the model, and build the needed element path on the first target or
 * observatory write.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using ALRINO.Scheduler.VOEvent;
using LiquidTechnologies.Runtime.Net20;
using System.Xml;

namespace ALRINO.Scheduler.SimpleVOEvent
{
    public class Document
    {
        /// <summary>
        /// The wrapped model that every property reads and writes. It is created in the constructor
        /// and never reassigned; the XML setter refills this same instance through FromXml.
        /// </summary>
        private VOEvent.VOEvent _VO;
        /// <summary>
        /// Cached scalar values. Each starts at a sentinel meaning "not read yet": "?" for the
        /// coordinate system, NaN for the numbers, "" for the site id and MinValue for the dates.
        /// The Exists properties fill them from the model, and the XML setter resets them all to
        /// these sentinels.
        /// </summary>
        private string _coordSys = "?";
        private double _RA = double.NaN;
        private double _DE = double.NaN;
        private double _ErrorRad = double.NaN;
        private double _ObsLong = double.NaN;
        private double _ObsLat = double.NaN;
        private double _ObsElev = double.NaN;
        private string _ObsId = "";
        private DateTime _Date = DateTime.MinValue;
        private DateTime _ObsDate = DateTime.MinValue;
        /// <summary>
        /// Wrappers built from the model on first access by the matching Exists property, or stored
        /// by their setter. Null means not built yet.
        /// </summary>
        private Description _Desc;
        private Author _Author;
        private Description _WhoDesc;
        private Reference _WhoRef;
        /// <summary>
        /// Lists owned by this object once built. A null list was never read or set, and the XML
        /// getter then leaves that kind of model group as parsed. A non-null list, even an empty
        /// one, replaces all model groups of its kind on the next XML read.
        /// </summary>
        private List<Description> _HowDescs;
        private List<Reference> _HowRefs;
        private List<Description> _WhatDescs;
        private List<Reference> _WhatRefs;
        private List<Parameter> _Params;
        private List<ParameterGroup> _ParamGrps;
        private List<IVORN> _CitesIvorns;
        private List<Description> _CitesDescs;
        private List<Reference> _CitesRefs;
        private List<Inference> _Infs;

        /// <summary>
        /// The version is set to 1.1 so it matches the VOEvent 1.1 namespace the XML getter
        /// declares. A parsed document or the Version property can overwrite it.
        /// </summary>
        public Document()
        {
            _VO = new VOEvent.VOEvent();
            _VO.Version = "1.1";
        }
        /// <summary>
        /// Each Assure method creates its section only when it is null, so content already in the
        /// model, whether parsed or set earlier, is kept.
        /// </summary>
        private void AssureHow()
        {
            if (_VO.How == null)
            {
                _VO.How = new How();
            }
        }
        private void AssureWhat()
        {
            if (_VO.What == null)
            {
                _VO.What = new What();
            }
        }
        private void AssureWhereWhen()
        {
            if (_VO.WhereWhen == null)
            {
                _VO.WhereWhen = new WhereWhen();
            }
        }
        /// <summary>
        /// Ensures WhereWhen first and then its ObsDataLocation, because the child cannot be
        /// assigned on a null parent.
        /// </summary>
        private void AssureObsDataLocation()
        {
            AssureWhereWhen();
            if (_VO.WhereWhen.ObsDataLocation == null)
            {
                _VO.WhereWhen.ObsDataLocation = new ObsDataLocation();
            }
        }
        private void AssureWho()
        {
            if (_VO.Who == null)
            {
                _VO.Who = new Who();
            }
        }
        private void AssureWhy()
        {
            if (_VO.Why==null)
            {
                _VO.Why = new Why();
            }
        }
        private void AssureCitations()
        {
            if (_VO.Citations == null)
            {
                _VO.Citations = new Citations();
            }
        }
        /// <summary>
        /// Walks from the end so that RemoveAt never shifts an element not yet visited. Example:
        /// groups [Description, Reference, Description] with a match on Description. Index 2 is
        /// removed, index 1 is kept and index 0 is removed, leaving [Reference].
        /// </summary>
        private static void RemoveGroups<T>(IList<T> groups, Predicate<T> match)
        {
            for (int i = groups.Count - 1; i >= 0; i--)
                if (match(groups[i]))
                    groups.RemoveAt(i);
        }
        /// <summary>
        /// Copies the DateTime fields as they are, with no conversion based on its Kind. When mil
        /// is false the milliseconds are written as zero, so 12:00:00.750 becomes 12:00:00. Every
        /// caller in this class passes false.
        /// </summary>
        private XmlDateTime DateTimeToXml(DateTime t, bool mil)
        {
            return new XmlDateTime((short)t.Year, (byte)t.Month, (byte)t.Day, (byte)t.Hour, (byte)t.Minute,
                (byte)t.Second, mil?(short)t.Millisecond:(short)0, 0, 0);
        }
        /// <summary>
        /// Builds a fresh target location only when none of the five target values can be found.
        /// The first target setter on a new document therefore creates the whole frame, and later
        /// setters only fill it in. The check calls the Exists properties, which read and cache
        /// values from the model. RAExists and DecExists throw for non-degree units, and that
        /// exception reaches the calling setter. The new Location replaces any ObservationLocation
        /// already present.
        /// </summary>
        private void CreateTargetCoordsIf()
        {
            if (!RAExists && !DecExists && !CoordSystemIDExists && !ErrorRadiusExists && !ObsDateTimeExists)
            {
                AssureObsDataLocation();
                _VO.WhereWhen.ObsDataLocation.ObservationLocation = new Location();
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem = new CoordinateSystem();
                // The cached id is set here too, so CoordSystemIDExists is true from now on and
                // the next target setter does not rebuild the frame.
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem.Id = _coordSys = "UTC-FK5-GEO";
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem.Href = "ivo://STClib/CoordSys#UTC-FK5-GEO/";
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords = new Coordinates();
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Coord_system_id = "UTC-FK5-GEO";
                // Time is given the seconds unit and an empty ISOTime, which the ObsDateTime
                // setter fills. Position2D is given the degree unit and an empty value pair for RA
                // and Dec.
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Time = new Time();
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Time.Unit = Enumerations.TimeUnitTypes.S;
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Time.TimeInstant = new TimeInstant();
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Time.TimeInstant.ISOTime = new ISOTime();
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D = new Position2D();
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Unit = Enumerations.PosUnitTypes.Deg;
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Value2 = new Value2();
            }
        }
        /// <summary>
        /// Observatory counterpart of CreateTargetCoordsIf. It builds a Position3D frame under
        /// ObservatoryLocation only when no longitude, latitude, elevation or site id is known. It
        /// leaves the target coordinate system cache unchanged.
        /// </summary>
        private void CreateObsCoordsIf()
        {
            if (!ObsLongExists && !ObsLatExists && !ObsElevExists && ObsId=="") 
            {
                AssureObsDataLocation();
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation = new Location();
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoordSystem = new CoordinateSystem();
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoordSystem.Id = "UTC-GEOD-TOPO";
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoordSystem.Href = "ivo://STClib/CoordSys#UTC-GEOD-TOPO/";
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords = new Coordinates();
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Coord_system_id =  "UTC-GEOD-TOPO";
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D = new Position3D();
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3 = new Value3();
            }
        }
        /// <summary>
        /// XML text representation of VOEvent document.
        /// Setting triggers a parse.
        /// </summary>
        public string XML
        {
            // Each cached list replaces the model's groups of its kind, so entries read from the
            // model, or written by an earlier read of this property, are not duplicated.
            get
            {
                // Order matters in the shared group lists. RemoveGroups deletes a kind and the
                // loop appends it again, so rewritten kinds end up after the kinds left alone.
                // Example: a How list [Reference, Description] with only descriptions cached stays
                // [Reference, Description]. With both lists cached it becomes [Description,
                // Reference].
                if (_HowDescs != null)
                {
                    AssureHow();
                    RemoveGroups(_VO.How.How_Groups, g => g.ChoiceSelectedElement == "Description");
                    foreach (Description desc in _HowDescs)
                    {
                        How_Group group = new How_Group();
                        group.Description = desc.ToVODescription();
                        _VO.How.How_Groups.Add(group);
                    }
                }
                if (_HowRefs != null)
                {
                    AssureHow();
                    RemoveGroups(_VO.How.How_Groups, g => g.ChoiceSelectedElement == "Reference");
                    foreach (Reference r in _HowRefs)
                    {
                        How_Group group = new How_Group();
                        group.Reference = r.ToVOReference();
                        _VO.How.How_Groups.Add(group);
                    }
                }
                if (_WhatDescs != null)
                {
                    AssureWhat();
                    RemoveGroups(_VO.What.What_Groups, g => g.ChoiceSelectedElement == "Description");
                    foreach (Description desc in _WhatDescs)
                    {
                        What_Group group = new What_Group();
                        group.Description = desc.ToVODescription();
                        _VO.What.What_Groups.Add(group);
                    }
                }
                if (_WhatRefs != null)
                {
                    AssureWhat();
                    RemoveGroups(_VO.What.What_Groups, g => g.ChoiceSelectedElement == "Reference");
                    foreach (Reference r in _WhatRefs)
                    {
                        What_Group group = new What_Group();
                        group.Reference = r.ToVOReference();
                        _VO.What.What_Groups.Add(group);
                    }
                }
                // Param and Group entries follow the same remove-and-append pattern in the What
                // list, after its descriptions and references.
                if (_Params != null)
                {
                    AssureWhat();
                    RemoveGroups(_VO.What.What_Groups, g => g.ChoiceSelectedElement == "Param");
                    foreach (Parameter p in _Params)
                    {
                        What_Group group = new What_Group();
                        group.Param = p.ToVOParam();
                        _VO.What.What_Groups.Add(group);
                    }
                }
                if (_ParamGrps != null)
                {
                    AssureWhat();
                    RemoveGroups(_VO.What.What_Groups, g => g.ChoiceSelectedElement == "Group");
                    foreach (ParameterGroup g in _ParamGrps)
                    {
                        What_Group group = new What_Group();
                        group.Group = g.ToVOGroup();
                        _VO.What.What_Groups.Add(group);
                    }
                }
                // Citations kinds are rewritten in the order EventIVORN, Description, Reference,
                // so with all three lists cached they appear in that order.
                if (_CitesIvorns != null)
                {
                    AssureCitations();
                    RemoveGroups(_VO.Citations.Citations_Groups, g => g.ChoiceSelectedElement == "EventIVORN");
                    foreach (IVORN iv in _CitesIvorns)
                    {
                        Citations_Group group = new Citations_Group();
                        group.EventIVORN = iv.ToVOIvorn();
                        _VO.Citations.Citations_Groups.Add(group);
                    }
                }
                if (_CitesDescs != null)
                {
                    AssureCitations();
                    RemoveGroups(_VO.Citations.Citations_Groups, g => g.ChoiceSelectedElement == "Description");
                    foreach (Description desc in _CitesDescs)
                    {
                        Citations_Group group = new Citations_Group();
                        group.Description = desc.ToVODescription();
                        _VO.Citations.Citations_Groups.Add(group);
                    }
                }
                if (_CitesRefs != null)
                {
                    AssureCitations();
                    RemoveGroups(_VO.Citations.Citations_Groups, g => g.ChoiceSelectedElement == "Reference");
                    foreach (Reference r in _CitesRefs)
                    {
                        Citations_Group group = new Citations_Group();
                        group.Reference = r.ToVOReference();
                        _VO.Citations.Citations_Groups.Add(group);
                    }
                }
                // Inferences are a plain list rather than choice groups. The whole list is cleared
                // and refilled in cached order.
                if (_Infs != null)
                {
                    AssureWhy();
                    _VO.Why.Inferences.Clear();
                    foreach (Inference i in _Infs)
                    {
                        _VO.Why.Inferences.Add(i.ToVOInference());
                    }
                }
                // hack for broken UTC-FK5-TOPO - refer to the coord system by idref if location exists
                if (_coordSys == "UTC-FK5-TOPO")
                {
                    // The check uses the cached _coordSys. For a parsed document this is filled
                    // only after CoordSystemID, or a property that reads it, has been read. The
                    // observatory Exists calls here may read and cache values from the model.
                    // Turning Id and Href off and writing Idref changes the model itself, so later
                    // reads and serializations see the reference form.
                    if (ObsLatExists || ObsLongExists || ObsElevExists)
                    {
                        _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem.IsValidId = false;
                        _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem.IsValidHref = false;
                        _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem.Idref = "UTC-FK5-TOPO";
                    }
                }
                // The banner is switched off on the base type, not on _VO.
                XmlObjectBase.NoBanner = true;
                XmlSerializationContext c = new XmlSerializationContext();
                // The voe, xsi and xlink prefixes are fixed through the context, so the plain-text
                // replacements below match exactly these strings.
                c.NamespaceAliases.Add("voe", "http://www.ivoa.net/xml/VOEvent/v1.1");
                c.NamespaceAliases.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
                c.NamespaceAliases.Add("xlink", "http://www.w3.org/1999/xlink");
                string xml = _VO.ToXml(true,System.Xml.Formatting.Indented,EOLType.LF,c);
                // These are text edits on the serialized string and apply to every occurrence. The
                // declaration gains an encoding, the root's xlink namespace declaration is swapped
                // for the schema location, and xlink:type="simple" attributes are dropped. Each
                // ObsDataLocation start tag gets the STC default namespace plus the xlink
                // declaration taken off the root. Only a start tag with no attributes matches that
                // last edit.
                xml = xml.Replace("<?xml version=\"1.0\"?>", "<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                xml = xml.Replace("xmlns:xlink=\"http://www.w3.org/1999/xlink\"",
                    "xsi:schemaLocation=\"http://www.ivoa.net/xml/VOEvent/v1.1 http://www.ivoa.net/xml/VOEvent/VOEvent-v1.1.xsd\"");
                xml = xml.Replace(" xlink:type=\"simple\"", "");
                xml = xml.Replace("<ObsDataLocation>", "<ObsDataLocation xmlns=\"http://www.ivoa.net/xml/STC/stc-v1.30.xsd\" xmlns:xlink=\"http://www.w3.org/1999/xlink\">");
                return xml;
            }
            set
            {
                // Text containing the marker comment is parsed exactly as given. Otherwise the
                // patches run in the order written, and each one sees the output of the ones
                // before it. For example, the ISOTime repair runs before Instrument, Error2PA and
                // SpaceFrame are removed.
                string orig = value;
                // patch aliencat document if necessary
                if (!orig.Contains("<!--@@PREPATCHED@@-->"))
                {
                    // remove namespace from stc, add namespace to VOEvent, insert schemaLocation
                    orig = orig.Replace("xmlns=\"http://www.ivoa.net/xml/STC/stc-v1.30.xsd\"", "");
                    // Turns the VOEvent default namespace into the voe prefix and renames the root
                    // tags to match, the same prefix the getter writes. Text already using
                    // <voe:VOEvent does not contain "<VOEvent" and is not changed.
                    orig = orig.Replace("xmlns=\"http://www.ivoa.net/xml/VOEvent/v1.1\"", "xmlns:voe=\"http://www.ivoa.net/xml/VOEvent/v1.1\"");
                    orig = orig.Replace("<VOEvent", "<voe:VOEvent");
                    orig = orig.Replace("</VOEvent", "</voe:VOEvent");
                    // Inserts the missing space between namespace and schema file in a
                    // schemaLocation value where the two run together.
                    orig = orig.Replace("xsi:schemaLocation=\"http://www.ivoa.net/xml/VOEvent/v1.1http://www.ivoa.net/xml/VOEvent/VOEvent-v1.1.xsd\"",
                        "xsi:schemaLocation=\"http://www.ivoa.net/xml/VOEvent/v1.1 http://www.ivoa.net/xml/VOEvent/VOEvent-v1.1.xsd\"");
                    // remove empty citations
                    orig = orig.Replace("<Citations/>", "");
                    // Only the two empty spellings of Citations are removed. A Citations element
                    // with content is kept.
                    orig = orig.Replace("<Citations />", "");
                    // patch for broken coord system sent.
                    orig = orig.Replace("FK5-UTC-GEO", "UTC-FK5-GEO");
                    // patch incorrect eventids
                    orig = orig.Replace("<EventID", "<EventIVORN");
                    // Renames both start and end tags. Already correct EventIVORN tags do not
                    // contain the text "<EventID", so they are left alone.
                    orig = orig.Replace("</EventID", "</EventIVORN");
                    // remove outer name from description
                    Regex r = new Regex("<Name>\\s*(<Description>.*</Description>)\\s*</Name>", RegexOptions.Singleline);
                    // Singleline lets .* span line breaks. The match is greedy, so within one Name
                    // pair it runs from the first <Description> to the last </Description> and
                    // keeps everything in between.
                    orig = r.Replace(orig, "$1");
                    // patch wrong attribute names
                    orig = orig.Replace("units=\"", "unit=\"");
                    // These are plain substring edits. Any text containing units=" becomes unit=",
                    // and only the uppercase ID form directly after <AstroCoordSystem is changed.
                    orig = orig.Replace("<AstroCoordSystem ID=", "<AstroCoordSystem id=");
                    // fix old style itinerant sources
                    if (orig.Contains("ivorn=\"ivo://nvo.caltech.edu/voeventnet#catot"))
                    {
                        // The greedy pattern captures the text of the last ISOTime in the
                        // document. The replacement below is lazy, so each ISOTime element gets
                        // the converted time on its own and the text between them is kept.
                        r = new Regex(".*<ISOTime>(.*)</ISOTime>.*", RegexOptions.Singleline);
                        string t = r.Replace(orig, "$1");
                        // Text shorter than eight characters is left for the time checks to
                        // refuse, as any other malformed time.
                        if (!t.Contains("-") && t.Length >= 8) // e.g. missing '-' groups
                        {
                            // Takes the first eight characters as year, month and day and appends
                            // midnight. Text shaped yyyyMMdd followed by anything becomes
                            // yyyy-MM-ddT00:00:00, and any time of day in the source is dropped.
                            string ut = t.Substring(0, 4) + "-" + t.Substring(4, 2) + "-" + t.Substring(6, 2) + "T00:00:00";
                            r = new Regex("<ISOTime>(.*?)</ISOTime>", RegexOptions.Singleline);
                            orig = r.Replace(orig, "<ISOTime>" + ut + "</ISOTime>");
                        }
                    }
                    // remove source dependent content
                    r = new Regex("<Instrument>.*</Instrument>", RegexOptions.Singleline);
                    // Each of these patterns is greedy with Singleline. It deletes everything from
                    // the first opening tag to the last closing tag of that name, so the parser
                    // never sees these elements.
                    orig = r.Replace(orig, "");
                    r = new Regex("<Error2PA>.*</Error2PA>", RegexOptions.Singleline);
                    orig = r.Replace(orig, "");
                    r = new Regex("<SpaceFrame>.*</SpaceFrame>", RegexOptions.Singleline);
                    orig = r.Replace(orig, "");
                } // end aliencat patch

                // try to read with XML parser
                bool isErr = false;
                string err = "";
                try
                {
                    // Unknown attributes and elements are ignored, so content the model has no
                    // type for is skipped instead of failing the parse.
                    XmlSerializationContext context = XmlSerializationContext.Default;
                    context.IgnoreUnknownAttributes = true;
                    context.IgnoreUnknownElements = true;
                    // The cached fields (_RA, _Date, the lists and so on) are reset and the model
                    // refilled, so they are read again from the new document.
                    _coordSys = "?"; _ObsId = "";
                    _RA = _DE = _ErrorRad = _ObsLong = _ObsLat = _ObsElev = double.NaN;
                    _Date = _ObsDate = DateTime.MinValue;
                    _Desc = _WhoDesc = null; _Author = null; _WhoRef = null;
                    _HowDescs = _WhatDescs = _CitesDescs = null; _HowRefs = _WhatRefs = _CitesRefs = null;
                    _Params = null; _ParamGrps = null; _CitesIvorns = null; _Infs = null;
                    // The caches are cleared before FromXml runs, so after a failed parse they
                    // also sit at their sentinels.
                    _VO.FromXml(orig,context);
                }
                catch (Exception e)
                {
                    isErr = true;
                    // Joins the message of the exception and of each inner exception, each after
                    // the first on a new line. Only this text reaches VOEventFormatException; the
                    // exception objects are not passed on.
                    err = "Bad VOEvent message: " + e.Message;
                    while (e.InnerException != null)
                    {
                        e = e.InnerException;
                        err += "\r\n" + e.Message;
                    }
                }
                // if there were errors
                if (isErr)
                {
                    // The throw is outside the catch, so any exception from the parse reaches the
                    // caller as a VOEventFormatException. The patches above run before the try, so
                    // an exception raised by them is not converted.
                    throw new VOEventFormatException(err);
                }
            }
        }
        /// <summary>
        /// Read-only reference to the wrapped object.
        /// </summary>
        public VOEvent.VOEvent XMLModel
        {
            get
            {
                // Changes made directly on the model bypass the caches. A value already cached
                // here keeps its earlier reading until the next parse or setter.
                return _VO;
            }
        }
        /// <summary>
        /// Get/set the event IVORN.
        /// </summary>
        public string IVORN
        {
            get { return _VO.Ivorn; }
            set { _VO.Ivorn = value; }
        }
        /// <summary>
        /// Get/set the role string.
        /// </summary>
        public string Role
        {
            get { return _VO.Role.ToString(); }
            // Parsing ignores letter case, and a name that is not a member makes Enum.Parse throw.
            // The getter returns the member name as declared.
            set { _VO.Role = (Enumerations.RoleTypes)Enum.Parse(typeof(Enumerations.RoleTypes), value, true); }
        }
        /// <summary>
        /// Get/set the version string.
        /// </summary>
        public string Version
        {
            get { return _VO.Version; }
            set { _VO.Version = value; }
        }
        /// <summary>
        /// Return whether the Description element exists in the document.
        /// </summary>
        public bool DescriptionExists
        {
            get {
                // Builds the wrapper on first call and keeps it. A null model Description gives
                // false. Once cached, the result stays true until the next parse clears it.
                if (_Desc == null)
                    if (_VO.Description == null)
                        return false;
                    else
                        _Desc = new Description(_VO.Description);
                return true;
            }
        }
        /// <summary>
        /// Get/set the Description element.
        /// </summary>
        public Description Description
        {
            get {
                if (DescriptionExists)
                    return _Desc;
                throw new VOEventFormatException("Description cannot be found.");
            }
            set {
                // The cache is assigned before ToVODescription is called on the value. A null
                // value is stored, and the call on it then throws before the model is written.
                _Desc = value;
                _VO.Description = value.ToVODescription();
            }
        }
        /// <summary>
        /// Returns whether the message date has been specified.
        /// </summary>
        public bool DateExists
        {
            get
            {
                // Any exception while reading, such as a null Who section, counts as no date. The
                // value read is marked Utc without shifting it.
                if (_Date != DateTime.MinValue) return true;
                try
                {
                    if (_VO.Who.IsValidDate)
                    {
                        _Date = DateTime.SpecifyKind(_VO.Who.Date.AsUtcDateTime,DateTimeKind.Utc);
                        return true;
                    }
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Get/set the date the message was sent (Utc)
        /// </summary>
        public DateTime Date
        {
            get
            {
                if (DateExists)
                    return _Date;
                throw new VOEventFormatException("Date cannot be found.");
            }
            set
            {
                // The cache keeps the given value with its milliseconds and Kind, so Date returns
                // it unchanged. The model receives whole seconds only, which is what a reparse
                // reads back.
                _Date = value;
                AssureWho();
                _VO.Who.Date = DateTimeToXml(value, false);
            }
        }
        /// <summary>
        /// Returns whether the Why.Name element has been specified.
        /// </summary>
        public bool NameExists
        {
            get
            {
                // Name, Concept, Importance and Expires are not cached. Each read goes to the
                // model, and the exception from a missing Why section is reported as false.
                try
                {
                    return _VO.Why.IsValidName;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Get/set the Why.Name element.
        /// </summary>
        public string Name
        {
            get
            {
                if (!NameExists)
                    throw new VOEventFormatException("Name cannot be found.");
                return _VO.Why.Name;
            }
            set
            {
                // Why is created only when missing, so its other fields and inferences are kept.
                AssureWhy();
                _VO.Why.Name = value;
            }
        }
        /// <summary>
        /// Returns whether the Why.Concept element has been specified.
        /// </summary>
        public bool ConceptExists
        {
            get
            {
                try
                {
                    return _VO.Why.IsValidConcept;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Get/set the Why.Concept element.
        /// </summary>
        public string Concept
        {
            get
            {
                if (!ConceptExists)
                    throw new VOEventFormatException("Concept cannot be found.");
                return _VO.Why.Concept;
            }
            set
            {
                AssureWhy();
                _VO.Why.Concept = value;
            }
        }
        /// <summary>
        /// Returns whether the Why.Importance element has been specified.
        /// </summary>
        public bool ImportanceExists
        {
            get
            {
                try
                {
                    return _VO.Why.IsValidImportance;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Get/set the Why.Importance element.
        /// </summary>
        public float Importance
        {
            get
            {
                if (!ImportanceExists)
                    throw new VOEventFormatException("Importance cannot be found.");
                return _VO.Why.Importance;
            }
            set
            {
                AssureWhy();
                _VO.Why.Importance = value;
            }
        }
        /// <summary>
        /// Returns whether the Why.Expires element has been specified.
        /// </summary>
        public bool ExpiresExists
        {
            get
            {
                try
                {
                    return _VO.Why.IsValidExpires;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Get/set the Why.Expires element.
        /// </summary>
        public DateTime Expires
        {
            get
            {
                if (!ExpiresExists)
                    throw new VOEventFormatException("Expires cannot be found.");
                // Read from the model on every call and marked Utc without conversion. The setter
                // writes whole seconds only.
                return DateTime.SpecifyKind(_VO.Why.Expires.AsUtcDateTime, DateTimeKind.Utc);
            }
            set
            {
                AssureWhy();
                _VO.Why.Expires=DateTimeToXml(value, false);
            }
        }
        /// <summary>
        /// Return whether the author info exists in the document.
        /// </summary>
        public bool AuthorExists
        {
            get
            {
                // Existence depends only on the Who section. Once Who exists, this returns true
                // and builds the wrapper from AuthorIVORN and Author as they stand, even when
                // either is null.
                if (_VO.Who == null)
                    return false;
                if (_Author != null)
                    return true;
                _Author = new Author(_VO.Who.AuthorIVORN, _VO.Who.Author);
                return true;
            }
        }
        /// <summary>
        /// Get/set the author info.
        /// </summary>
        public Author Author
        {
            get
            {
                if (!AuthorExists)
                    throw new VOEventFormatException("Author info cannot be found.");
                return _Author;
            }
            set
            {
                _Author = value;
                // AuthorIVORN is written only when its text is not empty. An empty IVORN removes
                // any value the model already has, as the cached _Author holds none.
                if (value.IVORN.Text != "")
                {
                    AssureWho();
                    _VO.Who.AuthorIVORN = value.IVORN.ToVOIvorn();
                }
                else if (_VO.Who != null)
                    _VO.Who.AuthorIVORN = null;
                // Who is ensured again because the empty-IVORN branch does not create it.
                AssureWho();
                _VO.Who.Author = value.ToVOAuthor();
            }
        }
        /// <summary>
        /// Returns whether the observer site longitude exists.
        /// </summary>
        public bool ObsLongExists
        {
            get
            {
                // Tries the Position3D first coordinate, then a Position2D first coordinate. A
                // null anywhere on the path, or text that does not parse in invariant culture, is
                // caught as false and nothing is cached. C1 text "12.5" caches 12.5.
                if (!double.IsNaN(_ObsLong)) return true;
                // What Posn3D/MultiDoubleValue1 C1
                try
                {
                    if (_VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C1 != null)
                    {
                        _ObsLong = double.Parse(_VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C1.Text, CultureInfo.InvariantCulture);
                        return true;
                    }
                    else if (_VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position2D.Value2.C1 != null)
                    {
                        _ObsLong = double.Parse(_VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position2D.Value2.C1.Text, CultureInfo.InvariantCulture);
                        return true;
                    }
                    else
                        return false;
                }
                catch (Exception) { return false; }
            }
        }
        /// <summary>
        /// Gets/sets the observer site longitude.
        /// </summary>
        public double ObsLong
        {
            get
            {
                if (!ObsLongExists)
                    throw new VOEventFormatException("Obs Longitude cannot be found");
                return _ObsLong;
            }
            set
            {
                // Builds the observatory frame if needed, then writes the value with four decimals
                // and the degree unit. The cache keeps the exact value: 12.345678 is written as
                // "12.3457", while ObsLong returns 12.345678 until a reparse.
                CreateObsCoordsIf();
                _ObsLong = value;
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Name1 = "Long";
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C1 = new Double1();
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C1.Text = value.ToString("0.0000", CultureInfo.InvariantCulture);
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C1.Pos_unit = Enumerations.PosUnitTypes.Deg;
            }
        }
        /// <summary>
        /// Returns whether the observer site latitude exists.
        /// </summary>
        public bool ObsLatExists
        {
            get
            {
                // Same path and fallback as longitude, using the second coordinate.
                if (!double.IsNaN(_ObsLat)) return true;
                // What Posn3D/MultiDoubleValue1 C2
                try
                {
                    if (_VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C2 != null)
                    {
                        _ObsLat = double.Parse(_VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C2.Text, CultureInfo.InvariantCulture);
                        return true;
                    }
                    else if (_VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position2D.Value2.C2 != null)
                    {
                        _ObsLat = double.Parse(_VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position2D.Value2.C2.Text, CultureInfo.InvariantCulture);
                        return true;
                    }
                    else
                        return false;
                }
                catch (Exception) { return false; }

            }
        }
        /// <summary>
        /// Gets/sets the observer site latitude.
        /// </summary>
        public double ObsLat
        {
            get
            {
                if (!ObsLatExists)
                    throw new VOEventFormatException("Obs Latitude cannot be found");
                return _ObsLat;
            }
            set
            {
                // Written like longitude: four decimals, degree unit, Name2 "Lat" and the second
                // coordinate.
                CreateObsCoordsIf();
                _ObsLat = value;
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Name2 = "Lat";
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C2 = new Double1();
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C2.Text = value.ToString("0.0000", CultureInfo.InvariantCulture);
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C2.Pos_unit = Enumerations.PosUnitTypes.Deg;
            }
        }
        /// <summary>
        /// Returns whether the observer site elevation exists.
        /// </summary>
        public bool ObsElevExists
        {
            get
            {
                // Only Position3D carries an elevation, so there is no Position2D fallback here.
                if (!double.IsNaN(_ObsElev)) return true;
                // What Posn3D/MultiDoubleValue1 C3
                try
                {
                    if (_VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C3 != null)
                    {
                        _ObsElev = double.Parse(_VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C3.Text, CultureInfo.InvariantCulture);
                        return true;
                    }
                    else
                        return false;
                }
                catch (Exception) { return false; }

            }
        }
        /// <summary>
        /// Gets/sets the observer site elevation.
        /// </summary>
        public double ObsElev
        {
            get
            {
                if (!ObsElevExists)
                    throw new VOEventFormatException("Obs Elevation cannot be found.");
                return _ObsElev;
            }
            set
            {
                // Elevation is written with one decimal and the metre unit, so 1234.56 becomes
                // "1234.6". The cache keeps the exact value.
                CreateObsCoordsIf();
                _ObsElev = value;
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Name3 = "Elev";
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C3 = new Double1();
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C3.Text = value.ToString("0.0", CultureInfo.InvariantCulture);
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C3.Pos_unit = Enumerations.PosUnitTypes.M;
            }
        }
        /// <summary>
        /// Gets/sets the observer site name.
        /// </summary>
        public string ObsId
        {
            get
            {
                // Returns only the cached value, which only the setter sets and a parse clears. An
                // observatory id present in a parsed document is not reported here.
                return _ObsId;
            }
            set
            {
                // An empty string is refused because "" is the value CreateObsCoordsIf treats as
                // no id. Storing it would make the id look unset.
                if (value == "")
                {
                    throw new VOEventFormatException("Obs ID cannot be set to an empty string.");
                }
                CreateObsCoordsIf();
                _ObsId = value;
                _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.Id = value;     
            }
        }
        /// <summary>
        /// Returns whether the target RA exists.
        /// Deg only.
        /// </summary>
        public bool RAExists
        {
            get 
            { 
                // The unit defaults to degrees when Position2D has none. The column is picked by
                // name: Name1 "RA" reads C1, otherwise Name2 "RA" reads C2, and with neither name
                // present C1 is assumed. If names are present but neither is "RA", the result is
                // false.
                if (!double.IsNaN(_RA))
                    return true;
                ALRINO.Scheduler.VOEvent.Enumerations.PosUnitTypes u=ALRINO.Scheduler.VOEvent.Enumerations.PosUnitTypes.Deg;
                try
                {
                    Position2D p2d = _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D;
                    if (p2d.IsValidUnit)
                        u = p2d.Unit;
                    if (p2d.IsValidName1 && p2d.Name1 == "RA")
                        _RA = double.Parse(p2d.Value2.C1.Text, CultureInfo.InvariantCulture);
                    else if (p2d.IsValidName2 && p2d.Name2 == "RA")
                        _RA = double.Parse(p2d.Value2.C2.Text, CultureInfo.InvariantCulture);
                    else if (!p2d.IsValidName1 && !p2d.IsValidName2)
                        _RA = double.Parse(p2d.Value2.C1.Text, CultureInfo.InvariantCulture);
                    else
                        return false;
                }
                catch (Exception) { return false; }
                // The unit check comes after the parse, so the value read in another unit is
                // dropped from the cache again and every call refuses it.
                if (u != ALRINO.Scheduler.VOEvent.Enumerations.PosUnitTypes.Deg)
                {
                    _RA = double.NaN;
                    throw new VOEventFormatException("Coordinates in " + u.ToString() + " are not supported.");
                }
                return true;
            }
        }
        /// <summary>
        /// Gets/sets the target RA (J2000 deg)
        /// </summary>
        public double RA
        {
            get
            {
                if (RAExists)
                    return _RA;
                throw new VOEventFormatException("RA cannot be found.");
            }
            set
            {
                CreateTargetCoordsIf();
                // RA goes to C1 under Name1 "RA" with six decimals. 10.1234567 is written as
                // "10.123457" while the cache keeps the full value. The degree unit comes from
                // CreateTargetCoordsIf when it builds the frame.
                _RA = value;
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Name1 = "RA";
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Value2.C1= new Double1();
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Value2.C1.Text = value.ToString("0.000000", CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Returns whether the target Dec exists.
        /// Deg only.
        /// </summary>
        public bool DecExists
        {
            get {
                if (!double.IsNaN(_DE))
                    return true;
                // Mirrors RAExists with "Dec". With no names present, C2 is assumed, so an unnamed
                // pair reads as RA in C1 and Dec in C2, the same layout the setters write.
                ALRINO.Scheduler.VOEvent.Enumerations.PosUnitTypes u = ALRINO.Scheduler.VOEvent.Enumerations.PosUnitTypes.Deg;
                try
                {
                    Position2D p2d = _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D;
                    if (p2d.IsValidUnit)
                        u = p2d.Unit;
                    if (p2d.IsValidName1 && p2d.Name1 == "Dec")
                        _DE = double.Parse(p2d.Value2.C1.Text, CultureInfo.InvariantCulture);
                    else if (p2d.IsValidName2 && p2d.Name2 == "Dec")
                        _DE = double.Parse(p2d.Value2.C2.Text, CultureInfo.InvariantCulture);
                    else if (!p2d.IsValidName1 && !p2d.IsValidName2)
                        _DE = double.Parse(p2d.Value2.C2.Text, CultureInfo.InvariantCulture);
                    else 
                        return false;
                }
                catch (Exception) { return false; }
                // As for RA, the value read in another unit is not kept cached.
                if (u != ALRINO.Scheduler.VOEvent.Enumerations.PosUnitTypes.Deg)
                {
                    _DE = double.NaN;
                    throw new VOEventFormatException("Coordinates in "+u.ToString()+" are not supported.");
                }
                return true;
            }
        }
        /// <summary>
        /// Gets/sets the target declination (J2000 deg)
        /// </summary>
        public double Dec
        {
            get
            {
                if (DecExists)
                    return _DE;
                throw new VOEventFormatException("Dec cannot be found.");
            }
            set
            {
                CreateTargetCoordsIf();
                // Dec goes to C2 under Name2 "Dec" with six decimals. The cache keeps the exact
                // value.
                _DE = value;
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Name2 = "Dec";
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Value2.C2 = new Double1();
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Value2.C2.Text = value.ToString("0.000000", CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Returns whether the target error radius exists.
        /// </summary>
        public bool ErrorRadiusExists
        {
            get {
                // The radius gets no unit check. Any Error2Radius text that parses in invariant
                // culture is accepted and cached.
                if (!double.IsNaN(_ErrorRad))
                    return true;
                try
                {
                    Position2D p2d = _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D;
                    if (p2d.Error2Radius == null)
                        return false;
                    _ErrorRad = double.Parse(p2d.Error2Radius.Text, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (Exception) { return false; }
            }
        }
        /// <summary>
        /// Gets/sets the target error radius (deg).
        /// </summary>
        public double ErrorRadius
        {
            get {
                if (ErrorRadiusExists)
                    return _ErrorRad;
                throw new VOEventFormatException("Error2Radius cannot be found.");
            }
            set {
                CreateTargetCoordsIf();
                // The radius is written with four decimals, so 0.00005 or less is stored as
                // "0.0000" in the model while the cache holds the exact value.
                _ErrorRad = value;
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Error2Radius = new Double1();
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Error2Radius.Text = value.ToString("0.0000", CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Returns whether the target coordinate system id exists.
        /// </summary>
        public bool CoordSystemIDExists
        {
            get {
                // Sources are tried in order: the target AstroCoordSystem id, the target
                // AstroCoords system id, then the observatory AstroCoords system id. A null on an
                // earlier path throws out of the whole search with false, so a missing
                // ObservationLocation also skips the observatory fallback.
                if (_coordSys!="?")
                    return true;
                try
                {
                    if (_VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem.IsValidId)
                    {
                        _coordSys = _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem.Id;
                        return true;
                    }
                    else if (_VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Coord_system_id != null)
                    {
                        _coordSys = _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Coord_system_id;
                        return true;
                    }
                    else if (_VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Coord_system_id != null)
                    {
                        _coordSys = _VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Coord_system_id;
                        return true;
                    }
                }
                catch (Exception) { }
                return false; 
            }
        }
        /// <summary>
        /// Gets/sets the target coordinate system id (i.e. "UTC-FK5-GEO").
        /// </summary>
        public string CoordSystemID
        {
            get
            {
                if (CoordSystemIDExists)
                    return _coordSys;
                throw new VOEventFormatException("CoordSystemID cannot be found.");
            }
            set
            {
                CreateTargetCoordsIf();
                // The id is written to the cache, the system Id, the Href and the coordinates'
                // system id, so every source CoordSystemIDExists checks agrees. The Href here is
                // the catalogue prefix followed by the id, with no trailing slash.
                _coordSys = value;
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem.Id = value;
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem.Href = "ivo://STClib/CoordSys#"+value;
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Coord_system_id = value;
            }
        }
        /// <summary>
        /// Returns whether the observed data DateTime exists.
        /// </summary>
        public bool ObsDateTimeExists
        {
            get 
            {
                // Any non-MinValue cache counts as present, including a value set through
                // ObsDateTime.
                if (_ObsDate != DateTime.MinValue)
                    return true;
                // this code doesn't fully validate ISO8601, only supported time system,
                // format and units are checked - input for Date is assumed to be close
                // to UTC.
                string tsys = CoordSystemIDExists ? CoordSystemID.Substring(0, 3) : "UTC";
                if (tsys != "UTC") return false;
                double jd=0;
                TimeInstant ti;
                try
                {
                    ti = _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Time.TimeInstant;
                    if (ti.ISOTime != null)
                    {
                        _ObsDate = DateTime.SpecifyKind(Conversions.datetimeFromString(ti.ISOTime.Text, WhitespaceUtils.WhitespaceRule.Preserve).AsUtcDateTime, DateTimeKind.Utc);
                        return true;
                    }
                    if (ti.JDTime != null)
                        jd = double.Parse(ti.JDTime.Text, CultureInfo.InvariantCulture);
                    else if (ti.MJDTime != null)
                        jd=double.Parse(ti.MJDTime.Text, CultureInfo.InvariantCulture)+2400000.5;
                    else return false;
                }
                catch (Exception) { return false; }
                // convert jd to datetime ticks, relative to 2000-01-01T00:00:00.
                long ticks = (long)(630822816000000000 + TimeSpan.TicksPerDay * (jd - 2451544.5));
                // Example: MJD 51544.5 gives JD 2451545.0, half a day after 2451544.5, so ticks =
                // 630822816000000000 + 0.5 × 864000000000, which is noon on the base day in UTC.
                // The cast truncates any fraction of a tick.
                _ObsDate = DateTime.SpecifyKind(new DateTime(ticks), DateTimeKind.Utc);
                return true; 
            }
        }
        /// <summary>
        /// Gets/sets the observed data timestamp.
        /// </summary>
        public DateTime ObsDateTime
        {
            get
            {
                if (ObsDateTimeExists)
                    return _ObsDate;
                throw new VOEventFormatException("TimeInstant cannot be found or is unsupported type/format.");
            }
            set
            {
                CreateTargetCoordsIf();
                // The cache keeps the given value with its milliseconds. The ISOTime text holds
                // whole seconds only.
                _ObsDate = value;
                // CreateTargetCoordsIf builds the path only when no target field exists. A document
                // parsed with a JD or MJD time has no ISOTime, so one is made; it is read first.
                if (_VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Time.TimeInstant.ISOTime == null)
                    _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Time.TimeInstant.ISOTime = new ISOTime();
                _VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Time.TimeInstant.ISOTime.Text =
                    DateTimeToXml(value, false).ToString();
            }
        }
        /// <summary>
        /// Returns whether the Who.Description element exists in the document.
        /// </summary>
        public bool WhoDescriptionExists
        {
            get
            {
                // Cached like Description: built from the model once, and false when Who or its
                // Description is null.
                if (_WhoDesc != null)
                    return true;
                if (_VO.Who == null || _VO.Who.Description == null)
                    return false;
                _WhoDesc = new Description(_VO.Who.Description);
                return true;
            }
        }
        /// <summary>
        /// Get/set the Who-Description element.
        /// </summary>
        public Description WhoDescription
        {
            get
            {
                if (WhoDescriptionExists)
                    return _WhoDesc;
                throw new VOEventFormatException("WhoDescription cannot be found.");
            }
            set
            {
                // The cache is set before Who is ensured and the model element is written. A null
                // value therefore ends in an exception from the call on it.
                _WhoDesc = value;
                AssureWho();
                _VO.Who.Description = value.ToVODescription();
            }
        }
        /// <summary>
        /// Returns whether the Who.Reference element exists in the document.
        /// </summary>
        public bool WhoReferenceExists
        {
            get
            {
                // Same caching rule as WhoDescriptionExists, applied to the Who Reference.
                if (_WhoRef != null)
                    return true;
                if (_VO.Who == null || _VO.Who.Reference == null)
                    return false;
                _WhoRef = new Reference(_VO.Who.Reference);
                return true;
            }
        }
        /// <summary>
        /// Get/set the Who-Reference element.
        /// </summary>
        public Reference WhoReference
        {
            get
            {
                if (WhoReferenceExists)
                    return _WhoRef;
                throw new VOEventFormatException("Who-Reference cannot be found.");
            }
            set
            {
                _WhoRef= value;
                AssureWho();
                _VO.Who.Reference = value.ToVOReference();
            }
        }
        /// <summary>
        /// Gets/sets list of Description elements in How section.
        /// </summary>
        public List<Description> HowDescriptions
        {
            // Each list is built lazily from the model on first read and then owned here. Changes
            // to the list affect XML only through the XML getter.
            get
            {
                // Only groups whose chosen element is Description are copied, in model order.
                // Other kinds stay in the model untouched.
                if (_HowDescs != null)
                    return _HowDescs;
                _HowDescs = new List<Description>();
                if (_VO.How != null && _VO.How.How_Groups != null)
                {
                    foreach (How_Group g in _VO.How.How_Groups)
                    {
                        if (g.ChoiceSelectedElement == "Description")
                            _HowDescs.Add(new Description(g.Description));
                    }
                }
                return _HowDescs;
            }
            set
            {
                // Assigning null drops the cache. The next read then rebuilds from the model, and
                // the XML getter leaves How descriptions as they are.
                _HowDescs = value;
            }
        }
        /// <summary>
        /// Gets/sets list of Reference elements in How section.
        /// </summary>
        public List<Reference> HowReferences
        {
            get
            {
                if (_HowRefs != null)
                    return _HowRefs;
                // Only Reference groups are copied, in model order.
                _HowRefs = new List<Reference>();
                if (_VO.How != null && _VO.How.How_Groups != null)
                {
                    foreach (How_Group g in _VO.How.How_Groups)
                    {
                        if (g.ChoiceSelectedElement == "Reference")
                            _HowRefs.Add(new Reference(g.Reference));
                    }
                }
                return _HowRefs;
            }
            set
            {
                _HowRefs = value;
            }
        }
        /// <summary>
        /// Gets/sets list of Description elements in What section.
        /// </summary>
        public List<Description> WhatDescriptions
        {
            get
            {
                if (_WhatDescs != null)
                    return _WhatDescs;
                // Only What groups holding a Description are copied, in model order. References,
                // params and groups are read by their own properties.
                _WhatDescs = new List<Description>();
                if (_VO.What != null && _VO.What.What_Groups != null)
                {
                    foreach (What_Group g in _VO.What.What_Groups)
                    {
                        if (g.ChoiceSelectedElement == "Description")
                            _WhatDescs.Add(new Description(g.Description));
                    }
                }
                return _WhatDescs;
            }
            set
            {
                _WhatDescs = value;
            }
        }
        /// <summary>
        /// Gets/sets list of Reference elements in What section.
        /// </summary>
        public List<Reference> WhatReferences
        {
            get
            {
                if (_WhatRefs != null)
                    return _WhatRefs;
                _WhatRefs = new List<Reference>();
                if (_VO.What != null && _VO.What.What_Groups != null)
                {
                    foreach (What_Group g in _VO.What.What_Groups)
                    {
                        if (g.ChoiceSelectedElement == "Reference")
                            _WhatRefs.Add(new Reference(g.Reference));
                    }
                }
                return _WhatRefs;
            }
            set
            {
                _WhatRefs = value;
            }
        }
        /// <summary>
        /// Gets/sets list of Param elements in What section.
        /// </summary>
        public List<Parameter> Parameters
        {
            get
            {
                if (_Params != null)
                    return _Params;
                // Only Param groups are copied, each wrapped in a Parameter, in model order.
                _Params = new List<Parameter>();
                if (_VO.What != null && _VO.What.What_Groups != null)
                {
                    foreach (What_Group g in _VO.What.What_Groups)
                    {
                        if (g.ChoiceSelectedElement == "Param")
                        {
                            _Params.Add(new Parameter(g.Param));
                        }
                    }
                }
                return _Params;
            }
            set
            {
                _Params = value;
            }
        }
        /// <summary>
        /// Gets/sets list of Group elements in What section.
        /// </summary>
        public List<ParameterGroup> ParameterGroups
        {
            get
            {
                if (_ParamGrps != null)
                    return _ParamGrps;
                _ParamGrps = new List<ParameterGroup>();
                if (_VO.What != null && _VO.What.What_Groups != null)
                {
                    foreach (What_Group g in _VO.What.What_Groups)
                    {
                        if (g.ChoiceSelectedElement == "Group")
                        {
                            // ParameterGroup receives the whole What_Group rather than only its
                            // Group element.
                            _ParamGrps.Add(new ParameterGroup(g));
                        }
                    }
                }
                return _ParamGrps;
            }
            set
            {
                _ParamGrps = value;
            }
        }
        /// <summary>
        /// Gets/sets list of EventIVORN in citations section.
        /// </summary>
        public List<IVORN> CitationsIvorns
        {
            get
            {
                if (_CitesIvorns != null)
                    return _CitesIvorns;
                // Only EventIVORN groups of Citations are copied. With no Citations section the
                // list starts empty and is owned here from then on.
                _CitesIvorns = new List<IVORN>();
                if (_VO.Citations != null && _VO.Citations.Citations_Groups != null)
                {
                    foreach (Citations_Group g in _VO.Citations.Citations_Groups)
                    {
                        if (g.ChoiceSelectedElement == "EventIVORN")
                        {
                            _CitesIvorns.Add(new IVORN(g.EventIVORN));
                        }
                    }
                }
                return _CitesIvorns;
            }
            set
            {
                _CitesIvorns = value;
            }
        }
        /// <summary>
        /// Gets/sets list of Description elements in Citations section.
        /// </summary>
        public List<Description> CitationsDescriptions
        {
            get
            {
                if (_CitesDescs != null)
                    return _CitesDescs;
                // Only Citations groups holding a Description are copied, in model order.
                _CitesDescs = new List<Description>();
                if (_VO.Citations != null && _VO.Citations.Citations_Groups != null)
                {
                    foreach (Citations_Group g in _VO.Citations.Citations_Groups)
                    {
                        if (g.ChoiceSelectedElement == "Description")
                            _CitesDescs.Add(new Description(g.Description));
                    }
                }
                return _CitesDescs;
            }
            set
            {
                _CitesDescs = value;
            }
        }
        /// <summary>
        /// Gets/sets list of Reference elements in Citations section.
        /// </summary>
        public List<Reference> CitationsReferences
        {
            get
            {
                if (_CitesRefs != null)
                    return _CitesRefs;
                // Only Citations groups holding a Reference are copied, in model order.
                _CitesRefs = new List<Reference>();
                if (_VO.Citations != null && _VO.Citations.Citations_Groups != null)
                {
                    foreach (Citations_Group g in _VO.Citations.Citations_Groups)
                    {
                        if (g.ChoiceSelectedElement == "Reference")
                            _CitesRefs.Add(new Reference(g.Reference));
                    }
                }
                return _CitesRefs;
            }
            set { _CitesRefs = value; }
        }
        /// <summary>
        /// Gets/sets list of Inference elements in document.
        /// </summary>
        public List<Inference> Inferences
        {
            get
            {
                if (_Infs != null) return _Infs;
                // Read straight from Why.Inferences, with no choice filtering. With no Why section
                // the list starts empty and is owned here.
                _Infs = new List<Inference>();
                if (_VO.Why != null && _VO.Why.Inferences != null)
                {
                    foreach (VOEvent.Inference i in _VO.Why.Inferences)
                    {
                        _Infs.Add(new Inference(i));
                    }
                }
                return _Infs;
            }
            // Assigning null drops the cache. The next read rebuilds it from the model, and the
            // XML getter leaves Why.Inferences as parsed.
            set { _Infs = value; }
        }

    }

}
