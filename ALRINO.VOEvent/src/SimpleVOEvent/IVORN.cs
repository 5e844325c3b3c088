namespace ALRINO.Scheduler.SimpleVOEvent
{
    /// <summary>
    /// An IVORN element (AuthorIVORN or a cited EventIVORN): the IVORN and, for a citation, how
    /// it is cited ("followup", "supersedes", "retraction").
    /// </summary>
    public class IVORN
    {
        public string Text;
        public string Cite;

        public IVORN(string ivorn, string cite)
        {
            Text = ivorn;
            Cite = cite;
        }

        public IVORN(VOEvent.EventIVORN e)
        {
            Text = e == null ? "" : e.Text.Trim();
            Cite = e != null && e.IsValidCite ? e.Cite : "";
        }

        public VOEvent.EventIVORN ToVOIvorn()
        {
            VOEvent.EventIVORN e = new VOEvent.EventIVORN();
            e.Text = Text;
            if (Cite != "")
                e.Cite = Cite;
            return e;
        }
    }
}
