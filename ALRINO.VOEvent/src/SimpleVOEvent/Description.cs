/*
 * Holds a description's text and format, copied from a VOEvent.Description model or given
 * directly, and turns them back into a new model object on request.
 */
namespace ALRINO.Scheduler.SimpleVOEvent
{
    /// <summary>
    /// A Description element: its text and format.
    /// </summary>
    public class Description
    {
        public string Text;
        public string Format;

        public Description(string text, string format)
        {
            Text = text;
            Format = format;
        }

        public Description(VOEvent.Description d)
        {
            Text = d.Text;
            Format = d.Format;
        }

        /// <summary>
        /// Each call builds a new model object, so later changes to these fields do not reach one
        /// returned earlier.
        /// </summary>
        public VOEvent.Description ToVODescription()
        {
            VOEvent.Description d = new VOEvent.Description();
            d.Text = Text;
            d.Format = Format;
            return d;
        }
    }
}
