using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using ALRINO.Scheduler;
using ALRINO.Scheduler.Interfaces;
using Xunit;

public class SchedulerRemoteTests
{
    class Sink : RemotableChangeEventSink
    {
        public readonly BlockingCollection<Database.ChangeEventArgs> Events = new BlockingCollection<Database.ChangeEventArgs>();

        protected override void InternalChangeEvent(object sender, Database.ChangeEventArgs e)
        {
            Events.Add(e);
        }
    }

    [Fact]
    public void ClientReadsClockAndSeesPlanCompletion()
    {
        string folder = Path.Combine(Path.GetTempPath(), "SchedulerTests-" + Guid.NewGuid().ToString("N"));
        string registry = Path.Combine(folder, "registry");
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
        var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scheduler.exe") + "\" \"" + folder + "\"")
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (Process scheduler = Process.Start(start))
        {
            IpcChannel channel = null;
            try
            {
                string line;
                while ((line = scheduler.StandardOutput.ReadLine()) != null && !line.StartsWith("Scheduler stand-in:")) { }
                Assert.NotNull(line);

                // Connect as the programs do: a channel that also takes the callbacks
                var serverProvider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
                var props = new Hashtable { ["portName"] = "SchedulerTests" + Process.GetCurrentProcess().Id };
                channel = new IpcChannel(props, new BinaryClientFormatterSinkProvider(), serverProvider);
                ChannelServices.RegisterChannel(channel, false);
                var sch = (ISchedulerRemote)Activator.GetObject(typeof(ISchedulerRemote), "ipc://ACPSchedulerIpc/SchedulerRemote");
                Assert.InRange(sch.ClockUtcNow, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
                var sink = new Sink();
                sch.OnPlanCompletion += sink.RemotableChangeEvent;

                // A plan in the database the Scheduler made, completed by the Scheduler
                var db = new Database();
                db.Connect();
                db.CurrentUser = db.AddNewUser().ID;
                Plan plan = db.AddNewPlan(db.AddNewProject().ID);
                db.AddNewImage(db.AddNewObservation(plan.ID).ID);
                db.Disconnect();
                scheduler.StandardInput.WriteLine("complete " + plan.ID);

                Assert.True(sink.Events.TryTake(out Database.ChangeEventArgs e, 20000));
                Assert.Equal(Database.ObjectTypeValue.Plan, e.ObjectType);
                Assert.Equal(Database.ChangeTypeValue.Status, e.ChangeType);
                Assert.Equal(plan.ID, e.ID);
                sch.OnPlanCompletion -= sink.RemotableChangeEvent;
            }
            finally
            {
                if (channel != null)
                    ChannelServices.UnregisterChannel(channel);
                scheduler.Kill();
            }
        }
    }
}
