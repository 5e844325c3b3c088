using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ALRINO.Network;
using ALRINO.Scheduler;
using Xunit;

[CollectionDefinition("Receiver")]
public class ReceiverCollection : ICollectionFixture<ReceiverFixture> { }

/// <summary>
/// One scheduler stand-in and one Receiver for the run, all in a temporary folder: the Receiver's
/// MainForm is made as Program.Main makes it, in an application domain whose entry assembly lies
/// in that folder (so its profile and ReceiverData are there), after the stand-in has made the
/// database (Mono's registry kept in the folder too). A broker in the test process feeds it events
/// over TCP and a listener takes its follow-ups.
/// </summary>
public class ReceiverFixture : IDisposable
{
    public string Dir;
    public Harness Rcvr;
    private Process c_Scheduler;
    private TcpListener c_BrokerSocket;
    private SimpleTcp c_Broker;
    private int c_FollowupPort;
    public readonly StringBuilder FollowUps = new StringBuilder();

    public static string Repo
    {
        get
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "ALRINO.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }
    }

    public ReceiverFixture()
    {
        try { Start(); }
        catch (Exception) { Dispose(); throw; }
    }

    private void Start()
    {
        Dir = Path.Combine(Path.GetTempPath(), "rcvr-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Dir);
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Dir, "registry"));
        Environment.SetEnvironmentVariable("SystemRoot", Path.Combine(Repo, "stubs/ScriptHost/bin"));
        Environment.SetEnvironmentVariable("GNUPGHOME", Path.Combine(Dir, "gnupg"));
        Directory.CreateDirectory(Path.Combine(Dir, "gnupg"));
        Process.Start("chmod", "700 \"" + Path.Combine(Dir, "gnupg") + "\"").WaitForExit();
        CopyFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReceiverData"), Path.Combine(Dir, "ReceiverData"));

        ProcessStartInfo si = new ProcessStartInfo("mono", "\"" + Path.Combine(Repo, "stubs/Scheduler/bin/Debug/Scheduler.exe") + "\" \"" + Path.Combine(Dir, "install") + "\"");
        si.UseShellExecute = false;
        si.RedirectStandardInput = true;
        si.RedirectStandardOutput = true;
        c_Scheduler = Process.Start(si);
        string line;
        while ((line = c_Scheduler.StandardOutput.ReadLine()) != null && !line.StartsWith("Commands"))
            ;
        Thread drain = new Thread(delegate () { c_Scheduler.StandardOutput.ReadToEnd(); });
        drain.IsBackground = true;
        drain.Start();

        c_BrokerSocket = new TcpListener(IPAddress.Loopback, 0);
        c_BrokerSocket.Start();
        int followupPort = c_FollowupPort = FreePort();
        Thread listener = new Thread(delegate ()
        {
            new SimpleTcp().Listener("127.0.0.1", followupPort, delegate (string msg)
            {
                lock (FollowUps) FollowUps.Append(msg);
                return "<trn:Transport role=\"ack\" version=\"0.1\" xmlns:trn=\"http://www.telescope-networks.org/xml/Transport/v0.1\"/>";
            });
        });
        listener.IsBackground = true;
        listener.Start();

