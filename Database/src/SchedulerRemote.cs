using System;
using System.Windows.Forms;

namespace ALRINO.Scheduler.Interfaces
{
	/// <summary>
	/// A database change sent from the Scheduler to a client's sink.
	/// </summary>
	public delegate void DatabaseChangeEventHandler(object sender, Database.ChangeEventArgs e);

	/// <summary>
	/// The Scheduler engine's remote object, published as "SchedulerRemote" on the IPC port
	/// "ACPSchedulerIpc". Its events are raised from the engine's Database object.
	/// </summary>
	public interface ISchedulerRemote
	{
		DateTime ClockUtcNow { get; }
		event DatabaseChangeEventHandler OnDatabaseChange;
		event DatabaseChangeEventHandler OnPlanCompletion;
		bool MultiUserLicense { get; }
		bool DispatcherEnabled { get; }
		void SendEmail(string Subject, string Body);
		void SendEmail(string Subject, string Body, string ToAddress);
		bool IsObservable(double RA, double Dec, DateTime UtcTime);
		void PopTrayBalloon(string Title, string Text, ToolTipIcon Icon);
		void Log(string Text);
		string WebDocRoot { get; }
		string WebUrlBase { get; }
		void InterruptDispatcher(bool RunAtStarts);
		double GetHorizon(double Azimuth);
		void AltAzToRaDec(double Alt, double Az, DateTime UtcTime, ref double RA, ref double Dec);
		double ObservatoryLatitude { get; }
		double ObservatoryLongitude { get; }
		double ObservatoryElevation { get; }
	}

	/// <summary>
	/// Base of the clients' event sinks. The Scheduler holds a delegate to RemotableChangeEvent,
	/// which is declared here so that both sides know it; the client's override does the work.
	/// </summary>
	public abstract class RemotableChangeEventSink : MarshalByRefObject
	{
		public void RemotableChangeEvent(object sender, Database.ChangeEventArgs e)
		{
			InternalChangeEvent(sender, e);
		}

		protected abstract void InternalChangeEvent(object sender, Database.ChangeEventArgs e);
	}
}
