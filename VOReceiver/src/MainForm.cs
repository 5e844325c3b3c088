/*
 * Receives event messages from a broker over TCP, turns the ones a filter program accepts into
 * projects and plans in the scheduler database, and talks to the running scheduler through .NET
 * remoting over IPC. A listener thread runs the TCP session and hands each real message to the UI
 * thread through c_EventXml under c_EventLock. A half-second timer picks it up and runs the
 * optional pre-patcher, the signature check and the filter, then imports the chosen RTML template
 * inside a database transaction. Time-critical events that cannot be observed yet are parked in
 * the c_LastVO fields and retried on later ticks until they become observable or too old. Test
 * events from the menu reach the same path through c_FakeAlert. Plan-completion callbacks from the
 * scheduler are queued in PendingChangeEvents rather than handled in the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Diagnostics;
using System.IO;
using System.Net.Mail;
using System.Threading;
using System.Web.Mail;
using System.Text.RegularExpressions;

using NOVAS;       // for coordinate conversions when VOEvent is topocentric

using ALRINO.Network;
using ALRINO.RTML23;
using ALRINO.Scheduler.Interfaces;

namespace ALRINO.Scheduler
    {
    public class MainForm : Form
        {
        /// <summary>
        /// Disabled skips verification. Lenient logs a failed check and goes on without a signer
        /// id. Strict drops the message when verification throws.
        /// </summary>
        public enum SignatureCheckMode { Disabled, Lenient, Strict };

        /// <summary>
        /// A lease sponsor that renews for a fixed span: every time the remoting lease manager
        /// asks, Renewal answers with whatever RenewalTime was set on this instance, so a
        /// registered object stays alive for as long as the sponsor stays registered.
        /// </summary>
        public class RemoteSponsor : System.Runtime.Remoting.Lifetime.ClientSponsor, System.Runtime.Remoting.Lifetime.ISponsor
            {        
            System.TimeSpan System.Runtime.Remoting.Lifetime.ISponsor.Renewal(System.Runtime.Remoting.Lifetime.ILease lease)
                {
                return RenewalTime;
                }

            public RemoteSponsor() : base()
                {
                }
            }

        // An instance of this class is efffectively a function that Alerter
        //  object will call when a plan has completed. Alerter is a RMI proxy
        //  for this class.
        public class PlanCompletionEventSink : RemotableChangeEventSink
            {
            /// <summary>
            /// Kept so the handler can reach the form's PendingChangeEvents queue.
            /// </summary>
            MainForm c_parent;                 // may be needed for database access, etc.
            public PlanCompletionEventSink(MainForm f) : base()
                {
                c_parent = f;
                }

            /// <summary>
            /// Called on a remoting thread when the scheduler raises OnPlanCompletion. Only plan
            /// status changes with a non-zero ID are queued; every other change is ignored.
            /// </summary>
            protected override void InternalChangeEvent(Object sender, Database.ChangeEventArgs e)
                {
                if ((e.ObjectType == Database.ObjectTypeValue.Plan) &&
                    (e.ChangeType == Database.ChangeTypeValue.Status)&&
                    (e.ID != 0))
                    {
                    Logger.Log("[Alerter] Plan " + e.ID.ToString() + " ended (completed or failed)...", LogLevel.Debug);

                    // we must do longer stuff elsewhere, we're only an event handler sink
                    lock (c_parent.PendingChangeEvents)
                        {
                        // The list itself is the lock object, so any code that reads or drains
                        // PendingChangeEvents must lock on the same list.
                        c_parent.PendingChangeEvents.Add(e);
                        }

                    Logger.Log("[Alerter] ...queued, total events in queue = " + c_parent.PendingChangeEvents.Count.ToString(), LogLevel.Debug);
                    }
                }
            }
            
        #region Member_Variables

        // This must be the same in the Scheduler and Receiver.
        const string c_AppName = "VOEvent Receiver";
        // This is also constant but needn't be the same in both apps.
        const string c_BalloonAlertTitle = "VOEvent Alert";
        const string c_BalloonInfoTitle = "VOEvent Receiver";
        // How many times we try to restart a dead listener thread
        const int c_MaxListenerRestarts = 4;

        // Our configuration object. Use to access all user preferences.
        RcvrConfig c_Conf;
        // Channel to handshake with scheduler
        IpcChannel c_Channel = null;
        // Our connection to the scheduler
        ISchedulerRemote c_Sch = null;
        /// <summary>
        /// Registered on the scheduler proxy so that the scheduler object's lease keeps being
        /// renewed while this form runs; it is unregistered in MainForm_FormClosing.
        /// </summary>
        RemoteSponsor c_SchedulerRemoteSponsor = null;
        
        // to keep scheduler's handle on our Alerter callback sink alive
        RemoteSponsor c_ChgEvtSponsor = null;

        // Our callback sink for shceduler's database
        // change events, specifically "status" change
        // to Database.PlanStatusValue.Completed.
        PlanCompletionEventSink c_ChgEvtSink = null;

        // A thread that runs the Alerter, to listen for certain plan completion events within the scheduler and send VOEvent alerts.
        Alerter c_Alerter = null;
        // Our individual events queue.
        // We use it to accumulate remote events (received within the scheduler) and do them
        //  from here in our own thread.
        List<Database.ChangeEventArgs> c_PendingChangeEvents;

        // Our database object
        Database c_DB;
        // The most recently received VO Event message (if there was one)
        SimpleVOEvent.Document c_LastVO;
        // The XML of the most recently received pre-patched, filtered VOEvent message (if there was one)
        string c_LastXml;
        // Contains a fake event message to trigger special-event testing, or "" when inactive
        string c_FakeAlert;
        // Contains raw event message read off TCP stream to signal handler, or "" when nothing to do
        string c_EventXml;
        // Taken to hand c_EventXml and c_FakeAlert between threads (the strings themselves get replaced)
        readonly object c_EventLock = new object();
        // name of the event that generated the most recent plan (if any)
        string c_LastVOName;
        // alert message assigned by the event filter program 
        string c_LastVOMessage;
        // template for the last time-critical event to result in a resjection
        string c_LastVOTemplate;
        // IVORN of the broker from which we last recieved a message
        string c_BrokerOrigin;
        // was the most recent event marked as time-critical?
        bool c_LastVOTimeCrit;
        // should we listen to broker?
        bool c_Listen;
        // Thread to process incoming broker messages
        Thread c_ListenThread;
        // how many times have we tried to restart c_ListenThread?
        int c_ListenerRestarts;
        // are we closing the app?
        bool c_AppClosing;
        // time at which we last heard from broker
        DateTime c_LastMsgRcv;
        // random number generator for creating test event id strings
        Random c_RandGen;

        /// <summary>
        /// The TCP session to the broker. Listener creates it and disposes it on the listener
        /// thread, while the timer tick and FormClosing may also dispose it from the UI thread; it
        /// is null between sessions.
        /// </summary>
        SimpleTcp c_SmpTcp;

        // To receive command line args
        public String[] c_CmdArgs;

        #endregion // Member_Variables

        #region Constructor
        //================================== Constructor ==================================

        public MainForm()
            {
            // Origin used in replies until an iamalive from the broker supplies its own in
            // HandleRequest.
            c_BrokerOrigin = "ivo://uk.org.estar/estar.broker#";
            // Stays true unless Load sees "-n" as the first command-line argument, which skips the
            // listener and the keep-alive checks.
            c_Listen = true;

            // For Windows Form Designer support
            InitializeComponent();

            // =============== Read preferences and set the form's property grid ==============
            c_Conf = new RcvrConfig(this);
            // The grid edits the RcvrConfig object directly, so changes there take effect in later
            // reads of c_Conf.
            propGrid.SelectedObject = c_Conf;

            //============== Connect to the Scheduler Database ==============
            c_DB = null;
            try
                {
                // Connect happens before any scheduler contact; the database must be reachable for
                // the form to start.
                c_DB = new Database();        // Create Database connection object and Connect()
                c_DB.Connect();             // Connect using default credentials
                }
            catch (Exception ex)
                {
                // Error connecting to the database
                if (ex.Message.Contains("Constraint"))
                    {
                    // A failure whose message mentions "Constraint" gets a hint to run the
                    // Scheduler first; any other failure shows the raw message.
                    MessageBox.Show("Constraint tables not initialized. Run the Scheduler to initialize the database constraint tables", "Schedule Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    c_DB.Disconnect();
                    }
                else
                    {
                    MessageBox.Show("Failed to connect to database: " + ex.Message, "Schedule Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                // Returning here skips the scheduler connection, so c_Sch stays null and StartupOK
                // reports false to the caller.
                c_DB = null;
                return;
                }

            // Created before the sink is subscribed, so a callback never finds the queue missing.
            c_PendingChangeEvents = new List<Database.ChangeEventArgs>();
            

            // =============== Connect to the scheduler ==============
            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            // Full filtering lets the server side of this channel take in the object references
            // and delegates that travel when the sink is subscribed and later called back by the
            // scheduler.
            serverProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
            BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();

            System.Collections.IDictionary props = new System.Collections.Hashtable();
            // This process's own IPC port, which the scheduler uses to reach the callback sink;
            // the scheduler's own endpoint is the URL given to GetObject below.
            props["portName"] = "ACPSVORcvrIpc";

            c_Channel = new IpcChannel(props, clientProvider, serverProvider);
            // Registered before GetObject, so that calls to the scheduler go out over this channel
            // and callbacks can come back on it.
            ChannelServices.RegisterChannel(c_Channel, false);

            try
                {
                // GetObject only builds a proxy without contacting the scheduler; the property
                // read on the next line makes the first real call.
                c_Sch = (ISchedulerRemote)Activator.GetObject(typeof(ISchedulerRemote), "ipc://ACPSchedulerIpc/SchedulerRemote");
                DateTime dummy = c_Sch.ClockUtcNow;           // Throw an exception if the scheduler is not alive   

                // enable lease renewal (and maintenance) for the remote object
                c_SchedulerRemoteSponsor = new RemoteSponsor();
                // Each renewal extends the scheduler object's lease by 2 minutes.
                c_SchedulerRemoteSponsor.RenewalTime = System.TimeSpan.FromMinutes(2.0);
                c_SchedulerRemoteSponsor.Register((MarshalByRefObject)c_Sch);

                // if we might need it, enable lease renewal (and maintenance) for change event sink
                if (c_Conf.CompletionAlertMode != Alerter.AlerterMode.Disabled)
                    {
                    // The sink exists only when completion alerts are enabled at startup;
                    // FormClosing uses a non-null c_ChgEvtSink to tell whether to detach it.
                    c_ChgEvtSink = new PlanCompletionEventSink(this); // our callback proxy within this app
                    // attach proxy (via generic function pointer) to scheduler
                    c_Sch.OnPlanCompletion += c_ChgEvtSink.RemotableChangeEvent;

                    // register change event sink with 2.5 minute lease renewals
                    c_ChgEvtSponsor = new RemoteSponsor();
                    // The sink's lease is renewed in 2.5-minute steps so the scheduler's delegate
                    // to it keeps working.
                    c_ChgEvtSponsor.RenewalTime = System.TimeSpan.FromMinutes(2.5);
                    c_ChgEvtSponsor.Register(c_ChgEvtSink);
                    }
                }
            catch (Exception ex)
                {
                // Any failure in the block, including sponsor registration, is reported as the
                // scheduler not running; a null c_Sch makes StartupOK false.
                MessageBox.Show("The Scheduler is not running", "VOEvent Receiver", MessageBoxButtons.OK, MessageBoxIcon.Error);
                c_Sch = null;
                }
            }

        //================================== MainForm_Load ==================================
        private void MainForm_Load(object sender, EventArgs e)
            {
            // Used only to fill ##RANDNUM## in test events.
            c_RandGen = new Random();
            c_FakeAlert = "";
            c_EventXml = "";
            c_ListenerRestarts = 0;

            // c_CmdArgs must be assigned before the form loads, since it is read here.
            c_FakeAlert = "";
            // kludge to get test plans running on the server before Java debugged
            if (c_CmdArgs.Length > 0)
                if (c_CmdArgs[0] == "-n") c_Listen = false;

            // Attach context menus
            propGrid.ContextMenu = ctxMenuGrid;
            // Right-click menus for the grid (reset to defaults) and for the tray icon (restore,
            // exit).
            ntiTray.ContextMenu = ctxMenuTray;

            // Set the timer interval and enable it to let makeRequest happen
            tmrAlert.Interval = 500;

            // Enable iffy hack to make description pane bigger
            SetDescriptionWindowSize(8);

            // Open the logging system
            Logger.Open(c_Conf.LogLevel, c_Conf.LogDirectory);

            // Start the thread that will listen for VOEvents
            if (c_Listen)
                {
                // The listener runs ConnectedListener, which blocks for the whole broker session,
                // so it needs its own thread.
                c_ListenThread = new Thread(new ThreadStart(Listener));
                c_ListenThread.Start();
                // Seeds the 3-minute silence check in tmrAlert_Tick; HandleRequest moves it
                // forward on each message.
                c_LastMsgRcv = DateTime.Now;
                }

            // Initialize completion alert system
            if (c_Conf.CompletionAlertMode != Alerter.AlerterMode.Disabled)
                {
                // Started only when completion alerts are enabled; propGrid_PropertyValueChanged
                // starts or stops it when the mode changes later.
                c_Alerter = new Alerter(this);
                c_Alerter.Start();
                }

            // enable timer to start receiving messages
            tmrAlert.Enabled = true;

            } // MainForm_Load

        //================================== MainForm_Resize ==================================
        private void MainForm_Resize(object sender, System.EventArgs e)
            {
            // Minimizing to the system tray
            if (WindowState == FormWindowState.Minimized)
                {
                // Hidden from the taskbar while minimized; the tray icon's Restore item or a
                // double-click brings the window back.
                this.Visible = false; // Hide from the taskbar
                ctxMenuTrayRestore.Enabled = true;
                }
            } // MainForm_Resize

        //================================== MainForm_FormClosing ==================================
        // clean up is extra important for COM
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
            {
            // Read by Listener so that errors caused by the abort below are not logged.
            c_AppClosing = true;
            // Stopping the timer first means no tick starts while the threads, database and
            // remoting links are torn down.
            tmrAlert.Enabled = false;
            ntiTray.Visible = false;    // a tray icon left for the finalizer hangs Mono's exit

            // attempt to shut down listener thread gracefully
            try
                {
                // close the network client or listening socket
                if (c_SmpTcp != null) c_SmpTcp.Dispose();
                // kill the listener thread
                c_ListenThread.Abort();
                // Waits up to 5 seconds for the listener to end. The try also swallows the case
                // where no listener thread was started because of "-n".
                c_ListenThread.Join(5000);
                }
            catch (Exception ex)
                {
                }

            // close completion alert system
            if (c_Alerter != null)
                {
                // Stops the completion alert thread before the database it reads is disconnected.
                c_Alerter.Stop();
                }

            // disconnect from database
            if (c_DB != null)
                {
                // Disconnects before the scheduler link is released.
                c_DB.Disconnect();
                c_DB = null;
                }

            // disconnect from the Scheduler
            if (c_Sch != null)
                {
                try
                    {
                    // c_ChgEvtSink is set only when the sink was subscribed in the constructor, so
                    // this detaches exactly what was attached.
                    if (c_ChgEvtSink != null) // do this only if it was done before
                        {
                        // detach the change event sink
                        c_Sch.OnPlanCompletion -= c_ChgEvtSink.RemotableChangeEvent;
                        // Unregistering lets the sink's lease lapse so the scheduler no longer
                        // holds it.
                        c_ChgEvtSponsor.Unregister(c_ChgEvtSink);
                        }

                    // detatch the scheduler remote object
                    c_SchedulerRemoteSponsor.Unregister((MarshalByRefObject)c_Sch);

                    // Cleared before the channel goes away so no later code uses the proxy.
                    c_Sch = null;

                    // Frees the IPC port for the next run.
                    ChannelServices.UnregisterChannel(c_Channel);
                    }
                catch (Exception ex)
                    {
                    // Ignore this - the app is closing
                    }
                }

            } // MainForm_FormClosing

        //================================== SetDescriptionWindowSize ==================================
        // Make the property grid's description pane taller by reaching into its private controls
        private void SetDescriptionWindowSize(int lines)
            {
            // Controls is read through reflection from the grid's runtime type, so its child
            // controls can be searched for the description pane.
            System.Reflection.PropertyInfo controlsProp = propGrid.GetType().GetProperty("Controls");
            Control.ControlCollection controls = (Control.ControlCollection)controlsProp.GetValue(propGrid, null);
            foreach (Control ctl in controls)
                {
                Type ctlType = ctl.GetType();
                // The description pane is found by its type name "DocComment"; if no child has
                // that name, the loop ends without changes.
                if (ctlType.Name == "DocComment")
                    {
                    System.Reflection.PropertyInfo linesProp = ctlType.GetProperty("Lines");
                    linesProp.SetValue(ctl, lines, null);
                    // The userSized field on the pane's base type marks the height as chosen by
                    // the user, so the grid's layout keeps the line count set above.
                    System.Reflection.FieldInfo userSizedField = ctlType.BaseType.GetField("userSized", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    userSizedField.SetValue(ctl, true);
                    break;
                    }
                }
            } // SetDescriptionWindowSize
        #endregion Constructor
            
        #region Properties
        //================================== StartupOK ==================================
        public bool StartupOK
            {
            // True only when the scheduler proxy answered in the constructor; a failed database
            // connection also leaves it false, because the constructor returns before the
            // scheduler is contacted.
            get { return (c_Sch != null); }
            }

        //================================== LogLevel ==================================
        public LogLevel LogLevel
            {
            get { return c_Conf.LogLevel; }
            }

        public Database DB // Obtain the database object
            {
            get { return c_DB; }
            }

        /// <summary>
        /// Shared with the remoting thread that fills it; callers must lock on the returned list
        /// before reading or changing it.
        /// </summary>
        public List<Database.ChangeEventArgs> PendingChangeEvents
            {
            get 
                { 
                return c_PendingChangeEvents; 
                }
            }

        public NotifyIcon TrayIcon
            {
            get { return ntiTray; }
            }

        public RcvrConfig Config
            {
            get { return c_Conf; }
            }

        public ISchedulerRemote Scheduler
            {
            get { return c_Sch; }
            }

        /// <summary>
        /// False when "-n" was given, in which case no broker listener runs.
        /// </summary>
        public bool EnableNetwork
            {
            get { return c_Listen; }
            }
        #endregion


        #region Alert_Timer
        //================================== tmrAlert_Tick ==================================
        // Called on same thread as database updates - so if this code breaks, the db might be left broken
        private void tmrAlert_Tick(object sender, System.EventArgs e)
            {
            // Filled either from a new message or from the parked time-critical event, then used
            // by the shared plan-creation steps below.
            SimpleVOEvent.Document VO = null;
            String templateName = "";
            String eventName = "";
            String filterMessage = "";
            String signerId = "";
            String eventAlert = "";
            bool timeCritical = false;
            ToolTipIcon filterIcon = ToolTipIcon.Info;

            // Prevent re-entry
            tmrAlert.Enabled = false;

            //==================================================
            //    If this is a new VOEvent, create a plan from it
            //==================================================
            try
                {
                // The keep-alive and restart logic runs only when a listener was started.
                if (c_Listen)
                    {
                    // keep alive listener thread
                    if (c_ListenThread.IsAlive)
                        {
                        // check if we lost our connection to the broker - happens in Java client too
                        if (c_LastMsgRcv.AddMinutes(3) <= DateTime.Now)
                            {
                            // After 3 minutes without any message, closing the client makes the
                            // blocking session drop its connection; DoingReconnect tells whether
                            // the session is already reconnecting.
                            if (!c_SmpTcp.DoingReconnect)
                                {
                                Logger.Log("**Stopped receiving messages from broker, reconnecting.", LogLevel.Brief);
                                ShowTrayBalloon(c_BalloonInfoTitle, "Stopped receiving messages from broker, reconnecting.", ToolTipIcon.Warning);
                                c_SmpTcp.Close();
                                }
                            else // the listener is in the middle of reconnecting
                                {
                                // While the listener is reconnecting the clock is pushed forward,
                                // so the 3-minute test starts over instead of closing the socket
                                // again.
                                c_LastMsgRcv = DateTime.Now; // don't lose your mind until network thread is done with reconnect
                                }
                            }
                        } // listener thread still alive
                    else
                        {
                        Logger.Log("**TCP Listener died. Attempting restart.", LogLevel.Brief);

                        // The count is set to zero only in Load, so at most 4 restarts happen in
                        // the life of the form, not 4 in a row.
                        if (c_ListenerRestarts < c_MaxListenerRestarts)
                            {
                            Logger.Log("  (restart attempt " + c_ListenerRestarts + ")", LogLevel.Debug);

                            // force the TCP client socket to close, if it still exists
                            if (c_SmpTcp != null)
                                {
                                // Any socket left by the dead thread is closed before the new
                                // thread creates its own.
                                c_SmpTcp.Dispose();
                                c_SmpTcp = null;
                                }
                            // A new thread object is needed each time, since a thread that has
                            // ended cannot be started again.
                            c_ListenThread = new Thread(new ThreadStart(Listener));
                            c_ListenThread.Start();
                            c_ListenerRestarts++;
                            c_LastMsgRcv = DateTime.Now;

                            // clear any problem causing VOEvent
                            c_LastVO = null;
                            // Drops the parked event and its XML in case it caused the failure, so
                            // it is not retried.
                            c_LastXml = "";

                            // give the new listener a chance to run before re-enabling this thread
                            Thread.Sleep(5000);

                            // Restore the timer so this procedure will run again
                            tmrAlert.Enabled = true;
                            // The 5-second sleep above blocks the UI thread; this tick then ends
                            // without reading messages, and the next tick checks the new thread.
                            return;
                            }
                        else
                            {
                            Logger.Log("The listener died and failed to restart " + c_MaxListenerRestarts.ToString() + " times.", LogLevel.Brief);
                            MessageBox.Show("The listener died and failed to restart " + c_MaxListenerRestarts.ToString() + " times.", "VOEvent Receiver", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Closing the form runs FormClosing, which releases the database and
                            // the scheduler link.
                            Close();
                            return;
                            }
                        }
                    }

                // From this point on the scheduler databse is being accessed

                // Wake up the Scheduler if it is sleeping
                bool dummy = c_Sch.MultiUserLicense;

                // get incoming XML
                string eventXml;
                // HandleRequest fills c_EventXml on the listener thread; taking it and clearing it
                // under the lock means each message is handled once. A message that arrives before
                // this read overwrites the previous one.
                lock (c_EventLock) // event handler thread might got more
                    {
                    eventXml = c_EventXml;
                    c_EventXml = "";
                    }

                string fake;
                // mnuGenFake_Click fills c_FakeAlert; it is taken and cleared the same way.
                lock (c_EventLock) // might be filled in by the UI thread
                    {
                    fake = c_FakeAlert;
                    c_FakeAlert = "";
                    }

                string newXML = "";

                try
                    {
                    // A broker message wins over a test event in the same tick, and the test event
                    // is dropped by clearing fake.
                    if (eventXml != "")
                        {
                        newXML = PrePatchXML(eventXml);
                        fake = ""; // makes sure VOEvent processing always happens
                        }
                    else if (fake != "")
                        {
                        // A test event clears the parked event so the date comparison below always
                        // treats it as new.
                        newXML = PrePatchXML(fake);
                        c_LastVO = null;
                        c_LastXml = "";
                        }
                    }
                catch (Exception ex)
                    {
                    // Any exception from starting or talking to the pre-patcher lands here,
                    // including a pre-patcher program that was not found.
                    string Alert = "VOEvent received, but the Pre-Patcher failed!";
                    ShowTrayBalloon(c_BalloonAlertTitle, Alert, ToolTipIcon.Warning);

                    if (c_Conf.EnableEmailAlerts)
                        c_Sch.SendEmail("VOEvent Pre-Patcher Failed", Alert);

                    Logger.Log(Alert, LogLevel.Verbose);
                    // At Debug level the full exception with its stack trace is logged; at Verbose
                    // only the message; at lower levels nothing more.
                    if (Logger.Level == LogLevel.Debug)
                        Logger.Log(ex.ToString(), LogLevel.Debug);
                    else if (Logger.Level == LogLevel.Verbose)
                        Logger.Log(ex.Message, LogLevel.Verbose);

                    // Restore the timer so this procedure will run again
                    tmrAlert.Enabled = true;
                    return;
                    }

                // Empty when there was no input this tick or when the pre-patcher exited with an
                // error, so no new event is parsed.
                if (newXML != "")
                    {
                    // convert pre-patched message into SimpleVOEvent object
                    try
                        {
                        // Setting XML parses the text; a parse failure throws and ends the tick
                        // with a warning.
                        VO = new SimpleVOEvent.Document();
                        VO.XML = newXML;
                        }
                    catch (Exception ex)
                        {
                        string Alert = "VOEvent received, but it could not be recognized (XML error)";
                        ShowTrayBalloon(c_BalloonAlertTitle, Alert, ToolTipIcon.Warning);

                        if (c_Conf.EnableEmailAlerts)
                            c_Sch.SendEmail("VOEvent Failed XML parsing", Alert);

                        Logger.Log(Alert, LogLevel.Verbose);
                        if (Logger.Level == LogLevel.Debug)
                            Logger.Log(ex.ToString(), LogLevel.Debug);
                        else if (Logger.Level == LogLevel.Verbose)
                            Logger.Log(ex.Message, LogLevel.Verbose);

                        // Restore the timer so this procedure will run again
                        tmrAlert.Enabled = true;
                        return;
                        }
                    }

                if (VO != null)
                    {
                    // An event is new when nothing is parked, or when it carries a date later than
                    // the parked event's. With an event parked, a message without a date never
                    // counts as new and the parked one is handled instead.
                    if ((c_LastVO == null) || ((VO.DateExists) && (VO.Date > c_LastVO.Date)))
                        {
                        Logger.Log("NEW MESSAGE (" + VO.Role + "): " + VO.IVORN, LogLevel.Verbose);

                        // Event is new and at least syntactically valid
                        //  If enabled, check the digital signature
                        signerId = "";
                        if (c_Conf.SignatureCheckMode != SignatureCheckMode.Disabled)
                            {
                            Logger.Log("Checking digital signature...", LogLevel.Verbose);

                            try
                                {
                                // Built with empty key id and passphrase; Verify uses it only to
                                // check, and SignerId then holds who signed.
                                XmlSignatures Signer = new XmlSignatures("", "");
                                // Verify's result replaces the message XML that goes on to the
                                // filter and the plan.
                                newXML = Signer.Verify(newXML, true);
                                signerId = Signer.SignerId;

                                Logger.Log("... signature is valid.", LogLevel.Verbose);
                                }
                            catch (Exception ex)
                                {
                                Logger.Log(" ...validation failed: ", LogLevel.Verbose);
                                Logger.Log(" " + ex.Message, LogLevel.Verbose);

                                // Drop this event if there was a verification failure and strict checking is enabled
                                if (c_Conf.SignatureCheckMode == SignatureCheckMode.Strict)
                                    {
                                    Logger.Log(" Strict validation - message discarded", LogLevel.Verbose);
                                    ShowTrayBalloon(c_BalloonInfoTitle, "Signature verification failed, message discarded. Check the VOEvent Receiver log.", ToolTipIcon.Warning);
                                    // Restore the timer so this procedure will run again
                                    tmrAlert.Enabled = true;
                                    return;
                                    }
                                }
                            } // Check signature

                        // Pass the event to the filter program
                        Logger.Log("Filtering...", LogLevel.Verbose);

                        // FilterEvent returns the filter's standard output, or a "|~e...|" string
                        // of its own on failures, which is rejected below as an explanation with
                        // an error icon.
                        string Result = FilterEvent(newXML, signerId).Trim();
                        // An empty or whitespace-only output is a silent rejection with no
                        // balloon.
                        if (Result == "")
                            {
                            Logger.Log("...rejected by filter", LogLevel.Verbose);

                            // Restore the timer so this procedure will run again
                            tmrAlert.Enabled = true;
                            return;
                            }

                        // Note: The filter can pass parameters for new revision events to decide if they will be interrupts or not   

                        // Parse the return value from the filter
                        string[] filterOutputElements = Result.Split('|');
                        // Output format is name|message|template|option. For "GRB1|~wLow
                        // sky|grb|timecrit" this gives eventName "GRB1", a Warning icon, message
                        // "Low sky", template "grb" and timeCritical true.
                        eventName = filterOutputElements[0].Trim();
                        if (filterOutputElements.Length >= 2)
                            {
                            filterMessage = filterOutputElements[1].Trim();
                            }
                        // A message starting with "~" and a letter picks the balloon icon: i, w, e
                        // or n; the two characters are then cut off. An unknown letter keeps the
                        // Info icon but is still cut off.
                        if (filterMessage.Length >= 2 && filterMessage.Substring(0, 1) == "~")
                            {
                            switch (filterMessage.Substring(1, 1).ToLower())
                                {
                                case "i" : filterIcon = ToolTipIcon.Info; break;
                                case "w" : filterIcon = ToolTipIcon.Warning; break;
                                case "e" : filterIcon = ToolTipIcon.Error; break;
                                case "n" : filterIcon = ToolTipIcon.None; break;
                                }
                            // For "~eNot found", filterMessage becomes "Not found" and the icon is
                            // Error.
                            filterMessage = filterMessage.Substring(2);
                            }

                        // No template mean the filter has declined to process this event
                        if (eventName == "" && filterMessage != "")
                            {
                            Logger.Log("...rejected by filter with explanation:", LogLevel.Verbose);
                            Logger.Log(filterMessage, LogLevel.Verbose);
                            ShowTrayBalloon(c_BalloonInfoTitle, filterMessage, filterIcon);

                            // Restore the timer so this procedure will run again
                            tmrAlert.Enabled = true;
                            return;
                            }

                        // Reached when a name is present or both name and message are empty; in
                        // both cases the template part is required.
                        if (filterOutputElements.Length < 3) // RTML (aka template) MUST be the third output, there may be SC2 message fourth
                            {
                            string Alert = "Broken filter: return did not contain at least three parts. Cannot process message.";
                            Logger.Log("FILTER ERROR: " + Alert, LogLevel.Brief);
                            ShowTrayBalloon(c_BalloonAlertTitle, Alert, ToolTipIcon.Warning);

                            if (c_Conf.EnableEmailAlerts)
                                c_Sch.SendEmail("VOEvent Filter Failure", Alert);

                            // Restore the timer so this procedure will run again
                            tmrAlert.Enabled = true;
                            return;
                            }
                        // The third part names the RTML file in ReceiverData; an extension is
                        // added later if it has none.
                        templateName = filterOutputElements[2].Trim();

                        // are there any additional options from the filter?
                        if (filterOutputElements.Length > 3)
                            {
                            // Only "timecrit" is understood, ignoring case and spaces; anything
                            // else is logged and the event goes on as not time-critical.
                            switch (filterOutputElements[3].ToLower().Trim())
                                {
                                case "timecrit":    timeCritical = true;        break;
                                default:            Logger.Log("Filter returned unknown option \"" + filterOutputElements[3] + "\".", LogLevel.Brief);
                                                    break;
                                }
                            }

                        // We have a match
                        eventAlert = (timeCritical ? "Time-critical " : "") + "VOEvent received for " + eventName + " ";
                        // coordinates in a unit other than degrees count as none
                        bool hasCoords;
                        // Reading RA or Dec throws VOEventFormatException when the unit is not
                        // degrees, and that is treated the same as missing coordinates.
                        try { hasCoords = VO.RAExists && VO.DecExists; }
                        catch (SimpleVOEvent.VOEventFormatException) { hasCoords = false; }
                        if (!hasCoords)
                            {
                            eventAlert += "but it has no coordinate information.";
                            ShowTrayBalloon(c_BalloonAlertTitle, eventAlert, ToolTipIcon.Info);
                            Logger.Log(eventAlert, LogLevel.Verbose);

                            // Restore the timer so this procedure will run again
                            tmrAlert.Enabled = true;
                            return;
                            }

                        if (timeCritical && VO.ObsDateTimeExists)
                            {
                            // The age is taken on the scheduler's clock; MaximumAge is in minutes.
                            // With MaximumAge 60, an event observed 75 minutes ago is dropped.
                            TimeSpan alertAge = c_Sch.ClockUtcNow - VO.ObsDateTime;
                            if (alertAge.TotalMinutes > c_Conf.MaximumAge)
                                {
                                eventAlert += "but it is too old.";
                                ShowTrayBalloon(c_BalloonAlertTitle, eventAlert, ToolTipIcon.Info);
                                Logger.Log(eventAlert, LogLevel.Verbose);

                                // Restore the timer so this procedure will run again
                                tmrAlert.Enabled = true;
                                return;
                                }
                            }

                        // The event's RA is in degrees and IsObservable takes hours, so 97.5
                        // degrees is passed as 6.5.
                        if (timeCritical && !c_Sch.IsObservable(VO.RA / 15.0, VO.Dec, c_Sch.ClockUtcNow))
                            {
                            // The event is parked with everything needed to rebuild the plan
                            // later; a newer parked event replaces an older one.
                            c_LastVO = VO;
                            c_LastXml = newXML;
                            c_LastVOName = eventName;
                            c_LastVOMessage = filterMessage;
                            c_LastVOTemplate = templateName;
                            c_LastVOTimeCrit = timeCritical;

                            eventAlert += "but it is not yet observable.";
                            ShowTrayBalloon(c_BalloonAlertTitle, eventAlert, ToolTipIcon.Info);

                            if (c_Conf.EnableEmailAlerts)
                                c_Sch.SendEmail(c_BalloonAlertTitle, eventAlert);

                            Logger.Log(eventAlert, LogLevel.Verbose);

                            // Restore the timer so this procedure will run again
                            tmrAlert.Enabled = true;
                            return;
                            }
                        }
                    else
                        {
                        // not newer than the pending time-critical event, handle that one instead
                        VO = null;
                        }
                    }

                // a new event that got this far is processed right away, otherwise check the pending one
                if ((VO == null) && (c_LastVO != null))
                    {
                    // Reached when no new event passed the checks above this tick, or when the new
                    // one was not newer than the parked event.
                    eventAlert = "Old time-critical alert for " + c_LastVOName + " ";
                    if (c_LastVO.ObsDateTimeExists)
                        {
                        // A parked event past MaximumAge is announced, dropped and never
                        // scheduled.
                        if ((c_Sch.ClockUtcNow - c_LastVO.ObsDateTime).TotalMinutes > c_Conf.MaximumAge)
                            {
                            eventAlert += "has become too old.";
                            ShowTrayBalloon(c_BalloonAlertTitle, eventAlert, ToolTipIcon.Info);

                            if (c_Conf.EnableEmailAlerts)
                                c_Sch.SendEmail(c_BalloonAlertTitle, eventAlert);

                            c_LastVO = null;
                            c_LastXml = "";
                            Logger.Log(eventAlert, LogLevel.Verbose);

                            // Restore the timer so this procedure will run again
                            tmrAlert.Enabled = true;
                            return;
                            }
                        }
                
                    // Still not observable: the event stays parked and is checked again on the
                    // next tick.
                    if (!c_Sch.IsObservable(c_LastVO.RA / 15.0, c_LastVO.Dec, c_Sch.ClockUtcNow))
                        {
                        // Restore the timer so this procedure will run again
                        tmrAlert.Enabled = true;
                        return;
                        }
                    eventAlert += "has become observable";
                    }

                // Reached with VO set by a new event that passed every check, or null with the
                // parked event now observable, or null with nothing to do.
                if (VO == null)
                    {
                    if (c_LastVO == null)
                        {
                        // Restore the timer so this procedure will run again
                        tmrAlert.Enabled = true;
                        return;
                        }
                    // When we get here we are no longer dealing with the incoming message but an old time-critical VOEvent that just became observeble

                    // set up to process the old message
                    VO = c_LastVO;
                    // The parked copies stand in for what a new event would have set, so the steps
                    // below treat both the same.
                    newXML = c_LastXml;
                    eventName = c_LastVOName;
                    filterMessage = c_LastVOMessage;
                    templateName = c_LastVOTemplate;
                    timeCritical = c_LastVOTimeCrit;
                    }
                // now both new and old events are treated the same

                // warn if scheduler not running
                if (!c_Sch.DispatcherEnabled)
                    {
                    // A disabled dispatcher does not stop the plan from being added; the warning
                    // only goes to the log and to email.
                    String Alert = eventName + " is observable but the scheduler is disabled! Will still schedule observations.";

                    if (c_Conf.EnableEmailAlerts)
                        c_Sch.SendEmail(c_BalloonAlertTitle, Alert);

                    Logger.Log(Alert, LogLevel.Brief);
                    }

                // cancel old observable time crit so we don't also induce spurious double alerts
                c_LastVO = null;
                // Cleared before plan creation so a parked event is not processed again on the
                // next tick, even if a later step fails.
                c_LastXml = "";

                // Load the RTML template
                if (Path.GetExtension(templateName) == "") // no known file extension
                    templateName += ".rtml";
                // A template name without an extension gets ".rtml", e.g. "grb" reads
                // ReceiverData\grb.rtml.
                String Template = "";
                try
                    {
                    // ##PROJ## in the template becomes the event name from the filter.
                    Template = File.ReadAllText(c_Conf.Path + "\\ReceiverData\\" + templateName);
                    Template = Template.Replace("##PROJ##", eventName);

                    // With a single-user license the template's UserName element is replaced with
                    // the first user in the database, so the import does not need the user named
                    // in the template.
                    if (!c_Sch.MultiUserLicense)
                        {
                        // Replace <UserName> with the name of the one known user
                        ArrayList Users = c_DB.Users();
                        String Name = ((User)Users[0]).Name;
                        // Without the Singleline option .* stops at a line end, so the pattern
                        // only matches an opening and closing UserName tag that are on the same
                        // line.
                        Regex regex = new Regex("\\<UserName\\>.*\\<\\/UserName\\>"); // '\\' in C# string is one '\' in regex
                        Template = regex.Replace(Template, "<UserName>" + Name + "</UserName>");
                        }
                    }
                catch (Exception ex)
                    {
                    string Warning = "Failed to open template " + templateName + ": " + ex.Message;

                    Logger.Log(Warning, LogLevel.Brief);
                    ShowTrayBalloon(c_BalloonAlertTitle, Warning, ToolTipIcon.Error);

                    if (c_Conf.EnableEmailAlerts)
                        c_Sch.SendEmail(c_BalloonAlertTitle, Warning);

                    // Restore the timer so this procedure will run again
                    tmrAlert.Enabled = true;
                    return;
                    }

                // Create the ACP Scheduler Plan
                RTML23.Importer rtml = null;
                try
                    {
                    // The importer builds the project and plans from the template; they are added
                    // to the database in the step below.
                    rtml = new RTML23.Importer(c_DB);
                    rtml.ImportString(Template);
                    }
                catch (Exception ex)
                    {
                    String Alert = "RTML template " + templateName + " failed: " + ex.Message;
                    ShowTrayBalloon(c_BalloonAlertTitle, Alert, ToolTipIcon.Error);

                    if (c_Conf.EnableEmailAlerts)
                        c_Sch.SendEmail(c_BalloonAlertTitle, Alert);

                    Logger.Log("RTML template " + templateName + " failed: " + ex.ToString(), LogLevel.Brief);

                    // Restore the timer so this procedure will run again
                    tmrAlert.Enabled = true;
                    return;
                    }

                // Set if any imported plan is marked RunAtTime; passed to InterruptDispatcher for
                // time-critical events.
                bool runAtStarts = false;

                // now safe to add the imported plan to database
                try
                    {
                    // The transaction covers the project update, the event file write and every
                    // plan and observation update, up to the commit.
                    c_DB.BeginTransaction();
                    // Only the first imported project is used; the plans in rtml.Plans are treated
                    // as belonging to it.
                    Project P = ((Project)rtml.Projects[0]);

                    // Empty contact fields are filled from the configured author details.
                    if (P.ContactName.Trim() == "") P.ContactName = c_Conf.AuthorName;
                    if (P.ContactEmail.Trim() == "") P.ContactEmail = c_Conf.AuthorEmail;
                    if (P.ContactOrganization.Trim() == "") P.ContactOrganization = c_Conf.AuthorOrganization;

                    // The event's IVORN is kept as the project description.
                    P.Description = VO.IVORN;

                    // The "VOEvent" tag marks projects for the completion alert system; the tag is
                    // cleared when alerts are off.
                    if (c_Conf.CompletionAlertMode != Alerter.AlerterMode.Disabled)
                        {
                        P.ExternalID = "VOEvent"; // tag for outgoing alert system
                        }
                    else
                        {
                        P.ExternalID = ""; // could be dirty data
                        }

                    P.Update();
                    eventAlert += "- Scheduling observations!";
                    // The balloon is shown by the scheduler process rather than by this form's own
                    // tray icon.
                    c_Sch.PopTrayBalloon(c_BalloonAlertTitle, eventAlert, ToolTipIcon.Info);

                    if (c_Conf.EnableEmailAlerts)
                        c_Sch.SendEmail(c_BalloonAlertTitle, eventAlert, P.ContactEmail);

                    Logger.Log(eventAlert, LogLevel.Brief);
                    c_Sch.Log(eventAlert);

                    // save the event message to disk so remote clients can see it when they get our rtml
                    try
                        {
                        // Saved under the scheduler's web document root so remote clients that get
                        // the RTML can read the event too.
                        String dir = c_Sch.WebDocRoot + "\\VOEvent";
                        // The subfolders are created only when the VOEvent folder itself is
                        // missing.
                        if (!Directory.Exists(dir))
                            {
                            Directory.CreateDirectory(dir);
                            Directory.CreateDirectory(dir + "\\events");
                            Directory.CreateDirectory(dir + "\\events\\rcvd");
                            Directory.CreateDirectory(dir + "\\events\\sent");
                            Directory.CreateDirectory(dir + "\\images");
                            Directory.CreateDirectory(dir + "\\logs");
                            }
                        // Named after the project ID padded to 10 digits, e.g. project 42 writes
                        // events\rcvd\0000000042.xml.
                        File.WriteAllText(dir + "\\events\\rcvd\\" + P.ID.ToString("0000000000") + ".xml", newXML);
                        }
                    catch (Exception wx)
                        {
                        // The transaction is rolled back first, then the project is deleted
                        // outside it, and the tick ends.
                        c_DB.RollbackTransaction();          // get out of the catch clause with clean db
                        c_DB.DeleteProject(P);         // immediately clean up the cruft
                        eventAlert = "Failed to cache VOEvent message: " + wx.Message;
                        Logger.Log(eventAlert, LogLevel.Brief);
                        ShowTrayBalloon(c_BalloonAlertTitle, eventAlert, ToolTipIcon.Error);

                        if (c_Conf.EnableEmailAlerts)
                            c_Sch.SendEmail(c_BalloonAlertTitle, eventAlert);

                        // Restore the timer so this procedure will run again
                        tmrAlert.Enabled = true;
                        return;
                        }

                    // handle non-serial RTML (more than one target)
                    int cnt = rtml.Plans.Count;
                    // Each imported plan gets the event's name, time and description before it is
                    // written.
                    for (int i = 0; i < cnt; i++)
                        {
                        Plan PI = (Plan)rtml.Plans[i];

                        // in single, nonserial case the expansive and verbose english name looks goofy, so use event name from VOEvent
                        PI.Name = eventName;
                        // With several plans, "(0)", "(1)" and so on keep the names apart; a
                        // single plan keeps the bare event name.
                        if (cnt > 1)
                            {
                            PI.Name = PI.Name + " (" + i + ")";
                            }

                        // Insert the VOEvent time if there was one
                        if (VO.DateExists)
                            {
                            PI.TimeStamp = VO.Date;
                            }

                        // Append to description
                        if (VO.ObsDateTimeExists)
                            {
                            // The "s" format writes a sortable time such as 2024-05-01T03:04:05.
                            PI.Description = "Event observed at " + VO.ObsDateTime.ToString("s") + " UTC\r\n";
                            }

                        if (cnt > 1)
                            PI.Description = PI.Description + "Plan " + i + " of " + rtml.Plans.Count;
                        else 
                            PI.Description = PI.Description + "Plan";

                        PI.Description = PI.Description + " created using template " + templateName + ".";

                        // Dates before year 10 in the imported plan are offsets from now
                        if (PI.EarliestValid && PI.Earliest < DateTime.Parse("0010-01-01T00:00:00"))
                            {
                            // A date before year 10 is read as an offset from the scheduler's
                            // clock: year 1, 00:30 (30 minutes of ticks) becomes now plus 30
                            // minutes, and a zero date becomes one hour before now.
                            if (PI.Earliest.Ticks == 0)
                                PI.Earliest = c_Sch.ClockUtcNow.AddHours(-1);
                            else
                                PI.Earliest = c_Sch.ClockUtcNow.Add(new TimeSpan(PI.Earliest.Ticks));
                            }

                        // The latest time uses the same offset rule, but a zero date gives now
                        // plus 5 minutes.
                        if (PI.LatestValid && PI.Latest < DateTime.Parse("0010-01-01T00:00:00"))
                            {
                            if (PI.Latest.Ticks == 0)
                                PI.Latest = c_Sch.ClockUtcNow.AddMinutes(5);
                            else
                                PI.Latest = c_Sch.ClockUtcNow.Add(new TimeSpan(PI.Latest.Ticks));
                            }

                        // keep track of now starting plans for interrupts later
                        if (PI.RunAtTime) runAtStarts = true;

                        // Written before its observations, whose coordinates come from the event.
                        PI.Update(true);

                        foreach (Observation OI in PI.Observations)
                            {
                            // Each observation's coordinates are replaced with the event's,
                            // converted to J2000 when the event gives topocentric coordinates.
                            GetTargetCoordinates(VO, OI);
                            OI.Update(true);
                            }
                        }

                    // From here on the project and its plans exist in the database for the
                    // scheduler to see.
                    c_DB.CommitTransaction();

                    // give the scheduler a chance to get our plan into place, 5 seconds is just a hack
                    System.Threading.Thread.Sleep(5000);

                    // now make plan start if another is running
                    P.Disabled = false;
                    // The project is re-enabled and updated after the commit and the pause,
                    // outside the transaction.
                    P.Update();
                    foreach (Plan Plan in P.Plans)
                        {
                        // Resubmitting each plan makes the scheduler consider it again now that
                        // the project is enabled.
                        Plan.Resubmit();
                        }
                    }
                catch (Exception ex)
                    {
                    // Any database failure rolls back, is logged and closes the form; the timer is
                    // not re-enabled on this path.
                    c_DB.RollbackTransaction();
                    Logger.Log("Database error: " + ex.ToString(), LogLevel.Brief);
                    MessageBox.Show("Database error: " + ex.Message, "VOEvent Receiver", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                    return;
                    }

                if (timeCritical)
                    {
                    // Only time-critical events interrupt the dispatcher; runAtStarts tells it
                    // whether a plan with a run-at time is among them.
                    c_Sch.InterruptDispatcher(runAtStarts);
                    }

                // Restore the timer so this procedure will run again
                tmrAlert.Enabled = true;
                }
            catch (System.Runtime.Remoting.RemotingException)
                {
                // Any remoting failure in the tick means the scheduler is gone, and the form
                // closes.
                Logger.Log("The connection to the scheduler has been lost", LogLevel.Brief);
                MessageBox.Show("The connection to the scheduler has been lost", "VOEvent Receiver", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                }
            }
        #endregion Alert_Timer

        #region Toolstrip
        //================================== mnuControlExitItem_Click =================================
        private void mnuControlExitItem_Click(object sender, System.EventArgs e)
            {
            Close();
            }

        private void mnuGenFake_Click(object sender, System.EventArgs e)
            {
            double ra = 0;
            double dec = 0;

            // Each test item sits under a per-source submenu; the submenu's Tag names the template
            // file and the item's Tag the case.
            ToolStripMenuItem thisItem = (ToolStripMenuItem)sender;
            // these are stashed in the tags of the menu items to simplify maintenance
            string confEventType = (string)thisItem.OwnerItem.Tag;
            // Tags in use: OBS (observable now), LOW (below the horizon), OLD (past the age
            // limit); any other tag does nothing.
            string confEventOption = (string)thisItem.Tag;

            DateTime now = c_Sch.ClockUtcNow;
            // Event times are set 30 seconds back from the scheduler clock.
            double offset = 30; // move act on time for clock skew tolerance, etc. (seconds)
            DateTime nowEventTime = now.AddSeconds(-offset);
            double alt;
            double az;
            DateTime eventTime;
            DateTime idTime;
            switch (confEventOption)
                {
                case "OBS":
                    az = 90;
                    // Azimuth 90 at 20 degrees above the local horizon, so the target is
                    // observable at eventTime.
                    alt = c_Sch.GetHorizon(az) + 20;
                    eventTime = nowEventTime;
                    idTime = nowEventTime;
                    break;

                case "LOW":
                    az = 90;
                    // 10 degrees below the horizon at azimuth 90, so a time-critical event gets
                    // parked as not observable.
                    alt = c_Sch.GetHorizon(az) - 10;
                    eventTime = nowEventTime;
                    idTime = nowEventTime;
                    break;

                case "OLD":
                    az = 90;
                    alt = c_Sch.GetHorizon(az) + 20;
                    eventTime = nowEventTime;
                    // The position is still observable now, but ##DATE## is MaximumAge + 1 minutes
                    // earlier than the other cases; with MaximumAge 60 that is 61.5 minutes before
                    // the scheduler clock.
                    idTime = nowEventTime.AddMinutes(-(c_Conf.MaximumAge + 1));
                    break;

                default:
                    return;
                }

            // The scheduler returns RA in hours for the given altitude, azimuth and time.
            c_Sch.AltAzToRaDec(alt, az, eventTime, ref ra, ref dec);
            // Converted to degrees for the template, e.g. 6.5 hours becomes 97.5.
            ra = ra * 15;
 
            // Load the test event template
            string Template = "";
            try
                {
                // The file is FakeEventTemplate plus the submenu tag plus ".xml" in ReceiverData,
                // e.g. FakeEventTemplateSWF.xml.
                Template = File.ReadAllText(c_Conf.Path + "\\ReceiverData\\FakeEventTemplate" + confEventType + ".xml");
                Template = Template.Replace("##DATE##", idTime.ToString("s"));
                Template = Template.Replace("##RA##", ra.ToString("0.000000"));
                Template = Template.Replace("##DEC##", dec.ToString("0.00000"));
                // Next(999999) gives 0 to 999998, written as six digits, e.g. 42 becomes "000042",
                // so repeated test events get different ids.
                Template = Template.Replace("##RANDNUM##", c_RandGen.Next(999999).ToString("000000"));
                }
            catch (Exception)
                {
                MessageBox.Show(this, "Can't find file FakeEventTemplate" + confEventType + ".xml in ReceiverData.", "VOEvent Receiver", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
                }

            // also sign the VOEvent for tests of filters that care about signatures
            if (c_Conf.SignOutgoing && c_Conf.SigningKeyID != "" && c_Conf.KeyPassphrase != "")
                {
                // Signed only when signing is on and both a key id and a passphrase are set.
                XmlSignatures signer = new XmlSignatures(c_Conf.SigningKeyID, c_Conf.KeyPassphrase);
                Template = signer.Sign(Template);
                }

            // Schedule this event to the dispacher thread for processing
            lock (c_EventLock)
                {
                // The next tick picks the event up unless a broker message arrived in the same
                // interval.
                c_FakeAlert = Template;
                }
            }

        private void mnuHelpContents_Click(object sender, System.EventArgs e)
            {
            // Opens the help file's table of contents; Index and Search below use the matching
            // navigators.
            OpenHelp("contents");
            }
        private void mnuHelpIndex_Click(object sender, System.EventArgs e)
            {
            OpenHelp("index");
            }
        private void mnuHelpSearch_Click(object sender, System.EventArgs e)
            {
            OpenHelp("search");
            }

        private void mnuAbout_Click(object sender, System.EventArgs e)
            {
            // Shows major.minor.build and the broker the configuration points at.
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string Alert = string.Format("This is VOEvent Receiver version {0}.{1}.{2} and is connected to {3}:{4}",
                version.Major, version.Minor, version.Build, c_Conf.BrokerAddress, c_Conf.BrokerPort);

            ShowTrayBalloon("VOEvent Receiver", Alert, ToolTipIcon.Info);
            }

        #endregion Toolstrip

        #region System_Tray_Icon
        //================================== ctxMenuTrayRestore_Click =================================
        private void ctxMenuTrayRestore_Click(object sender, System.EventArgs e) // RE-entry point on non UI threads
            {
            // Only a minimized window is shown again; a visible one is just brought to the front.
            if (WindowState == FormWindowState.Minimized)
                {
                this.Show();
                WindowState = FormWindowState.Normal;
                ctxMenuTrayRestore.Enabled = false;
                }
            // Set focus
            this.Activate();
            this.Focus();
            }
        
        //================================== ctxMenuTrayExit_Click =================================
        private void ctxMenuTrayExit_Click(object sender, System.EventArgs e) // This is invoked from other threads to Close the form and execute end code on UI thread
            {
            Close();
            }
        #endregion System_Tray_Icon

        private void ctxMenuGridResetDefaults_Click(object sender, EventArgs e)
            {
            // Resets every setting in RcvrConfig after a Yes answer.
            DialogResult result = MessageBox.Show(this, "Are you sure you want to reset everything to default values?", "VOEvent Receiver", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
                {
                c_Conf.SetDefaults();
                }
            }

        private void propGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
            {
            // Only the alerting mode change is handled here; the grid writes other settings
            // straight into RcvrConfig.
            if (e.ChangedItem.Label == "Alerting Mode")
                {
                // Leaving Disabled starts a new Alerter; entering Disabled stops the running one;
                // switching between Test and Live keeps the running Alerter.
                if (e.OldValue.ToString() == "Disabled")
                    {
                    // just enabled, start it
                    c_Alerter = new Alerter(this);
                    c_Alerter.Start();
                    }
                else if (c_Alerter != null && e.ChangedItem.Value.ToString() == "Disabled")
                    {
                    // just disabled, stop it
                    c_Alerter.Stop();
                    c_Alerter = null;
                    }

                // The balloon tells the user what the new mode means for outgoing alerts.
                switch (e.ChangedItem.Value.ToString())
                    {
                    case "Disabled": ShowTrayBalloon(c_BalloonInfoTitle, "Completion alert VOEvents will no longer be sent.", ToolTipIcon.Info); break;
                    case "Test":     ShowTrayBalloon(c_BalloonInfoTitle, "Completion alert VOEvents will be sent as TEST messages.", ToolTipIcon.Info); break;
                    case "Live":     ShowTrayBalloon(c_BalloonInfoTitle, "Completion alert VOEvents will be sent as REAL OBSERVATION messages.", ToolTipIcon.Warning); break;
                    default:         ShowTrayBalloon(c_BalloonInfoTitle, "Programmer error - contact developer!.", ToolTipIcon.Warning); break;
                    }
                }
            }

        /// <summary>
        /// Runs on the listener thread for each message from the broker; the returned text is the
        /// reply. Any message counts as a sign of life for the 3-minute check in the tick.
        /// </summary>
        private string HandleRequest(string reqXml)
            {
            // ready to listen to new events
            c_LastMsgRcv = DateTime.Now;

            // respond to characters we received over the TCP socket with
            // either an acknowledgement or a heartbeat.

            string response;
            // Placeholders in the reply template are filled just below, and the role is changed to
            // ack for real messages.
            response =
@"<?xml version='1.0' encoding='UTF-8'?>

<trn:Transport role=""iamalive"" version=""0.1""  xmlns:trn=""http://www.telescope-networks.org/xml/Transport/v0.1"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xsi:schemaLocation=""http://www.telescope-networks.org/xml/Transport/v0.1 http://www.telescope-networks.org/schema/Transport-v0.1.xsd"">
    <Origin>ivo://uk.org.estar/estar.ex#</Origin>
    <Response>ivo://#IVOI##</Response>
    <TimeStamp>#DATE#</TimeStamp>
    <Meta>
        <Param name=""RECEIVER"" value=""ACP Scheduler VOEvent Receiver #VERS#"" />
        <Param name=""IPADDR"" value=""#IPADDR#"" />
        <Param name=""CONTACT"" value=""#EMAIL#"" />
    </Meta>
</trn:Transport>" + "\n";

            // compose a reasonable response template
            response = response.Replace("#DATE#", System.DateTime.UtcNow.ToString("s"));
            // The configured identity goes into the Response element.
            response = response.Replace("#IVOI#", c_Conf.IvoIdentity);
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string versionString = "V" + version.Major + "." + version.Minor + "." + version.Build;
            response = response.Replace("#VERS#", versionString);
            // Reports the local address of the TCP connection.
            response = response.Replace("#IPADDR#", c_SmpTcp.LocalIP);
            response = response.Replace("#EMAIL#", c_Conf.ContactEmail);

            // A heartbeat is answered in kind and its Origin becomes the Origin of this and later
            // replies; any other message is handed to the timer and answered with ack.
            if (reqXml.Contains("role=\"iamalive\""))
                {
                // grab the FULL ORIGIN in the iamalive from the broker
                c_BrokerOrigin = Regex.Replace(reqXml, ".*<Origin>(.*)</Origin>.*", "$1", RegexOptions.Singleline);
                Logger.Log("Received and replied to 'iamalive'", LogLevel.Debug);
                }
            else
                {
                // pass actual messages along
                lock (c_EventLock)
                    {
                    Logger.Log("Got a real message... queued", LogLevel.Debug);
                    // we might clobber previous message, if scheduler were not as responsive as broker
                    c_EventXml = reqXml;
                    }

                // and respond to broker
                response = response.Replace("role=\"iamalive\"", "role=\"ack\"");
                }

            // fix the origin to reflect owner of this socket
            response = Regex.Replace(response, "<Origin>.*</Origin>", "<Origin>" + c_BrokerOrigin + "</Origin>");

            // The Origin in the reply is set to the broker's origin last taken from an iamalive,
            // or the default from the constructor.
            return response;
            }

        /// <summary>
        /// Sends SimpleTcp's log lines to the receiver log at Verbose level.
        /// </summary>
        private void TcpLogger(string msg)
            {
            Logger.Log(msg, LogLevel.Verbose);
            }

        /// <summary>
        /// Shows SimpleTcp's notices as tray balloons; ShowTrayBalloon moves the call onto the UI
        /// thread.
        /// </summary>
        private void TcpNotifier(string msg, SimpleTcp.NotifierMessageType msgType)
            {
            ToolTipIcon icon;
            switch (msgType)
                {
                case SimpleTcp.NotifierMessageType.Error     : icon = ToolTipIcon.Error;   break;
                case SimpleTcp.NotifierMessageType.Info      : icon = ToolTipIcon.Info;    break;
                case SimpleTcp.NotifierMessageType.Warning   : icon = ToolTipIcon.Warning; break;
                default                                      : icon = ToolTipIcon.None;    break;
                }

            ShowTrayBalloon(c_BalloonInfoTitle, msg, icon);
            } // TcpNotifier

        /// <summary>
        /// Body of the listener thread: one broker session per run. The timer restarts it when the
        /// thread ends.
        /// </summary>
        private void Listener()
            {
            try
                {
                // overlapping calls can leave sockets open, but allow 'em anyway
                if (c_SmpTcp != null) 
                    {
                    // A session left by an earlier run is disposed before a new one is made.
                    c_SmpTcp.Dispose();
                    c_SmpTcp = null;
                    }

                // A new SimpleTcp per run, so a restart always begins with a fresh socket.
                c_SmpTcp = new SimpleTcp();

                // Debug logging from SimpleTcp is turned on only at the Debug log level.
                if (c_Conf.LogLevel == LogLevel.Debug)
                    {
                    c_SmpTcp.DebugLogging = true;
                    }

                // wire up some stuf to status interface
                c_SmpTcp.LoggingHandler  = new SimpleTcp.Logger(TcpLogger);
                // Both handlers are set before the blocking call, so the first connection notices
                // already reach the log and tray.
                c_SmpTcp.NotifierHandler = new SimpleTcp.Notifier(TcpNotifier);

                // blocks calling thread until disconnection, consuming broker messages
                c_SmpTcp.ConnectedListener(c_Conf.BrokerAddress, c_Conf.BrokerPort, new SimpleTcp.MessageHandler(HandleRequest));
                }
            catch (System.Runtime.Remoting.RemotingException) // connection to scheduler lost
                {
                // quit immediately, main app thread will notice, but nobody will see the message
                return;
                }
            catch (ThreadAbortException)
                {
                if (c_AppClosing == false) // Error messages when closing are not very interesting
                    {
                    Logger.Log("Listener thread aborted, probably shutting down or restarting receiver.", LogLevel.Debug);
                    }
                }
            catch (Exception ex)
                {
                if (c_AppClosing == false) // Error messages when closing are not very interesting
                    {
                    Logger.Log("Listener thread fatal error: " + ex.ToString(), LogLevel.Brief);
                    }
                }
            finally
                {
                if (c_SmpTcp != null) // cleanup overlapping incarnations
                    {
                    c_SmpTcp.Dispose();
                    c_SmpTcp = null;
                    }
                }
            } // Listener

        //================================== FilterEvent ==================================
        private string FilterEvent(string eventXml, string signerId)
            {
            // With no filter configured every event is rejected, and the "~e" prefix shows the
            // reason with an error icon.
            if (c_Conf.FilterExecutable == "")
                return "|~eVOEvent filter not configured! This event will be discarded|";    

            string folder = c_Conf.Path + "\\ReceiverData";

            Process P = new Process();
            // The filter is looked up first in ReceiverData, then in the Windows system32 folder;
            // if neither has it the event is rejected.
            if (File.Exists(folder + "\\" + c_Conf.FilterExecutable))
                P.StartInfo.FileName = folder + "\\" + c_Conf.FilterExecutable;
            else if (File.Exists(Environment.GetEnvironmentVariable("SystemRoot") + "\\system32\\" + c_Conf.FilterExecutable))
                P.StartInfo.FileName = Environment.GetEnvironmentVariable("SystemRoot") + "\\system32\\" + c_Conf.FilterExecutable;
            else
                return "|~eVOEvent filter " + c_Conf.FilterExecutable + " not found! This event will be discarded|";

            string cscriptParam = "";
            // A cscript filter gets //NoLogo so no banner text lands in the output.
            if (c_Conf.FilterExecutable.ToLower().StartsWith("cscript"))
                cscriptParam += "//NoLogo ";

            // the signer id comes from the message, keep it from breaking out of its quotes
            string safeSignerId = (signerId ?? "").Replace("\"", "");

            // The filter also gets the type codes, the ReceiverData folder and the signer id as
            // quoted switches after the configured arguments.
            P.StartInfo.Arguments = cscriptParam + c_Conf.FilterArguments + " \"/ftypes:" + c_Conf.FilterTypeCodes+"\"" + "  \"/rxdata:"+folder+"\"" + "  \"/signer:" + safeSignerId + "\"";

            P.StartInfo.WorkingDirectory = folder;
            P.StartInfo.UseShellExecute = false;
            P.StartInfo.CreateNoWindow = true;
            P.StartInfo.RedirectStandardInput = true;
            P.StartInfo.RedirectStandardOutput = true;
            P.StartInfo.RedirectStandardError = true;
            // All three standard streams are redirected so the event goes in and the result and
            // errors come back without a window.
            P.Start();

            StreamWriter inputStream = P.StandardInput;
            inputStream.AutoFlush = true;
            StreamReader outputStream = P.StandardOutput;
            StreamReader errorStream = P.StandardError;

            // Send it the XML
            inputStream.Write(eventXml);
            // Closing stdin marks the end of the event XML so the filter can finish reading.
            inputStream.Close();

            // Get the output - before WaitForExit(), to avoid a potential deadlock
            string output = outputStream.ReadToEnd();
            string errors = errorStream.ReadToEnd();
            P.WaitForExit();

            // A non-zero exit becomes a "|~e...|" rejection with the filter's stderr as the
            // reason.
            if(P.ExitCode != 0)
                {
                string message = "**Filter task exited with error status " + P.ExitCode + ": " + errors;
                outputStream.Close();
                errorStream.Close();
                P.Close();
                return "|~e" + message + "|";
                }

            outputStream.Close();
            errorStream.Close();
            P.Close();
            // The raw stdout is returned; the tick trims it and splits it on "|".
            return output;
            }

        //================================== PrePatchXML ==================================
        private string PrePatchXML(string eventXml)
            {
            // With no pre-patcher configured, the XML is used as received.
            if (c_Conf.PatcherExecutable == "")
                return eventXml;

            Process P = new Process();
            // Looked up in ReceiverData, then system32. If neither has it, FileName stays empty
            // and Start throws, which the tick reports as a pre-patcher failure.
            if (File.Exists(c_Conf.Path + "\\ReceiverData\\" + c_Conf.PatcherExecutable))
                P.StartInfo.FileName = c_Conf.Path + "\\ReceiverData\\" + c_Conf.PatcherExecutable;
            else if (File.Exists(Environment.GetEnvironmentVariable("SystemRoot") + "\\system32\\" + c_Conf.PatcherExecutable))
                P.StartInfo.FileName = Environment.GetEnvironmentVariable("SystemRoot") + "\\system32\\" + c_Conf.PatcherExecutable;

            string cscriptParam = "";
            if (c_Conf.PatcherExecutable.ToLower().StartsWith("cscript"))
                cscriptParam += "//NoLogo ";

            P.StartInfo.Arguments = cscriptParam + c_Conf.PatcherArguments;
            P.StartInfo.WorkingDirectory = c_Conf.Path + "\\ReceiverData";
            P.StartInfo.UseShellExecute = false;
            P.StartInfo.CreateNoWindow = true;
            P.StartInfo.RedirectStandardInput = true;
            P.StartInfo.RedirectStandardOutput = true;
            P.StartInfo.RedirectStandardError = true;
            // Runs with ReceiverData as working folder and the same stream handling as the filter.
            P.Start();

            StreamWriter inputStream = P.StandardInput;
            inputStream.AutoFlush = true;
            StreamReader outputStream = P.StandardOutput;
            StreamReader errorStream = P.StandardError;

            // Send it the XML
            inputStream.Write(eventXml);
            inputStream.Close();

            // Get the output - before WaitForExit(), to avoid a potential deadlock
            string output = outputStream.ReadToEnd();
            string errors = errorStream.ReadToEnd();
            P.WaitForExit();

            // A non-zero exit is logged and shown here, not by the tick.
            if (P.ExitCode != 0)
                {
                string message = "**Pre-patcher task exited with error status " + P.ExitCode + ": " + errors;
                Logger.Log("**" + message, LogLevel.Brief);
                ShowTrayBalloon(c_BalloonInfoTitle, message, ToolTipIcon.Warning);

                outputStream.Close();
                errorStream.Close();
                P.Close();

                // Returning "" means no event is parsed for this tick, so the message is dropped.
                return "";
                }

            outputStream.Close();
            errorStream.Close();
            P.Close();
            return output;
            }

        //================================== GetTargetCoordinates ==================================
        private void GetTargetCoordinates(SimpleVOEvent.Document VO, Observation O)
            {
            // Handle event message's coordinate system
            if (!VO.CoordSystemIDExists)
                {
                // Without a coordinate system id the event's RA (degrees) and Dec are taken as
                // J2000, with RA divided by 15 into hours.
                Logger.Log("** Event message missing coordinate system ID, assuming J2000.", LogLevel.Brief);

                O.RA = VO.RA / 15.0;
                O.Dec = VO.Dec;
                return;
                }

            // Only a system id containing "TOPO" is converted; GEO and anything else are used as
            // given, and only the latter logs a warning.
            if (!VO.CoordSystemID.Contains("TOPO"))
                {
                if (!VO.CoordSystemID.Contains("GEO"))
                    Logger.Log("** Event message contained neither TOPO nor GEO coordinates, assuming J2000.", LogLevel.Brief);

                O.RA = VO.RA / 15.0;
                O.Dec = VO.Dec;
                return;
                }

            // Converting topocentric coordinates needs the observer's site, so missing latitude,
            // longitude or elevation leave them unconverted.
            if (!VO.ObsLatExists || !VO.ObsLongExists || !VO.ObsElevExists)
                {
                Logger.Log("** Event message contained TOPO coordinates but lat/long/elev missing, use coords as is.", LogLevel.Brief);
                O.RA = VO.RA / 15.0;
                O.Dec = VO.Dec;
                return;
                }

            // Observation and event time (assumed coincident to high precision
            site observerSite = new siteClass();
            // The site is the one given in the event, not the local observatory.
            observerSite.Latitude = VO.ObsLat;
            observerSite.Longitude = VO.ObsLong;
            observerSite.Height = VO.ObsElev;
            // The scheduler's current clock serves as the time of both event and observation.
            double jd = DateUtcToJulian(c_Sch.ClockUtcNow);

            // Set up the catalog entry for the source
            star catEntry = new starClass();
            // The event's coordinates are loaded as if they were J2000 to get truePlace, the
            // target for the iteration below.
            catEntry.RightAscension = VO.RA / 15.0;
            catEntry.Declination = VO.Dec;

            // Compute the true place
            PositionVector truePlace = catEntry.GetAstrometricPosition(jd);

            // Initially assume apparent and true places coincide.
            star appEntry = new starClass();
            // The first guess for the J2000 position is the given coordinates.
            appEntry.RightAscension = VO.RA / 15.0;
            appEntry.Declination = VO.Dec;

            int i;
            // Up to 4 passes of fixed-point iteration look for J2000 coordinates whose topocentric
            // place equals the event's coordinates.
            for (i = 0; i < 4; i++)
                {
                // Compute the apparent position assuming the current value of tpos
                PositionVector appPlace = appEntry.GetTopocentricPosition(jd, observerSite, false);

                // Stops once the topocentric place of the guess is within 2.778e-05 degrees of the
                // event's coordinates; _sphDist takes RA in hours and Dec in degrees.
                if (_sphDist(catEntry.RightAscension, catEntry.Declination, appPlace.RightAscension, appPlace.Declination) < 2.778e-05) // 0.1 arcsec
                    break;

                // The error vector is the difference in true and apparent places.
                double ex = truePlace.x - appPlace.x;
                // The difference is taken in Cartesian position vectors, so it applies near the
                // poles and across RA 0 as well.
                double ey = truePlace.y - appPlace.y;
                double ez = truePlace.z - appPlace.z;

                // Add the error corrections to appEntry and compute the apparent position.
                PositionVector candidate = appEntry.GetAstrometricPosition(jd);
                // Shifting the guess's position vector by the error moves it toward a place whose
                // topocentric image matches.
                candidate.x += ex;
                candidate.y += ey;
                candidate.z += ez;
                appEntry.RightAscension = candidate.RightAscension;
                appEntry.Declination = candidate.Declination;
                }

            // i reaches 4 only when no pass met the limit; a break on the last pass leaves i at 3.
            if (i >= 4)
                {
                Logger.Log("** Topo to J2000 failed, using topo coords as is.", LogLevel.Brief);

                O.RA = VO.RA / 15.0;
                O.Dec = VO.Dec;
                return;
                }

            // Converged: the observation gets the J2000 guess (RA in hours).
            O.RA = appEntry.RightAscension;
            O.Dec = appEntry.Declination;
            return;
            }

        //================================== DateUtcToJulian ==================================
        private double DateUtcToJulian(DateTime dt)
            {
            // Ticks of 2000-01-01 00:00 UTC, which is Julian date 2451544.5.
            const double UtcJ2kEpoch = 630822816000000000.0; // jan 1, 2000 00:00 UTC
            const double TicksPerDay = 864000000000.0;
            const double JulianAtJ2kEpoch = 2451544.5;

            // Counts from the epoch in 100 ns ticks; the DateTime's Kind is not checked, so a UTC
            // time must be passed.
            double ticksFromJ2kEpoch = (dt.Ticks - UtcJ2kEpoch);

            // For 2000-01-01 12:00 UTC the tick difference is 432000000000, half a day, giving
            // 2451545.0.
            double asJulianDate = (JulianAtJ2kEpoch + (ticksFromJ2kEpoch / TicksPerDay));
            return asJulianDate;
            }

        /// <summary>
        /// Degree and radian conversion factors used by _sphDist.
        /// </summary>
        const double DEGRAD = Math.PI / 180.0;
        const double RADDEG = 180.0 / Math.PI;

        //================================== _equ2usr ==================================
        // spherical to Cartesian unit vector
        double[] _equ2usr(double a, double d)
            {
            // Unit vector from RA and Dec given in radians.
            double[] x = new double[3];
            double cosd = Math.Cos(d);

            x[0] = Math.Cos(a) * cosd;
            x[1] = Math.Sin(a) * cosd;
            x[2] = Math.Sin(d);

            return x;
            }
        //================================== _sphDist ==================================
        double _sphDist(double a1, double d1, double a2, double d2)
            {
            // Returns the angle in degrees between two positions given as RA in hours and Dec in
            // degrees.
            double a, c;
            double degRad = DEGRAD;

            // Convert from spherical to Cartesian coordinates.

            double ra1 = 15.0 * degRad * a1;
            // Hours to radians: 15 degrees per hour, then degrees to radians.
            double ra2 = 15.0 * degRad * a2;
            double dec1 = degRad * d1;
            double dec2 = degRad * d2;

            double[] apos1 = _equ2usr(ra1, dec1);
            double[] apos2 = _equ2usr(ra2, dec2);

            // Compute the inner product as the cosine of the angular difference.
            c = 0.0;
            for (int j = 0; j < 3; j++)
                {
                a = apos1[j] - apos2[j];
                c += a * a;
                }
            // c is a quarter of the squared chord between the unit vectors, which equals sin
            // squared of half the angle.
            c = c / 4.0;

            // The angle is 2·atan2(sin(θ/2), cos(θ/2)), with Max guarding the square root against
            // rounding. Two points on the equator one hour apart give c = 0.01704 and 15 degrees.
            return RADDEG * 2.0 * Math.Atan2(Math.Sqrt(c), Math.Sqrt(Math.Max(0.0, 1.0 - c)));
            }

        //================================== OpenHelp ==================================
        private void OpenHelp(string Target)
            {
            // The help file is in the Help folder of the configured path.
            string fileName = "file://" + c_Conf.Path + "\\Help\\ACP Scheduler Help.chm";

            // Determine help navigator to use
            HelpNavigator navigator;
            object parameter = null;
            // Contents, index and search map to their navigators, with an empty search string for
            // Find; any other name opens that topic, and an empty name opens the contents.
            switch (Target.ToLower())
                {
                case "contents":
                    navigator = HelpNavigator.TableOfContents;
                    break;
                case "index":
                    navigator = HelpNavigator.Index;
                    break;
                case "search":
                    navigator = HelpNavigator.Find;
                    parameter = "";
                    break;
                default:
                    if (Target == "")
                        navigator = HelpNavigator.TableOfContents;
                    else
                        {
                        navigator = HelpNavigator.Topic;
                        parameter = Target;
                        }
                    break;
                }

            // Open the help
            Help.ShowHelp(this, fileName, navigator, parameter);
            }

        //================================== ShowTrayBalloon ==================================
        private void ShowTrayBalloon(string title, string message, ToolTipIcon icon)
            {
            // Calls from other threads are queued onto the window's thread with BeginInvoke and
            // return without waiting.
            if (InvokeRequired) // the listener thread's notices go through the window's thread
                { BeginInvoke(new Action<string, string, ToolTipIcon>(ShowTrayBalloon), title, message, icon); return; }
            ntiTray.Visible = false;    // work around MS bug: if a messgage is already visible, this one won't display
            ntiTray.Visible = true;     // so restore hidden balloon to get reliable visible message

            // The balloon asks for 5 seconds, with the given title, text and icon.
            ntiTray.ShowBalloonTip(5000, title, message, icon);

            }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            // Releases the designer-created components, including the timer and the tray icon.
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tmrAlert = new System.Windows.Forms.Timer(this.components);
            this.ntiTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.propGrid = new System.Windows.Forms.PropertyGrid();
            this.ctxMenuTray = new System.Windows.Forms.ContextMenu();
            this.ctxMenuTrayRestore = new System.Windows.Forms.MenuItem();
            this.ctxMenuTrayExit = new System.Windows.Forms.MenuItem();
            this.ctxMenuGrid = new System.Windows.Forms.ContextMenu();
            this.ctxMenuGridResetDefaults = new System.Windows.Forms.MenuItem();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuControl = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuControlExitItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFake = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeSwift = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeSwiftNowObsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeSwiftNowLowItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeSwift2hrOldItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeIntegral = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeIntegralNowObsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeIntegralNowLowItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeIntegral2hrOldItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeCatot = new System.Windows.Forms.ToolStripMenuItem();
            this.nowAndObservableToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.nowButTooLowToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.hoursOldToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeAlrino = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeDc3NowObsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeDc3NowLowItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeAlrino2hrOldItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeCustomNowObsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeCustomNowLowItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFakeCustom2hrOldItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmrAlert
            // 
            this.tmrAlert.Interval = 1000;
            this.tmrAlert.Tick += new System.EventHandler(this.tmrAlert_Tick);
            // 
            // ntiTray
            // 
            this.ntiTray.Icon = ((System.Drawing.Icon)(resources.GetObject("ntiTray.Icon")));
            this.ntiTray.Text = "VOEvent Receiver";
            this.ntiTray.Visible = true;
            this.ntiTray.DoubleClick += new System.EventHandler(this.ctxMenuTrayRestore_Click);
            // 
            // propGrid
            // 
            this.propGrid.CommandsBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.propGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propGrid.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.propGrid.LineColor = System.Drawing.SystemColors.Control;
            this.propGrid.Location = new System.Drawing.Point(0, 24);
            this.propGrid.Name = "propGrid";
            this.propGrid.Size = new System.Drawing.Size(386, 489);
            this.propGrid.TabIndex = 1;
            this.propGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propGrid_PropertyValueChanged);
            // 
            // ctxMenuTray
            // 
            this.ctxMenuTray.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ctxMenuTrayRestore,
            this.ctxMenuTrayExit});
            // 
            // ctxMenuTrayRestore
            // 
            this.ctxMenuTrayRestore.Index = 0;
            this.ctxMenuTrayRestore.Text = "Restore VOEvent Receiver";
            this.ctxMenuTrayRestore.Click += new System.EventHandler(this.ctxMenuTrayRestore_Click);
            // 
            // ctxMenuTrayExit
            // 
            this.ctxMenuTrayExit.Index = 1;
            this.ctxMenuTrayExit.Text = "Exit VOEvent Receiver";
            this.ctxMenuTrayExit.Click += new System.EventHandler(this.ctxMenuTrayExit_Click);
            // 
            // ctxMenuGrid
            // 
            this.ctxMenuGrid.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ctxMenuGridResetDefaults});
            // 
            // ctxMenuGridResetDefaults
            // 
            this.ctxMenuGridResetDefaults.Index = 0;
            this.ctxMenuGridResetDefaults.Text = "Reset all to defaults";
            this.ctxMenuGridResetDefaults.Click += new System.EventHandler(this.ctxMenuGridResetDefaults_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.SystemColors.Window;
            this.menuStrip.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuControl,
            this.mnuGenFake,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(386, 24);
            this.menuStrip.TabIndex = 2;
            // 
            // mnuControl
            // 
            this.mnuControl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuControlExitItem});
            this.mnuControl.Name = "mnuControl";
            this.mnuControl.Size = new System.Drawing.Size(58, 20);
            this.mnuControl.Text = "Control";
            // 
            // mnuControlExitItem
            // 
            this.mnuControlExitItem.Name = "mnuControlExitItem";
            this.mnuControlExitItem.Size = new System.Drawing.Size(106, 22);
            this.mnuControlExitItem.Text = "Exit";
            this.mnuControlExitItem.Click += new System.EventHandler(this.mnuControlExitItem_Click);
            // 
            // mnuGenFake
            // 
            this.mnuGenFake.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGenFakeSwift,
            this.mnuGenFakeIntegral,
            this.mnuGenFakeCatot,
            this.mnuGenFakeAlrino,
            this.mnuGenFakeCustom});
            this.mnuGenFake.Name = "mnuGenFake";
            this.mnuGenFake.Size = new System.Drawing.Size(135, 20);
            this.mnuGenFake.Text = "Generate Test Event";
            // 
            // mnuGenFakeSwift
            // 
            this.mnuGenFakeSwift.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGenFakeSwiftNowObsItem,
            this.mnuGenFakeSwiftNowLowItem,
            this.mnuGenFakeSwift2hrOldItem});
            this.mnuGenFakeSwift.Name = "mnuGenFakeSwift";
            this.mnuGenFakeSwift.Size = new System.Drawing.Size(181, 22);
            this.mnuGenFakeSwift.Tag = "SWF";
            this.mnuGenFakeSwift.Text = "SWIFT GRB";
            // 
            // mnuGenFakeSwiftNowObsItem
            // 
            this.mnuGenFakeSwiftNowObsItem.Name = "mnuGenFakeSwiftNowObsItem";
            this.mnuGenFakeSwiftNowObsItem.Size = new System.Drawing.Size(197, 22);
            this.mnuGenFakeSwiftNowObsItem.Tag = "OBS";
            this.mnuGenFakeSwiftNowObsItem.Text = "Now and observable";
            this.mnuGenFakeSwiftNowObsItem.Click += new System.EventHandler(this.mnuGenFake_Click);
            // 
            // mnuGenFakeSwiftNowLowItem
            // 
            this.mnuGenFakeSwiftNowLowItem.Name = "mnuGenFakeSwiftNowLowItem";
            this.mnuGenFakeSwiftNowLowItem.Size = new System.Drawing.Size(197, 22);
            this.mnuGenFakeSwiftNowLowItem.Tag = "LOW";
            this.mnuGenFakeSwiftNowLowItem.Text = "Now but too low";
            this.mnuGenFakeSwiftNowLowItem.Click += new System.EventHandler(this.mnuGenFake_Click);
            // 
            // mnuGenFakeSwift2hrOldItem
            // 
            this.mnuGenFakeSwift2hrOldItem.Name = "mnuGenFakeSwift2hrOldItem";
            this.mnuGenFakeSwift2hrOldItem.Size = new System.Drawing.Size(197, 22);
            this.mnuGenFakeSwift2hrOldItem.Tag = "OLD";
            this.mnuGenFakeSwift2hrOldItem.Text = "2 hours old";
            this.mnuGenFakeSwift2hrOldItem.Click += new System.EventHandler(this.mnuGenFake_Click);
            // 
            // mnuGenFakeIntegral
            // 
            this.mnuGenFakeIntegral.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGenFakeIntegralNowObsItem,
            this.mnuGenFakeIntegralNowLowItem,
            this.mnuGenFakeIntegral2hrOldItem});
            this.mnuGenFakeIntegral.Name = "mnuGenFakeIntegral";
            this.mnuGenFakeIntegral.Size = new System.Drawing.Size(181, 22);
            this.mnuGenFakeIntegral.Tag = "INT";
            this.mnuGenFakeIntegral.Text = "INTEGRAL GRB";
            // 
            // mnuGenFakeIntegralNowObsItem
            // 
            this.mnuGenFakeIntegralNowObsItem.Name = "mnuGenFakeIntegralNowObsItem";
            this.mnuGenFakeIntegralNowObsItem.Size = new System.Drawing.Size(197, 22);
            this.mnuGenFakeIntegralNowObsItem.Tag = "OBS";
            this.mnuGenFakeIntegralNowObsItem.Text = "Now and observable";
            this.mnuGenFakeIntegralNowObsItem.Click += new System.EventHandler(this.mnuGenFake_Click);
            // 
            // mnuGenFakeIntegralNowLowItem
            // 
            this.mnuGenFakeIntegralNowLowItem.Name = "mnuGenFakeIntegralNowLowItem";
            this.mnuGenFakeIntegralNowLowItem.Size = new System.Drawing.Size(197, 22);
            this.mnuGenFakeIntegralNowLowItem.Tag = "LOW";
            this.mnuGenFakeIntegralNowLowItem.Text = "Now but too low";
            this.mnuGenFakeIntegralNowLowItem.Click += new System.EventHandler(this.mnuGenFake_Click);
            // 
            // mnuGenFakeIntegral2hrOldItem
            // 
            this.mnuGenFakeIntegral2hrOldItem.Name = "mnuGenFakeIntegral2hrOldItem";
            this.mnuGenFakeIntegral2hrOldItem.Size = new System.Drawing.Size(197, 22);
            this.mnuGenFakeIntegral2hrOldItem.Tag = "OLD";
            this.mnuGenFakeIntegral2hrOldItem.Text = "2 hours old";
            this.mnuGenFakeIntegral2hrOldItem.Click += new System.EventHandler(this.mnuGenFake_Click);
            // 
            // mnuGenFakeCatot
            // 
            this.mnuGenFakeCatot.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nowAndObservableToolStripMenuItem2,
            this.nowButTooLowToolStripMenuItem2,
            this.hoursOldToolStripMenuItem2});
            this.mnuGenFakeCatot.Name = "mnuGenFakeCatot";
            this.mnuGenFakeCatot.Size = new System.Drawing.Size(181, 22);
            this.mnuGenFakeCatot.Tag = "CAT";
            this.mnuGenFakeCatot.Text = "CATOT Transient";
            // 
            // nowAndObservableToolStripMenuItem2
            // 
            this.nowAndObservableToolStripMenuItem2.Name = "nowAndObservableToolStripMenuItem2";
            this.nowAndObservableToolStripMenuItem2.Size = new System.Drawing.Size(197, 22);
            this.nowAndObservableToolStripMenuItem2.Tag = "OBS";
            this.nowAndObservableToolStripMenuItem2.Text = "Now and observable";
            this.nowAndObservableToolStripMenuItem2.Click += new System.EventHandler(this.mnuGenFake_Click);
            // 
            // nowButTooLowToolStripMenuItem2
            // 
            this.nowButTooLowToolStripMenuItem2.Name = "nowButTooLowToolStripMenuItem2";
            this.nowButTooLowToolStripMenuItem2.Size = new System.Drawing.Size(197, 22);
            this.nowButTooLowToolStripMenuItem2.Tag = "LOW";
            this.nowButTooLowToolStripMenuItem2.Text = "Now but too low";
            this.nowButTooLowToolStripMenuItem2.Click += new System.EventHandler(this.mnuGenFake_Click);
            // 
            // hoursOldToolStripMenuItem2
            // 
            this.hoursOldToolStripMenuItem2.Name = "hoursOldToolStripMenuItem2";
            this.hoursOldToolStripMenuItem2.Size = new System.Drawing.Size(197, 22);
            this.hoursOldToolStripMenuItem2.Tag = "OLD";
            this.hoursOldToolStripMenuItem2.Text = "2 hours old";
            this.hoursOldToolStripMenuItem2.Click += new System.EventHandler(this.mnuGenFake_Click);
            // 
            // mnuGenFakeAlrino
            // 
            this.mnuGenFakeAlrino.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGenFakeDc3NowObsItem,
            this.mnuGenFakeDc3NowLowItem,
            this.mnuGenFakeAlrino2hrOldItem});
            this.mnuGenFakeAlrino.Name = "mnuGenFakeAlrino";
            this.mnuGenFakeAlrino.Size = new System.Drawing.Size(181, 22);
            this.mnuGenFakeAlrino.Tag = "US1";
            this.mnuGenFakeAlrino.Text = "User 1";
            // 
            // mnuGenFakeDc3NowObsItem
            // 
            this.mnuGenFakeDc3NowObsItem.Name = "mnuGenFakeDc3NowObsItem";
            this.mnuGenFakeDc3NowObsItem.Size = new System.Drawing.Size(197, 22);
            this.mnuGenFakeDc3NowObsItem.Tag = "OBS";
            this.mnuGenFakeDc3NowObsItem.Text = "Now and observable";
            this.mnuGenFakeDc3NowObsItem.Click += new System.EventHandler(this.mnuGenFake_Click);
            // 
            // mnuGenFakeDc3NowLowItem
            // 
            this.mnuGenFakeDc3NowLowItem.Name = "mnuGenFakeDc3NowLowItem";
            this.mnuGenFakeDc3NowLowItem.Size = new System.Drawing.Size(197, 22);
            this.mnuGenFakeDc3NowLowItem.Tag = "LOW";
            this.mnuGenFakeDc3NowLowItem.Text = "Now but too low";
            this.mnuGenFakeDc3NowLowItem.Click += new System.EventHandler(this.mnuGenFake_Click);
            // 
            // mnuGenFakeAlrino2hrOldItem
            // 
            this.mnuGenFakeAlrino2hrOldItem.Name = "mnuGenFakeAlrino2hrOldItem";
            this.mnuGenFakeAlrino2hrOldItem.Size = new System.Drawing.Size(197, 22);
            this.mnuGenFakeAlrino2hrOldItem.Tag = "OLD";
            this.mnuGenFakeAlrino2hrOldItem.Text = "2 hours old";
            this.mnuGenFakeAlrino2hrOldItem.Click += new System.EventHandler(this.mnuGenFake_Click);
            // 
            // mnuGenFakeCustom
            // 
            this.mnuGenFakeCustom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGenFakeCustomNowObsItem,
            this.mnuGenFakeCustomNowLowItem,
            this.mnuGenFakeCustom2hrOldItem});
            this.mnuGenFakeCustom.Name = "mnuGenFakeCustom";
            this.mnuGenFakeCustom.Size = new System.Drawing.Size(181, 22);
            this.mnuGenFakeCustom.Tag = "US2";
            this.mnuGenFakeCustom.Text = "User 2";
            // 
            // mnuGenFakeCustomNowObsItem
            // 
            this.mnuGenFakeCustomNowObsItem.Name = "mnuGenFakeCustomNowObsItem";
            this.mnuGenFakeCustomNowObsItem.Size = new System.Drawing.Size(197, 22);
            this.mnuGenFakeCustomNowObsItem.Tag = "OBS";
            this.mnuGenFakeCustomNowObsItem.Text = "Now and observable";
            this.mnuGenFakeCustomNowObsItem.Click += new System.EventHandler(this.mnuGenFake_Click);
            // 
            // mnuGenFakeCustomNowLowItem
            // 
            this.mnuGenFakeCustomNowLowItem.Name = "mnuGenFakeCustomNowLowItem";
            this.mnuGenFakeCustomNowLowItem.Size = new System.Drawing.Size(197, 22);
            this.mnuGenFakeCustomNowLowItem.Tag = "LOW";
            this.mnuGenFakeCustomNowLowItem.Text = "Now but too low";
            this.mnuGenFakeCustomNowLowItem.Click += new System.EventHandler(this.mnuGenFake_Click);
            // 
            // mnuGenFakeCustom2hrOldItem
            // 
            this.mnuGenFakeCustom2hrOldItem.Name = "mnuGenFakeCustom2hrOldItem";
            this.mnuGenFakeCustom2hrOldItem.Size = new System.Drawing.Size(197, 22);
            this.mnuGenFakeCustom2hrOldItem.Tag = "OLD";
            this.mnuGenFakeCustom2hrOldItem.Text = "2 hours old";
            this.mnuGenFakeCustom2hrOldItem.Click += new System.EventHandler(this.mnuGenFake_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpContents,
            this.mnuHelpIndex,
            this.mnuHelpSearch,
            this.toolStripMenuItem1,
            this.mnuHelpAbout});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // mnuHelpContents
            // 
            this.mnuHelpContents.Name = "mnuHelpContents";
            this.mnuHelpContents.Size = new System.Drawing.Size(223, 22);
            this.mnuHelpContents.Text = "Contents";
            this.mnuHelpContents.Click += new System.EventHandler(this.mnuHelpContents_Click);
            // 
            // mnuHelpIndex
            // 
            this.mnuHelpIndex.Name = "mnuHelpIndex";
            this.mnuHelpIndex.Size = new System.Drawing.Size(223, 22);
            this.mnuHelpIndex.Text = "Index";
            this.mnuHelpIndex.Click += new System.EventHandler(this.mnuHelpIndex_Click);
            // 
            // mnuHelpSearch
            // 
            this.mnuHelpSearch.Name = "mnuHelpSearch";
            this.mnuHelpSearch.Size = new System.Drawing.Size(223, 22);
            this.mnuHelpSearch.Text = "Search...";
            this.mnuHelpSearch.Click += new System.EventHandler(this.mnuHelpSearch_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(220, 6);
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.Size = new System.Drawing.Size(223, 22);
            this.mnuHelpAbout.Text = "About VOEvent Receiver";
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(386, 513);
            this.Controls.Add(this.propGrid);
            this.Controls.Add(this.menuStrip);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "ACP Scheduler VOEvent Receiver";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

            }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The tick handler drives all event processing; the designer sets 1000 ms, and Load
        /// changes it to 500 ms before enabling it.
        /// </summary>
        private System.Windows.Forms.Timer tmrAlert;
        /// <summary>
        /// Also the target of all balloons, which ShowTrayBalloon shows on the UI thread.
        /// </summary>
        private System.Windows.Forms.NotifyIcon ntiTray;
        /// <summary>
        /// Shows the RcvrConfig object; its description pane is enlarged in Load.
        /// </summary>
        private System.Windows.Forms.PropertyGrid propGrid;
        private System.Windows.Forms.ContextMenu ctxMenuTray;
        private System.Windows.Forms.MenuItem ctxMenuTrayRestore;
        private System.Windows.Forms.MenuItem ctxMenuTrayExit;
        private System.Windows.Forms.ContextMenu ctxMenuGrid;
        private System.Windows.Forms.MenuItem ctxMenuGridResetDefaults;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuControl;
        private System.Windows.Forms.ToolStripMenuItem mnuControlExitItem;
        /// <summary>
        /// Holds one submenu per test source; each submenu's Tag and its items' Tags choose the
        /// template and case in mnuGenFake_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuGenFake;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeSwift;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeSwiftNowObsItem;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeSwiftNowLowItem;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeSwift2hrOldItem;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeIntegral;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeIntegralNowObsItem;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeIntegralNowLowItem;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeIntegral2hrOldItem;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeCatot;
        private System.Windows.Forms.ToolStripMenuItem nowAndObservableToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem nowButTooLowToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem hoursOldToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeAlrino;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeDc3NowObsItem;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeDc3NowLowItem;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeAlrino2hrOldItem;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeCustom;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeCustomNowObsItem;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeCustomNowLowItem;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFakeCustom2hrOldItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpContents;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpIndex;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
        #endregion

        } // MainForm
    }