        Rcvr = InNewDomain();
        Rcvr.Start(((IPEndPoint)c_BrokerSocket.LocalEndpoint).Port, followupPort);
        AcceptBroker();
    }

    // Starts the Receiver again in the same folder, with the run's settings, as a second start of the program
    public void Restart()
    {
        Rcvr.Settings(((IPEndPoint)c_BrokerSocket.LocalEndpoint).Port, c_FollowupPort);
        Rcvr.Open();
        AcceptBroker();
    }

    // Takes the Receiver's connection and greets it as the broker does
    private void AcceptBroker()
    {
        for (int i = 0; i < 300 && !c_BrokerSocket.Pending(); i++)
            Thread.Sleep(100);
        Assert.True(c_BrokerSocket.Pending(), "The Receiver did not connect to the broker");
        c_Broker = new SimpleTcp(c_BrokerSocket.AcceptTcpClient());
        Assert.Contains("<Origin>", c_Broker.SendMessage("<trn:Transport role=\"iamalive\" version=\"0.1\" xmlns:trn=\"http://www.telescope-networks.org/xml/Transport/v0.1\"><Origin>ivo://test.broker#</Origin></trn:Transport>"));
    }

    // Sends an event as the broker does and gives the Receiver's reply
    public string BrokerSend(string xml)
    {
        return c_Broker.SendMessage(xml);
    }

    public void SchedulerCommand(string command)
    {
        c_Scheduler.StandardInput.WriteLine(command);
    }

    public static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    private static void CopyFolder(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from))
            File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
    }

    private Harness InNewDomain()
    {
        AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Receiver"), AssemblyBuilderAccess.Save, Dir);
        TypeBuilder tb = ab.DefineDynamicModule("Receiver", "Receiver.exe").DefineType("Program");
        MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
        main.GetILGenerator().Emit(OpCodes.Ret);
        tb.CreateType();
        ab.SetEntryPoint(main);
        ab.Save("Receiver.exe");
        AppDomain domain = AppDomain.CreateDomain(Dir, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
        domain.ExecuteAssembly(Path.Combine(Dir, "Receiver.exe"));
        return (Harness)domain.CreateInstanceAndUnwrap(typeof(Harness).Assembly.FullName, typeof(Harness).FullName);
    }

    public void Dispose()
    {
        try { Rcvr.Close(); } catch (Exception) { }
        try { c_Scheduler.Kill(); } catch (Exception) { }
        try { Process.Start("gpgconf", "--kill gpg-agent").WaitForExit(); } catch (Exception) { }
        try { c_BrokerSocket.Stop(); } catch (Exception) { }
        try { Directory.Delete(Dir, true); } catch (Exception) { }
    }

    /// <summary>Writes a FITS header (no data) with the given cards.</summary>
    public static void WriteFits(string path, params string[] cards)
    {
        StringBuilder sb = new StringBuilder();
        foreach (string c in new[] { "SIMPLE  = T", "BITPIX  = 16", "NAXIS   = 0" })
            sb.Append(c.PadRight(80));
        foreach (string c in cards)
            sb.Append(c.PadRight(80));
        sb.Append("END".PadRight(80));
        while (sb.Length % 2880 != 0)
            sb.Append(' ');
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, sb.ToString(), Encoding.ASCII);
    }
}

/// <summary>
/// Runs in the Receiver's application domain: makes MainForm as Program.Main does and reaches
/// its handlers as the window's timer and menus do.
/// </summary>
public class Harness : MarshalByRefObject
{
    private MainForm c_Form;
    private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    public override object InitializeLifetimeService() { return null; }

    public bool StartupOK { get { return c_Form.StartupOK; } }
    public bool GridShowsSettings { get { return ((PropertyGrid)Field("propGrid")).SelectedObject == c_Form.Config; } }
    public string ProfilePath { get { return Path.Combine(c_Form.Config.Path, "VOReceiver.exe.xml"); } }
    public bool EventPending { get { return Field("c_LastVO") != null; } }

    // Sets a setting through the window's settings object and reads it back through a new one on the same file
    public int SetAndReadBackMaximumAge(int minutes)
    {
        c_Form.Config.MaximumAge = minutes;
        return new RcvrConfig(null).MaximumAge;
    }

    public void SignOutgoing(string keyId, string passphrase)
    {
        c_Form.Config.SigningKeyID = keyId;
        c_Form.Config.KeyPassphrase = passphrase;
        c_Form.Config.SignOutgoing = true;
    }

    public void SetSignatureCheck(MainForm.SignatureCheckMode mode)
    {
        c_Form.Config.SignatureCheckMode = mode;
    }

    public void SetFilter(string executable, string arguments)
    {
        c_Form.Config.FilterExecutable = executable;
        c_Form.Config.FilterArguments = arguments;
    }

    public bool TimerEnabled { get { return ((System.Windows.Forms.Timer)Field("tmrAlert")).Enabled; } }

    public void Start(int brokerPort, int followupPort)
    {
        Settings(brokerPort, followupPort);

        // The single-user licence takes the database's one observer
        Database db = new Database();
        db.Connect();
        User u = db.AddNewUser();
        u.Name = "Observer";
        u.Update();
        db.Disconnect();

        Open();
    }

    // Settings as a user would make them in the grid before the start
    public void Settings(int brokerPort, int followupPort)
    {
        RcvrConfig conf = new RcvrConfig(null);
        conf.BrokerAddress = "127.0.0.1";
        conf.BrokerPort = brokerPort;
        conf.FilterTypeCodes = "SWF,INT,US1";
        conf.LogLevel = LogLevel.Debug;
        conf.LogDirectory = Path.Combine(conf.Path, "logs");
        conf.AuthorName = "A. Observer";
        conf.AuthorEmail = "observer@example.org";
        conf.AuthorOrganization = "Test Observatory";
        conf.ScopeAperture = 40;
        conf.ScopeFocalLength = 300;
        conf.FieldOfViewX = 20;
        conf.FieldOfViewY = 15;
        conf.BasePixelScale = 1.5;
        conf.CompletionAlertMode = Alerter.AlerterMode.Test;
        conf.ReceiverAddress = "127.0.0.1";
        conf.ReceiverPort = followupPort;
    }

