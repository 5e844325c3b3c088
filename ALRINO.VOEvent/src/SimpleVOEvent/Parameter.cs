/*
 * Mirrors the VOEvent Param, Group and Inference bindings as plain objects and converts them both
 * ways. For Params and Groups, absent values become "", and the ToVO methods set only non-empty
 * values, so absence survives a round trip but an explicit empty value does not. ParameterGroup
 * builds its lists from the Group inside a What_Group and writes them back in the order Params,
 * Descriptions, References. Inference keeps a clone of the binding object and returns a fresh
 * clone on each read.
 */
using System.Collections.Generic;

namespace ALRINO.Scheduler.SimpleVOEvent
{
    /// <summary>
    /// A Param element: name, UCD, value, unit and utype ("" when absent).
    /// </summary>
    public class Parameter
    {
        public string Name, UCD, Value, Unit, Utype;

        public Parameter(string name, string ucd, string value, string unit, string utype)
        {
            Name = name;
            UCD = ucd;
            Value = value;
            Unit = unit;
            Utype = utype;
        }

        public Parameter(VOEvent.Param p)
        {
            // Each field falls back to "" when its IsValid flag is false, since reading an absent
            // value from the binding throws.
            Name = p.IsValidName ? p.Name : "";
            UCD = p.IsValidUcd ? p.Ucd : "";
            Value = p.IsValidValue ? p.Value : "";
            Unit = p.IsValidUnit ? p.Unit : "";
            Utype = p.IsValidUtype ? p.Utype : "";
        }

        public VOEvent.Param ToVOParam()
        {
            VOEvent.Param p = new VOEvent.Param();
            // Writing only non-empty values leaves an unset attribute absent rather than written
            // as an empty string.
            if (Name != "") p.Name = Name;
            if (UCD != "") p.Ucd = UCD;
            if (Value != "") p.Value = Value;
            if (Unit != "") p.Unit = Unit;
            if (Utype != "") p.Utype = Utype;
            return p;
        }
    }

    /// <summary>
    /// A Group element of the What section: its name and type, and the Params, Descriptions and
    /// References it holds.
    /// </summary>
    public class ParameterGroup
    {
        public string Name, Type;
        public List<Parameter> Parameters;
        public List<Description> Descriptions;
        public List<Reference> References;

        public ParameterGroup(string name, string type, List<Parameter> parameters, List<Description> descriptions, List<Reference> references)
        {
            Name = name;
            Type = type;
            // Null lists become empty ones, so the other members can iterate and add without null
            // checks.
            Parameters = parameters ?? new List<Parameter>();
            Descriptions = descriptions ?? new List<Description>();
            References = references ?? new List<Reference>();
        }

        public ParameterGroup(VOEvent.What_Group g)
            : this(g.Group.IsValidname ? g.Group.name : "", g.Group.IsValidtype ? g.Group.type : "", null, null, null)
        {
            foreach (VOEvent.Param p in g.Group.Param)
                Parameters.Add(new Parameter(p));
            foreach (VOEvent.Description d in g.Group.Description)
                Descriptions.Add(new Description(d));
            foreach (VOEvent.Reference r in g.Group.Reference)
                References.Add(new Reference(r));
        }

        public VOEvent.Group ToVOGroup()
        {
            VOEvent.Group g = new VOEvent.Group();
            if (Name != "") g.name = Name;
            if (Type != "") g.type = Type;
            foreach (Parameter p in Parameters)
                g.Param.Add(p.ToVOParam());
            foreach (Description d in Descriptions)
                g.Description.Add(d.ToVODescription());
            foreach (Reference r in References)
                g.Reference.Add(r.ToVOReference());
            return g;
        }
    }

    /// <summary>
    /// An Inference of the Why section, kept as read.
    /// </summary>
    public class Inference
    {
        private VOEvent.Inference _Inf;

        public Inference(VOEvent.Inference i)
        {
            // Keeps a clone of i rather than the object passed in.
            _Inf = (VOEvent.Inference)i.Clone();
        }

        public VOEvent.Inference ToVOInference()
        {
            // Hands out a new clone on each call rather than the stored object.
            return (VOEvent.Inference)_Inf.Clone();
        }
    }
}
