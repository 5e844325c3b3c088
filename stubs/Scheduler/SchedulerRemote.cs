// Stand-in for the scheduler engine's remote object: its clock, sky computations for a flat
// horizon at the configured observatory, and its services (mail, log, tray, dispatcher) printed
// to the console. Database change and plan completion events are passed on to the subscribers.
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ALRINO.Scheduler.Interfaces;

namespace ALRINO.Scheduler.StandIn
{
	public class SchedulerRemote : MarshalByRefObject, ISchedulerRemote
	{
		private string m_Folder;

		public event DatabaseChangeEventHandler OnDatabaseChange;
		public event DatabaseChangeEventHandler OnPlanCompletion;

		public SchedulerRemote(Database DB, string Folder)
		{
			m_Folder = Folder;
			Directory.CreateDirectory(WebDocRoot);
			DB.OnObjectChange += delegate (object sender, Database.ChangeEventArgs e) { Relay(ref OnDatabaseChange, e); };
			DB.OnPlanCompletion += delegate (object sender, Database.ChangeEventArgs e) { Relay(ref OnPlanCompletion, e); };
		}

		// Published for the life of the process.
		public override object InitializeLifetimeService()
		{
			return null;
		}

		// Calls each subscriber; one that can't be reached any more is dropped.
		private void Relay(ref DatabaseChangeEventHandler Handlers, Database.ChangeEventArgs e)
		{
			if (Handlers == null)
				return;
			foreach (DatabaseChangeEventHandler h in Handlers.GetInvocationList())
			{
				try
				{
					h(this, e);
				}
				catch (Exception ex)
				{
					Console.WriteLine("Dropped an event subscriber: " + ex.Message);
					Handlers -= h;
				}
			}
		}

		private static double Setting(string Name, double Default)
		{
			string v = ConfigurationManager.AppSettings[Name];
			return (v == null) ? Default : double.Parse(v, CultureInfo.InvariantCulture);
		}

		public DateTime ClockUtcNow { get { return DateTime.UtcNow; } }
		public bool MultiUserLicense { get { return false; } }	// a licence answer: always refused
		public bool DispatcherEnabled { get { return true; } }
		public double ObservatoryLatitude { get { return Setting("Latitude", 35.0); } }
		public double ObservatoryLongitude { get { return Setting("Longitude", -110.0); } }
		public double ObservatoryElevation { get { return Setting("Elevation", 2000.0); } }
		public string WebDocRoot { get { return Path.Combine(m_Folder, "WebDocs"); } }
		public string WebUrlBase { get { return "http://localhost/"; } }

		/// <summary>
		/// Prints the message to the console and sends no mail, where the scheduler's own remote
		/// object mails it out.
		/// </summary>
		public void SendEmail(string Subject, string Body)
		{
			Console.WriteLine("SendEmail: " + Subject + ": " + Body);
		}

		public void SendEmail(string Subject, string Body, string ToAddress)
		{
			Console.WriteLine("SendEmail to " + ToAddress + ": " + Subject + ": " + Body);
		}

		public void PopTrayBalloon(string Title, string Text, ToolTipIcon Icon)
		{
			Console.WriteLine("PopTrayBalloon (" + Icon + "): " + Title + ": " + Text);
		}

		public void Log(string Text)
		{
			Console.WriteLine("Log: " + Text);
		}

		public void InterruptDispatcher(bool RunAtStarts)
		{
			Console.WriteLine("InterruptDispatcher: runAtStarts = " + RunAtStarts);
		}

		public double GetHorizon(double Azimuth)
		{
			return Setting("HorizonAltitude", 15.0);
		}

		// Local sidereal time in hours
		private double Lst(DateTime UtcTime)
		{
			double d = UtcTime.ToOADate() + 2415018.5 - 2451545.0;
			double gmst = 18.697374558 + 24.06570982441908 * d;
			return Mod(gmst + ObservatoryLongitude / 15.0, 24.0);
		}

		private static double Mod(double x, double m)
		{
			return ((x % m) + m) % m;
		}

		private const double Rad = Math.PI / 180.0;

		public bool IsObservable(double RA, double Dec, DateTime UtcTime)
		{
			double lat = ObservatoryLatitude * Rad, dec = Dec * Rad;
			double ha = (Lst(UtcTime) - RA) * 15.0 * Rad;
			double alt = Math.Asin(Math.Sin(lat) * Math.Sin(dec) + Math.Cos(lat) * Math.Cos(dec) * Math.Cos(ha));
			double az = Math.Atan2(-Math.Cos(dec) * Math.Sin(ha), Math.Sin(dec) * Math.Cos(lat) - Math.Cos(dec) * Math.Cos(ha) * Math.Sin(lat));
			return alt / Rad > GetHorizon(Mod(az / Rad, 360.0));
		}

		public void AltAzToRaDec(double Alt, double Az, DateTime UtcTime, ref double RA, ref double Dec)
		{
			double lat = ObservatoryLatitude * Rad, alt = Alt * Rad, az = Az * Rad;
			double dec = Math.Asin(Math.Sin(alt) * Math.Sin(lat) + Math.Cos(alt) * Math.Cos(lat) * Math.Cos(az));
			double ha = Math.Atan2(-Math.Sin(az) * Math.Cos(alt), Math.Sin(alt) * Math.Cos(lat) - Math.Cos(alt) * Math.Cos(az) * Math.Sin(lat));
			Dec = dec / Rad;
			RA = Mod(Lst(UtcTime) - ha / Rad / 15.0, 24.0);
		}
	}
}
