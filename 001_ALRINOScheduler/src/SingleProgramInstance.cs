using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// Holds a named mutex for as long as it lives: the first instance of a program gets it
	/// (IsSingleInstance), a later one can bring the running instance's window to the front.
	/// </summary>
	public class SingleProgramInstance : IDisposable
	{
		private Mutex m_Mutex;
		private bool m_Owned;

		public SingleProgramInstance(string name)
		{
			m_Mutex = new Mutex(true, name, out m_Owned);
		}

		public bool IsSingleInstance
		{
			get { return m_Owned; }
		}

		public void RaiseOtherProcess()
		{
			Process me = Process.GetCurrentProcess();
			foreach (Process p in Process.GetProcessesByName(me.ProcessName))
			{
				if (p.Id == me.Id || p.MainWindowHandle == IntPtr.Zero) continue;
				if (IsIconic(p.MainWindowHandle)) ShowWindowAsync(p.MainWindowHandle, SW_RESTORE);
				SetForegroundWindow(p.MainWindowHandle);
				return;
			}
		}

		public void Dispose()
		{
			if (m_Mutex == null) return;
			if (m_Owned) m_Mutex.ReleaseMutex();
			m_Mutex.Close();
			m_Mutex = null;
		}

		private const int SW_RESTORE = 9;
		[DllImport("user32.dll")] private static extern bool SetForegroundWindow(IntPtr hWnd);
		[DllImport("user32.dll")] private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
		[DllImport("user32.dll")] private static extern bool IsIconic(IntPtr hWnd);
	}
}
