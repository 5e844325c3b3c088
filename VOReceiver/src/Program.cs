/*
 * Creates the main form and runs its message loop only when its startup succeeded, storing the
 * command-line arguments on it first; a RemotingException escaping the loop is shown as a lost
 * scheduler connection.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Remoting;

namespace ALRINO.Scheduler
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm mainForm = new MainForm();
            if (mainForm.StartupOK)
            {
                try { mainForm.c_CmdArgs = args; Application.Run(mainForm); }
                catch (RemotingException) { MessageBox.Show("The connection to the scheduler has been lost", "VOEvent Receiver", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
            }
            else
                mainForm.TrayIcon.Visible = false;  // a tray icon left for the finalizer fails Mono's exit
        }
    }
}