    public void Open()
    {
        c_Form = new MainForm();
        c_Form.c_CmdArgs = new string[0];
        Call("MainForm_Load", null, EventArgs.Empty);
    }

    public void Close()
    {
        Call("MainForm_FormClosing", null, new FormClosingEventArgs(CloseReason.UserClosing, false));
    }

    // Resets the settings as the grid's "Reset all to defaults" does, closes as Control › Exit does, and tells
    // whether the Alerter's thread outlived the window (then stopping it)
    public bool AlerterOutlivesExitAfterReset()
    {
        Alerter alerter = (Alerter)Field("c_Alerter");
        Thread thread = (Thread)typeof(Alerter).GetField("c_AlerterThread", Any).GetValue(alerter);
        c_Form.Config.SetDefaults();
        Close();
        bool alive = thread.IsAlive;
        alerter.Stop();
        return alive;
    }

    public object Call(string method, params object[] args)
    {
        try
        {
            return typeof(MainForm).GetMethod(method, Any).Invoke(c_Form, args);
        }
        catch (TargetInvocationException ex)
        {
            throw new Exception(ex.InnerException.ToString());
        }
    }

    public object Field(string name)
    {
        return typeof(MainForm).GetField(name, Any).GetValue(c_Form);
    }

    public void Tick()
    {
        Call("tmrAlert_Tick", null, EventArgs.Empty);
    }

    // Clicks an item of the Generate Test Event menu, e.g. mnuGenFakeSwiftNowObsItem
    public void GenerateTestEvent(string item)
    {
        Call("mnuGenFake_Click", Field(item), EventArgs.Empty);
    }

    // Fills a test event template as the menu does, for an object at the given altitude above the horizon
    public string MakeEvent(string type, double altAboveHorizon, double ageMinutes)
    {
        double ra = 0, dec = 0;
        DateTime now = c_Form.Scheduler.ClockUtcNow.AddMinutes(-ageMinutes);
        c_Form.Scheduler.AltAzToRaDec(c_Form.Scheduler.GetHorizon(90) + altAboveHorizon, 90, now, ref ra, ref dec);
        return File.ReadAllText(Path.Combine(c_Form.Config.Path, "ReceiverData/FakeEventTemplate" + type + ".xml"))
            .Replace("##DATE##", now.ToString("s"))
            .Replace("##RA##", (ra * 15).ToString("0.000000", System.Globalization.CultureInfo.InvariantCulture))
            .Replace("##DEC##", dec.ToString("0.00000", System.Globalization.CultureInfo.InvariantCulture))
            .Replace("##RANDNUM##", new Random().Next(999999).ToString("000000"));
    }

    public int ProjectCount()
    {
        return c_Form.DB.Projects().Count;
    }

    /// <summary>
    /// The project made for an event, as "projectID disabled contact|planID status earliest<now<latest|obsRA obsDec|...".
    /// </summary>
    public string ProjectFor(string ivorn)
    {
        foreach (Project p in c_Form.DB.Projects())
        {
            if (p.Description != ivorn)
                continue;
            string s = p.ID + " " + p.Disabled + " " + p.ContactEmail;
            DateTime now = DateTime.UtcNow;
            foreach (Plan pl in p.Plans)
            {
                s += "|" + pl.ID + " " + pl.Status + " " + (pl.Earliest < now && now < pl.Latest);
                foreach (Observation o in pl.Observations)
                    s += "|" + o.RA.ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture) + " " + o.Dec.ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture);
            }
            return s;
        }
        return null;
    }

    public string ImagePath(int projectId, int planId)
    {
        Plan P = c_Form.DB.Plan(planId);
        Observation o = (Observation)P.Observations[0];
        ALRINO.Scheduler.Image img = (ALRINO.Scheduler.Image)o.Images[0];
        return Path.Combine(c_Form.Scheduler.WebDocRoot, "VOEvent/images/" + projectId.ToString("0000000000") + "/"
            + P.Name + "-" + o.Name + "-001-" + img.Name + "-{0:000}-" + img.Filter + ".fts");
    }

    public string SentPath(int projectId)
    {
        return Path.Combine(c_Form.Scheduler.WebDocRoot, "VOEvent/events/sent/" + projectId.ToString("0000000000") + ".xml");
    }
}
