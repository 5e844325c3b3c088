using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// Holds a lock on a file named after the instance for as long as it lives: the first
	/// instance of a program gets it (IsSingleInstance), a later one can bring the running
	/// instance's window to the front. (A file lock rather than a named mutex, because Mono does
	/// not share named mutexes between processes.)
	/// </summary>
	public class SingleProgramInstance : IDisposable
	{
		private FileStream m_Lock;
		private bool m_Owned;

		public SingleProgramInstance(string name)
		{
			m_Lock = new FileStream(Path.Combine(Path.GetTempPath(), name + ".lock"), FileMode.OpenOrCreate,
				FileAccess.ReadWrite, FileShare.ReadWrite);
			try
			{
				m_Lock.Lock(0, 1);
				m_Owned = true;
			}
			catch (IOException)
			{
				m_Owned = false;
			}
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
			if (m_Lock == null) return;
			if (m_Owned) m_Lock.Unlock(0, 1);
			m_Lock.Close();
			m_Lock = null;
		}

		private const int SW_RESTORE = 9;
		[DllImport("user32.dll")] private static extern bool SetForegroundWindow(IntPtr hWnd);
		[DllImport("user32.dll")] private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
		[DllImport("user32.dll")] private static extern bool IsIconic(IntPtr hWnd);
	}
}
