// Stand-in for the scheduler engine (a separate program that runs plans on the telescope): makes
// its install folder, registry value and database, publishes SchedulerRemote on the IPC port
// "ACPSchedulerIpc", relays the database's change and completion events to subscribed sinks, and
// ends plans on typed commands: "complete N" and "fail N".
using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Data.OleDb;
using Microsoft.Win32;

namespace ALRINO.Scheduler.StandIn
{
	public static class Program
	{
		public static readonly string[] ConstraintPlugIns = { "Horizon", "AirMass", "MoonAvoid", "SkyCondition" };

		// Makes the install folder if missing: the registry value the data layer reads, the database
		// made from the schema, and one placeholder file per constraint plug-in.
		public static void Install(string Folder)
		{
			Directory.CreateDirectory(Path.Combine(Folder, "ConstraintPlugIns"));
			foreach (string name in ConstraintPlugIns)
			{
				string dll = Path.Combine(Folder, "ConstraintPlugIns", name + "Constraint.dll");
				if (!File.Exists(dll))
					File.WriteAllBytes(dll, new byte[0]);
			}
			string mdb = Path.Combine(Folder, "SchedulerData.mdb");
			if (!File.Exists(mdb))
				JetDatabase.Create(mdb);
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Exemplar\ACP Scheduler"))
				key.SetValue("InstallPath", Folder);
		}

		static FileStream s_PortLock;

		public static void Main(string[] args)
		{
			// One engine at a time on the IPC port: wait while another one holds it.
			s_PortLock = new FileStream(Path.Combine(Path.GetTempPath(), "ACPSchedulerIpc.lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
			for (int i = 0; ; i++)
			{
				try
				{
					s_PortLock.Lock(0, 1);
					break;
				}
				catch (IOException)
				{
					if (i == 0)
						Console.WriteLine("Waiting for the other Scheduler on ACPSchedulerIpc to stop");
					Thread.Sleep(500);
				}
			}
			string folder = Path.GetFullPath(args.Length > 0 ? args[0] : AppDomain.CurrentDomain.BaseDirectory);
			Install(folder);
			Database db = new Database();
			db.Connect();

			BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
			serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
			IDictionary props = new Hashtable();
			props["portName"] = "ACPSchedulerIpc";
			ChannelServices.RegisterChannel(new IpcChannel(props, new BinaryClientFormatterSinkProvider(), serverProvider), false);
			SchedulerRemote remote = new SchedulerRemote(db, folder);
			RemotingServices.Marshal(remote, "SchedulerRemote");
			Console.WriteLine("Scheduler stand-in: ipc://ACPSchedulerIpc/SchedulerRemote, database " + db.DatabasePath);
			Console.WriteLine("Commands: complete N, fail N");

			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				int id;
				if (words.Length != 2 || !int.TryParse(words[1], out id) || (words[0] != "complete" && words[0] != "fail"))
				{
					if (words.Length > 0)
						Console.WriteLine("Commands: complete N, fail N");
					continue;
				}
				try
				{
					EndPlan(db, id, words[0] == "complete");
					Console.WriteLine("Plan " + id + (words[0] == "complete" ? " completed" : " failed"));
				}
				catch (Exception ex)
				{
					Console.WriteLine("Plan " + id + ": " + ex.Message);
				}
			}
			// No more input: go on serving until the process is stopped.
			Thread.Sleep(Timeout.Infinite);
		}

		// Ends a plan as the engine does when it has run it.
		static void EndPlan(Database db, int id, bool complete)
		{
			Plan plan = db.Plan(id);
			DateTime now = DateTime.UtcNow;
			if (complete)
			{
				foreach (Observation obs in plan.Observations)
				{
					foreach (Image img in obs.Images)
					{
						img.Status = Image.StatusValue.Completed;
						img.CompletionTime = now;
						img.UpdateStatus();
					}
					obs.Status = Observation.StatusValue.Completed;
					obs.SetsCompleted = obs.SetCount;
					obs.UpdateStatus();
				}
				plan.Status = Plan.StatusValue.Completed;
			}
			else
			{
				plan.Status = Plan.StatusValue.Failed;
				plan.FailureReason = "Failed by command";
			}
			plan.UpdateStatus();
		}
	}
}
