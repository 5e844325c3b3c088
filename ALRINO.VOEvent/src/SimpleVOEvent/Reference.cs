/*
 * Converts a VOEvent Reference to plain strings and back. Name and type become "" when absent and
 * are written back only when non-empty, while the URI is copied unchanged in both directions.
 */
namespace ALRINO.Scheduler.SimpleVOEvent
{
    /// <summary>
    /// A Reference element: name, type (e.g. "url") and URI.
    /// </summary>
    public class Reference
    {
        public string Name, Type, URI;

        public Reference(string name, string type, string uri)
        {
            Name = name;
            Type = type;
            URI = uri;
        }

        public Reference(VOEvent.Reference r)
        {
            Name = r.IsValidName ? r.Name : "";
            Type = r.IsValidType ? r.Type : "";
            URI = r.Uri;
        }

        public VOEvent.Reference ToVOReference()
        {
            VOEvent.Reference r = new VOEvent.Reference();
            r.Uri = URI;
            if (Type != "") r.Type = Type;
            if (Name != "") r.Name = Name;
            return r;
        }
    }
}
