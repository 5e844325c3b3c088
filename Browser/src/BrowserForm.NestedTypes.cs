using System;
using System.Linq;
using System.Xml.XPath;
using System.Windows.Forms;

using static ALRINO.Scheduler.Database;
using ALRINO;
using ALRINO.Profile;
using ALRINO.Scheduler.Controls;
using ALRINO.Scheduler.Interfaces;

using ALRINO.ACP;

namespace ALRINO.Scheduler
{
    public partial class BrowserForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every renewal request is answered with the full RenewalTime, so a lease stays alive as
        /// long as this sponsor remains registered and reachable.
        /// </summary>
        public class RemoteSponsor : System.Runtime.Remoting.Lifetime.ClientSponsor, System.Runtime.Remoting.Lifetime.ISponsor
        {
            System.TimeSpan System.Runtime.Remoting.Lifetime.ISponsor.Renewal(
                 System.Runtime.Remoting.Lifetime.ILease lease)
            {
                return this.RenewalTime;
            }
        }

        public class DBChangeEventSink : RemotableChangeEventSink
        {
            protected override void InternalChangeEvent(object sender, ChangeEventArgs e)
            {
                // Add this event to the queue for the list of pending Change Events.
                // (This routine is called in a secondary thread because it is a delegate
                // called by server.  It is not safe to update the Scheduler's appartment
                // based UI elements from here.
                lock (BrowserForm.frmMain.m_PndChgEvts.SyncRoot)
                {
                    // Whatever code drains m_PndChgEvts must lock the same SyncRoot, or it can
                    // race with server threads adding here.
                    BrowserForm.frmMain.m_PndChgEvts.Add(e);
                }
            }
        }

        /// <summary>
        /// enum for describing the type of a node.
        /// </summary>
        private enum NodeType
        {
            Root,
            Project,
            Plan,
            Observation,
            ImageSet,
            User
        }

        /// <summary>
        /// Class for holding values to fill comboboxes or selection list boxes.
        /// </summary>
        public class NameValue
        {
            private string m_Name;  // The descriptive name
            private int m_Value;    // The value for the name.

            public NameValue(string n, int v)
            {
                m_Name = n;
                m_Value = v;
            }

            public string Name
            {
                get { return m_Name; }
            }
            public int Value
            {
                get { return m_Value; }
            }

            /// <summary>
            /// This returns the number, not Name, so a list control that shows ToString displays
            /// the value unless its DisplayMember is set to Name.
            /// </summary>
            public override string ToString()
            {
                return m_Value.ToString();
            }

        }

    }
}
