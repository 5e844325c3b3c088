/*
 * Converts between the VOEvent binding's Author element and a plain object of strings, using ""
 * for any absent value. Reading copies only the fields whose IsValid flag is set and accepts a
 * null Author. Writing sets only the non-empty fields, so a field that was absent stays absent
 * after a round trip.
 */
namespace ALRINO.Scheduler.SimpleVOEvent
{
    /// <summary>
    /// The author of a message: its IVORN and the Author element's fields ("" when absent).
    /// </summary>
    public class Author
    {
        public IVORN IVORN;
        public string Title, ShortName, LogoURL, ContactName, ContactEmail, ContactPhone, Contributor;

        public Author(IVORN ivorn, string title, string shortName, string logoURL, string contactName,
            string contactEmail, string contactPhone, string contributor)
        {
            IVORN = ivorn;
            Title = title;
            ShortName = shortName;
            LogoURL = logoURL;
            ContactName = contactName;
            ContactEmail = contactEmail;
            ContactPhone = contactPhone;
            Contributor = contributor;
        }

        public Author(VOEvent.EventIVORN ivorn, VOEvent.Author a)
        {
            // The IVORN comes from the separate EventIVORN argument, not from the Author element;
            // a null a leaves every text field "".
            IVORN = new IVORN(ivorn);
            Title = a != null && a.IsValidTitle ? a.Title : "";
            ShortName = a != null && a.IsValidShortName ? a.ShortName : "";
            LogoURL = a != null && a.IsValidLogoURL ? a.LogoURL : "";
            ContactName = a != null && a.IsValidContactName ? a.ContactName : "";
            ContactEmail = a != null && a.IsValidContactEmail ? a.ContactEmail : "";
            ContactPhone = a != null && a.IsValidContactPhone ? a.ContactPhone : "";
            Contributor = a != null && a.IsValidContributor ? a.Contributor : "";
        }

        public VOEvent.Author ToVOAuthor()
        {
            // An Author with no non-empty field yields an empty element, and IVORN is not written
            // here.
            VOEvent.Author a = new VOEvent.Author();
            if (Title != "") a.Title = Title;
            if (ShortName != "") a.ShortName = ShortName;
            if (LogoURL != "") a.LogoURL = LogoURL;
            if (ContactName != "") a.ContactName = ContactName;
            if (ContactEmail != "") a.ContactEmail = ContactEmail;
            if (ContactPhone != "") a.ContactPhone = ContactPhone;
            if (Contributor != "") a.Contributor = Contributor;
            return a;
        }
    }
}
