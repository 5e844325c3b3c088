/*
 * Runs a background worker that turns finished plans into follow-up VOEvent messages. The
 * constructor takes the database, the shared change-event list, the tray icon, the form, the
 * scheduler and the configuration from the main form. Start launches AlerterThread, which takes
 * change events one at a time from that list under a lock. For a plan that is Failed or Completed
 * and whose project has a received VOEvent file, it calls SendVoAlert. SendVoAlert lists the
 * plan's completed image files and reads each file's header into parameter groups. It writes the
 * resulting XML, signed if configured, to a sent folder, optionally sends it over TCP, and reports
 * through log entries and tray balloons posted to the form's thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Web;

using ALRINO.Scheduler.Interfaces;

using ALRINO.Network;
using ALRINO.Scheduler.SimpleVOEvent;

namespace ALRINO.Scheduler
{
    public class Alerter
    {
        // Our own constants
        public enum AlerterMode
        {
            /// <summary>
            /// Only Live gives the "observation" role in SendVoAlert, which reads this mode from
            /// the configuration's CompletionAlertMode; Test and Disabled both give "test" there.
            /// </summary>
            Disabled = 0,
            Test = 1,
            Live = 2
        }

        // Our own storage
        private Database c_DB = null;
        /// <summary>
        /// This is the same list object as the main form's pending change events, and the list
        /// itself is the lock object, so any code that adds to it must lock the list as
        /// AlerterThread does.
        /// </summary>
        private List<Database.ChangeEventArgs> c_ChgEvtQueue = null;
        private NotifyIcon c_ntiTray = null;
        /// <summary>
        /// Holds the main form as a Control, used only by ShowTrayBalloon to move balloon calls
        /// onto the form's thread.
        /// </summary>
        private Control c_Form = null;
        private Thread c_AlerterThread;
        private ISchedulerRemote c_Sch = null;
        private RcvrConfig c_Conf = null;
        /// <summary>
        /// This bool is copied once at construction, so a later change to the form's EnableNetwork
        /// does not reach an existing Alerter.
        /// </summary>
        private bool c_SendToNetwork = false;

        public Alerter(MainForm rcvr)
        {
            // Get what we need from the handler
            c_DB = rcvr.DB;
            c_ChgEvtQueue = rcvr.PendingChangeEvents;
            c_ntiTray = rcvr.TrayIcon;
            c_Form = rcvr;
            c_Sch = rcvr.Scheduler;
            c_Conf = rcvr.Config;
            c_SendToNetwork = rcvr.EnableNetwork;

            // Ready to run
            c_AlerterThread = null;
        }

        public void Start()
        {
            // A second Start while a thread exists does nothing; Stop clears the field so that a
            // new thread can be started afterwards.
            if ( c_AlerterThread == null )
            {
                // Instantiate the thread
                c_AlerterThread = new Thread( AlerterThread );
                c_AlerterThread.Start();
            }
        }

        public void Stop()
        {
            try
            {
                if ( c_AlerterThread != null )
                {
                    // AlerterThread's loop has no exit condition of its own, so it is ended by
                    // Abort; Join then waits up to 5000 ms for it to finish.
                    c_AlerterThread.Abort();
                    c_AlerterThread.Join( 5000 );
                }
                c_AlerterThread = null;
            }
            catch ( Exception )
            {
            }
        }

        public void AlerterThread()
        {
            // Each pass handles at most one event without waiting, so a backlog drains quickly;
            // the 10-second sleep happens only when the list is empty.
            while ( true )
            {

                // Check for work to do
                Database.ChangeEventArgs chgArgs = null;
                // Only the removal is done under this lock; the database and file work below runs
                // after it is released, so the list is not held during that work.
                lock ( c_ChgEvtQueue )
                {
                    if ( c_ChgEvtQueue.Count > 0 )
                    {
                        // Pull the first change event out of the queue
                        chgArgs = c_ChgEvtQueue[0];
                        // Removing the front item gives first-in, first-out handling of change
                        // events.
                        c_ChgEvtQueue.Remove( chgArgs );
                    }
                    else
                    {
                        chgArgs = null;
                    }
                }
                if ( chgArgs == null )
                {
                    // If there is nothing to do, snore
                    Thread.Sleep( 10000 );
                }
                else
                {
                    // Dequeue the change event and act on it
                    //  but we'll do that outside the lock block.

                    // Check qualifications to issue an alert
                    Plan P = null;
                    string voPath = "";
                    string webDocRoot = c_Sch.WebDocRoot;
                    Plan eventPlan;
                    Plan.StatusValue P_status;
                    // The plan, its project and status are read under the database lock, as in
                    // SendVoAlert.
                    lock ( c_DB )
                    {
                        eventPlan = c_DB.Plan( chgArgs.ID );
                        // For project ID 42 the file name is "0000000042.xml", because the format
                        // pads the ID to ten digits; the same padding names the image folder and
                        // the sent copy.
                        voPath = webDocRoot + "\\VOEvent\\events\\rcvd\\" + eventPlan.Project.ID.ToString( "0000000000" ) + ".xml";
                        P_status = eventPlan.Status;
                    }
                    // An event whose project has no received VOEvent file is dropped without a log
                    // entry and is not put back in the list.
                    if ( File.Exists( voPath ) )
                    {
                        Logger.Log( "Dequeued change in Plan " + eventPlan.ID.ToString() + " - current status " + P_status.ToString(), LogLevel.Debug );
                        // Any other status also discards the event, so each change is checked once
                        // and only a Failed or Completed plan leads to an alert.
                        if ( P_status == Plan.StatusValue.Failed || P_status == Plan.StatusValue.Completed )
                        {
                            P = eventPlan;
                        }
                    }

                    if ( P != null )
                    {
                        // Try to send the alert
                        SendVoAlert( P, voPath );
                        P = null;
                    }
                }
            }
        }

        /// <summary>
        /// Builds, saves and sends one follow-up message for plan P; origVoPath must name an
        /// existing received VOEvent, whose IVORN and coordinates are copied.
        /// </summary>
        private void SendVoAlert( Plan P, string origVoPath )
        {
            // Assemble the list of images
            //  List items are full pathnames
            List<string> imgs = new List<string>();
            Project proj;
            lock ( c_DB )
            {
                proj = P.Project;
                foreach ( Observation obs in P.Observations )
                {
                    for ( int set = 1; set <= obs.SetCount; set++ )
                    {
                        foreach ( Image img in obs.Images )
                        {
                            for ( int rep = 1; rep <= img.RepeatCount; rep++ )
                            {
                                // Status is checked per image, not per repeat, so every repeat of
                                // a completed image is listed; plan "P", observation "O", set 2,
                                // image "I", repeat 1 and filter "R" give "P-O-002-I-001-R.fts".
                                if ( img.Status == Image.StatusValue.Completed )
                                {
                                    imgs.Add( P.Name + "-" + obs.Name + "-" + set.ToString( "000" ) + "-" + img.Name + "-" + rep.ToString( "000" ) + "-" + img.Filter + ".fts" );
                                }
                            }
                        }
                    }
                }
            }
            // With no completed images the method returns before reading any file, with no log
            // entry, no balloon and nothing saved.
            if ( imgs.Count == 0 )
            {
                return;
            }

            // Now craft a new VOEvent to describe what we did
            string projID = proj.ID.ToString( "0000000000" );
            // Image files are read from a disk folder named by the padded project ID, while the
            // links put in the message use the project name (imgUrl below).
            string imgPath = c_Sch.WebDocRoot + "\\VOEvent\\images\\" + projID;
            // The received message is parsed only to copy its IVORN and its RA and Dec into the
            // follow-up.
            Document origVo = new Document();
            // Load the source VO
            origVo.XML = File.ReadAllText( origVoPath );
            // Phew, finally need to dig the IVORN out
            string obsIvorn = origVo.IVORN;

            Document newVo = new Document();
            newVo.Role = ( c_Conf.CompletionAlertMode == AlerterMode.Live ? "observation" : "test" );
            newVo.Date = c_Sch.ClockUtcNow;
            newVo.IVORN = "ivo://" + c_Conf.IvoIdentity + "#" + projID;
            newVo.Description = new Description(
               @"Followup observation(s) for " + obsIvorn + ". No measurements of target position or physical quantities have been made, refer to the What section for information and location on the data. The data is made available for the investigators who issued the original VOEvent and any other interested party.",
               "text/plain"
            );
            newVo.CitationsIvorns.Add( new IVORN( obsIvorn, "followup" ) );
            // Each of the organisation, name and email fields takes the project's value and falls
            // back to the configuration only when the project value is an empty string.
            newVo.Author = new Author(
               new IVORN( "ivo://" + c_Conf.IvoIdentity, "" ),
               "",
               ( proj.ContactOrganization == "" ? c_Conf.AuthorOrganization : proj.ContactOrganization ),
               "",
               ( proj.ContactName == "" ? c_Conf.AuthorName : proj.ContactName ),
               ( proj.ContactEmail == "" ? c_Conf.ContactEmail : proj.ContactEmail ),
               "",
               ""
            );
            newVo.ObsLat = c_Sch.ObservatoryLatitude;
            newVo.ObsLong = c_Sch.ObservatoryLongitude;
            newVo.ObsElev = c_Sch.ObservatoryElevation;
            newVo.ObsDateTime = P.StartTime;
            // The target position is copied from the received event rather than taken from the
            // image plate solutions, which appear per image below.
            newVo.RA = origVo.RA;
            newVo.Dec = origVo.Dec;
            newVo.ErrorRadius = 0.0028;
            newVo.CoordSystemID = "UTC-FK5-TOPO";
            newVo.HowDescriptions.Add( new Description( "Skyline Works automated VOEvent follow up system", "text/plain" ) );
            newVo.HowReferences.Add( new Reference( "", "url", c_Sch.WebUrlBase + "VOEvent/" ) );

            // The images are directly linked from the top level directory by name.
            //  The alternatives are too complicated for a client to traverse.
            string imgUrl = ( c_Sch.WebUrlBase + "VOEvent/images/" + proj.Name + "/" );

            // Loop through the images and add their data to the What section
            double scale = c_Conf.BasePixelScale;
            // First, some observatory info
            List<Parameter> list = new List<Parameter>();
            // Note ascond param is a UCD1+ for describing the parameter
            //
            // Ref: http://www.ivoa.net/Documents/latest/UCD.html
            //
            list.Add( new Parameter( "Aperture", "instr.tel.aperture", c_Conf.ScopeAperture.ToString( "0.0" ), "cm", "" ) );
            list.Add( new Parameter( "FocalLength", "instr.tel.focalLength", c_Conf.ScopeFocalLength.ToString( "0.0" ), "cm", "" ) );
            list.Add( new Parameter( "FieldOfViewX", "instr.fov", c_Conf.FieldOfViewX.ToString( "0.0" ), "arcmin", "" ) );
            list.Add( new Parameter( "FieldOfViewY", "instr.fov", c_Conf.FieldOfViewY.ToString( "0.0" ), "arcmin", "" ) );
            // The scale is printed to two decimals, so 1.234 becomes "1.23".
            list.Add( new Parameter( "BasePixelScale", "instr.pixel", scale.ToString( "0.00" ), "arcsec", "" ) );
            list.Add( new Parameter( "PlateCoordFrame", "pos.frame", "FK5", "", "" ) );
            // The query carries the padded project ID, the URL-encoded original IVORN and the new
            // message's date in the sortable "s" format (yyyy-MM-ddTHH:mm:ss).
            list.Add( new Parameter( "DataAccess", "meta.ref.url",
                c_Sch.WebUrlBase + "VOEvent/eventdata.asp?eid=" + projID +
                "&ivorn=" + HttpUtility.UrlEncode( obsIvorn ) + "&date=" + HttpUtility.UrlEncode( newVo.Date.ToString( "s" ) ),
               "", ""
            )
            );
            List<Description> notes = new List<Description>();
            notes.Add( new Description( "Multiply the BasePixelScale by the Binning of an image to get the pixel scale of the image.", "text/plain" ) );
            notes.Add( new Description( "Filter names are assigned by the facility. Contact the message Author for details on filter characteristics.", "text/plain" ) );
            notes.Add( new Description( "Data is protected by username/password. Contact the message Author for access credentials.", "text/plain" ) );
            // The facility group is always added first, which is why the check after the loop
            // needs at least two groups.
            newVo.ParameterGroups.Add( new ParameterGroup( "Facility Data", "", list, notes, null ) );

            // Now collect info about all the images and add it to the What section
            PinPoint.Plate plate = new PinPoint.Plate();
            // Ndx advances only when an image group is added, so skipped images leave no gaps in
            // the numbering "Image 1", "Image 2" and so on.
            int Ndx = 1;
            foreach ( string fname in imgs )
            {
                list = new List<Parameter>();
                notes = null;
                try
                {
                    // This should crack the image header
                    plate.AttachNoImage( imgPath + "\\" + fname );
                }
                catch ( Exception ex )
                {
                    Logger.Log( "[Alerter]**Failed to find or open " + imgPath + "\\" + fname + " despite being Completed in the database!", LogLevel.Brief );
                    Logger.Log( "[Alerter]**Actual Exception:\r\n" + ex.ToString(), LogLevel.Brief );
                    try
                    { plate.DetachFITS(); }
                    catch ( Exception ) { }
                    // An image that cannot be attached contributes no group, and the one plate
                    // object is detached so it can be reused for the next file.
                    continue;
                }
                try
                {
                    // The plate's right ascension is in hours, and multiplying by 15 converts it
                    // to degrees, so 2 hours gives 30.000000.
                    double RAdeg = plate.RightAscension * 15d;
                    list.Add( new Parameter( "PlateRA", "pos.eq.ra", RAdeg.ToString( "0.000000" ), "deg", "" ) );
                    list.Add( new Parameter( "PlateDec", "pos.eq.dec", plate.Declination.ToString( "0.000000" ), "deg", "" ) );
                    // This is half of one binned pixel; with a base scale of 1.2 arcsec and
                    // binning 2 the radius is 1.2 arcsec.
                    double err = 0.5 * scale * plate.BinningHoriz;
                    list.Add( new Parameter( "PlateCoordErrorRadius", "pos.errorEllipse", err.ToString( "0.0" ), "arcsec", "" ) );
                    list.Add( new Parameter( "PlatePA", "pos.posAng", plate.PositionAngle.ToString( "0.00" ), "deg", "" ) );
                }
                catch ( Exception )
                {
                    // Any coordinate parameters added before the failure stay in the list, and
                    // this note rides along in the image's group.
                    notes = new List<Description>();
                    notes.Add( new Description( "No coordinate/PA info is available due to plate solution failure.", "text/plain" ) );
                    Logger.Log( "[Alerter] No WCS in " + imgPath + "\\" + fname, LogLevel.Debug );
                    // The image goes on without coordinates, and the note is sent with its group.
                }
                try
                {
                    // JD is computed from the plate's exposure start time using DateUtcToJulian
                    // below.
                    double jd = DateUtcToJulian( plate.ExposureStartTime );
                    list.Add( new Parameter( "JD", "time.epoch", jd.ToString( "0.000000" ), "days", "" ) );
                    list.Add( new Parameter( "Exposure", "obs.exposure", plate.ExposureInterval.ToString( "0.0" ), "sec", "" ) );
                    list.Add( new Parameter( "Filter", "instr.filter", plate.FilterName, "", "" ) );
                    list.Add( new Parameter( "Binning", "instr.binning", plate.BinningHoriz.ToString(), "", "" ) );
                    list.Add( new Parameter( "AirMass", "obs.airMass", plate.Airmass.ToString( "0.000" ), "", "" ) );
                    // UrlPathEncode escapes characters such as spaces in the path, so a space in
                    // the project or file name becomes %20.
                    list.Add( new Parameter( "Data", "meta.ref.url", HttpUtility.UrlPathEncode( imgUrl + fname ), "", "" ) );
                    newVo.ParameterGroups.Add( new ParameterGroup( "Image " + Ndx++, "", list, notes, null ) );
                    // The plate is detached after each image so the same object can attach the
                    // next file.
                    plate.DetachFITS();
                }
                catch ( Exception ex )
                {
                    Logger.Log( "[Alerter]**FITS data error in " + imgPath + "\\" + fname, LogLevel.Brief );
                    Logger.Log( "[Alerter]**Actual Exception:\r\n" + ex.ToString(), LogLevel.Brief );
                    try
                    { plate.DetachFITS(); }
                    catch ( Exception ) { }
                }
            }
            // The one plate object is released only when it is a COM wrapper, once all images are
            // done.
            if ( System.Runtime.InteropServices.Marshal.IsComObject( plate ) )
                System.Runtime.InteropServices.Marshal.ReleaseComObject( plate );
            plate = null;

            // Fewer than two groups means only the facility group exists, so no image could be
            // read and nothing is saved or sent.
            if ( newVo.ParameterGroups.Count < 2 )  // we get the observatory info at least
            {
                Logger.Log( "[Alerter] Failed to locate/open any of the images in this request. Forget sending the alert!", LogLevel.Brief );
                ShowTrayBalloon( "Failed to open any of the images for " + proj.Name + ". Can't send alert.", ToolTipIcon.Warning );
                return;
            }

            // Get the VO XML
            string voXML = newVo.XML;
            newVo = null;

            // Sign it if we have a private key for signing
            if ( c_Conf.SignOutgoing && c_Conf.SigningKeyID != "" && c_Conf.KeyPassphrase != "" )
            {
                // Signing happens only when SignOutgoing is set and both the key ID and the
                // passphrase are non-empty; otherwise the XML goes out unsigned.
                XmlSignatures xsig = new XmlSignatures( c_Conf.SigningKeyID, c_Conf.KeyPassphrase );
                voXML = xsig.Sign( voXML );
            }

            // Stash a local copy for our own records
            File.WriteAllText( c_Sch.WebDocRoot + "\\VOEvent\\events\\sent\\" + projID + ".xml", voXML );

            // Send it (conditionally)
            try
            {
                // The local copy is written before this point, so it remains even if sending
                // fails, and it replaces any earlier copy for the same project.
                if ( c_SendToNetwork )
                {
                    SimpleTcp stcp = new SimpleTcp();
                    string resp = stcp.SendMessage( voXML, c_Conf.ReceiverAddress, c_Conf.ReceiverPort );
                    stcp.Dispose();
                    // Any reply that lacks the quoted word ack is treated as a failure, and the
                    // full reply text goes into the logged message.
                    if ( !resp.Contains( "\"ack\"" ) )
                    {
                        throw new Exception( "Receiver response:\r\n" + resp );
                    }
                }

                // Post a message to the visible tray
                string s = "Sent followup VOEvent for Plan " + P.Name;
                // The success balloon also appears when networking is off, in which case only the
                // local copy was written.
                ShowTrayBalloon( s, ToolTipIcon.Info );
                Logger.Log( "[Alerter] " + s, LogLevel.Brief );
            }
            catch ( Exception ex )
            {
                // The failure is reported in both places, but only the log entry includes the
                // exception text.
                string an = "Failed to send followup VOEvent for Plan " + P.Name;
                ShowTrayBalloon( an, ToolTipIcon.Warning );
                an = an + ": " + ex.Message;
                Logger.Log( "[Alerter] " + an, LogLevel.Brief );
            }
        }

        /// <summary>
        /// The result is the Julian Date, counted as days from the fixed tick count subtracted
        /// below; a DateTime one day (8.64e11 ticks) past that count gives 2451545.5, and fractions
        /// of a day carry through as decimals.
        /// </summary>
        public static double DateUtcToJulian( DateTime dt )
        {
            // JD2451544.5 is January 1, 2000 @ 00:00UT
            // There are 8.64e11 Ticks per day
            double d = (double)dt.Ticks - 630822816000000000;
            return 2451544.5 + d / 8.64e11;
        }

        private void ShowTrayBalloon( string message, ToolTipIcon icon )
        {
            // SendVoAlert runs on the alerter thread, so the call is re-posted with BeginInvoke
            // and the method returns at once; it runs again on the form's thread, where
            // InvokeRequired is false.
            if ( c_Form.InvokeRequired ) // the tray belongs to the window's thread
            { c_Form.BeginInvoke( new Action<string, ToolTipIcon>( ShowTrayBalloon ), message, icon ); return; }
            // Post a message to the visible tray
            c_ntiTray.Visible = false;
            c_ntiTray.Visible = true;
            // The balloon is shown for 5000 ms under the title "VOEvent Alerter".
            c_ntiTray.ShowBalloonTip( 5000, "VOEvent Alerter", message, icon );
        }
    }
}
