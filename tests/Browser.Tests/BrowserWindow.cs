using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Remoting.Channels;
using System.Threading;
using System.Windows.Forms;
using ALRINO.Scheduler;

namespace Browser.Tests
{
	/// <summary>
	/// The Browser's window as Main makes it, on its own UI thread, against a fresh database made
	/// from the schema (one observer, project, plan, observation and image set). Modal dialogs
	/// are answered from a queue, as a user would: a click on a button, a file name typed in.
	/// </summary>
	public sealed class BrowserWindow : IDisposable
	{
		static readonly string Root = Path.Combine(Path.GetTempPath(), "BrowserTests-" + Guid.NewGuid().ToString("N"));
		static Thread s_UI;
		static SynchronizationContext s_Ctx;
		static readonly Queue<Action<Form>> s_Answers = new Queue<Action<Form>>();
		public static readonly List<string> Unanswered = new List<string>();

		public BrowserForm Form;
		public readonly string Dir;
		public int UserID, ProjectID, PlanID, ObservationID, ImageID;

		static void StartUI()
		{
			if (s_UI != null) return;
			// Mono's registry goes to a private folder before anything reads it.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
			// The test host has no entry assembly; an empty one run from Root becomes it, so the
			// Browser's own folder (its profile Scheduler.exe.xml) is Root.
			Directory.CreateDirectory(Root);
			AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("BrowserHost"), AssemblyBuilderAccess.Save, Root);
			TypeBuilder tb = ab.DefineDynamicModule("BrowserHost", "BrowserHost.exe").DefineType("Program");
			MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), System.Type.EmptyTypes);
			main.GetILGenerator().Emit(OpCodes.Ret);
			tb.CreateType();
			ab.SetEntryPoint(main);
			ab.Save("BrowserHost.exe");
			AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(Root, "BrowserHost.exe"));
			ManualResetEvent ready = new ManualResetEvent(false);
			s_UI = new Thread(delegate ()
			{
				s_Ctx = new WindowsFormsSynchronizationContext();
				SynchronizationContext.SetSynchronizationContext(s_Ctx);
				System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
				t.Interval = 100;
				t.Tick += delegate { AnswerDialogs(); };
				t.Start();
				ready.Set();
				Application.Run();
			});
			s_UI.SetApartmentState(ApartmentState.STA);
			s_UI.IsBackground = true;
			s_UI.Start();
			ready.WaitOne();
		}

		public BrowserWindow()
		{
			StartUI();
			Dir = Path.Combine(Root, Guid.NewGuid().ToString("N"));
			ALRINO.Scheduler.StandIn.Program.Install(Dir);

			Database db = new Database();
			db.Connect();
			User u = new User(db);
			u.Name = "Alice";
			u.Update();
			db.CurrentUser = UserID = u.ID;
			Project p = db.AddNewProject();
			p.Name = "Galaxies";
			p.Update();
			Plan pl = db.AddNewPlan(ProjectID = p.ID);
			pl.Name = "M31 plan";
			pl.Earliest = new DateTime(2027, 1, 15, 22, 0, 0);
			pl.EarliestValid = true;
			pl.Update(false);
			Observation o = db.AddNewObservation(PlanID = pl.ID);
			o.Name = "M31";
			o.RA = 0.7123;
			o.Dec = 41.27;
			o.Update(false);
			Image im = db.AddNewImage(ObservationID = o.ID);
			im.Name = "Lum";
			im.Filter = "L";
			im.ExposureInterval = 60;
			im.Update(false);
			ImageID = im.ID;
			db.Disconnect();

			UI(delegate
			{
				Assert(License.Valid, "licence (trial) valid");
				BrowserForm.frmMain = Form = new BrowserForm();
				// A scheduler that another test run has started is not this database's: its change
				// events are not taken (the live-refresh test feeds the Browser's sink itself).
				ALRINO.Scheduler.Interfaces.ISchedulerRemote remote = Field<ALRINO.Scheduler.Interfaces.ISchedulerRemote>("m_ISchedulerRemote");
				if (remote != null)
					remote.OnDatabaseChange -= new ALRINO.Scheduler.Interfaces.DatabaseChangeEventHandler(Field<BrowserForm.DBChangeEventSink>("m_ChgEvtSink").RemotableChangeEvent);
				if (Form.StartupOK) Form.Show();
				Application.DoEvents();
			});
		}

		public void Dispose()
		{
			UI(delegate
			{
				if (Form != null) Form.Close();
				IChannel ch = ChannelServices.GetChannel("ipc");
				if (ch != null) ChannelServices.UnregisterChannel(ch);
			});
			lock (s_Answers) s_Answers.Clear();
		}

		static void Assert(bool ok, string what)
		{
			if (!ok) throw new InvalidOperationException(what);
		}

		/// <summary>Runs on the window's thread and waits for it.</summary>
		public static void UI(Action a)
		{
			Exception err = null;
			s_Ctx.Send(delegate { try { a(); } catch (Exception e) { err = e; } }, null);
			if (err != null) throw new TargetInvocationException(err);
		}

		public T UI<T>(Func<T> f)
		{
			T r = default(T);
			UI(delegate { r = f(); });
			return r;
		}

		/// <summary>Calls one of the form's own handlers, as its menu item, button or link does.</summary>
		public void Do(string handler, object sender = null, EventArgs e = null)
		{
			MethodInfo m = typeof(BrowserForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			UI(delegate { m.Invoke(Form, new object[] { sender ?? Form, e ?? EventArgs.Empty }); Application.DoEvents(); });
		}

		/// <summary>
		/// Calls the handler as Do does, but waits for it only so long: false if it has not returned
		/// by then, and then it is stopped where it is and the window's thread goes on.
		/// </summary>
		public bool DoWithin(int ms, string handler)
		{
			MethodInfo m = typeof(BrowserForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
			ManualResetEvent done = new ManualResetEvent(false);
			Exception err = null;
			s_Ctx.Post(delegate
			{
				try { m.Invoke(Form, new object[] { Form, EventArgs.Empty }); Application.DoEvents(); }
				catch (Exception e)
				{
					if ((Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) != 0) Thread.ResetAbort();
					else err = e;
				}
				done.Set();
			}, null);
			bool ended = done.WaitOne(ms);
			if (!ended) { s_UI.Abort(); done.WaitOne(); }
			if (err != null) throw new TargetInvocationException(err);
			return ended;
		}

		public T Field<T>(string name)
		{
			return (T)typeof(BrowserForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
		}

		public TreeView Tree
		{
			get { return Form.Tree; }
		}

		/// <summary>The tree node on the given path of names, expanding on the way as a user does.</summary>
		public TreeNode Node(params string[] path)
		{
			return UI(delegate
			{
				TreeNodeCollection nodes = Tree.Nodes;
				TreeNode n = null;
				foreach (string name in path)
				{
					if (n != null) n.Expand();
					n = nodes.Cast<TreeNode>().FirstOrDefault(x => x.Text == name || x.Text.StartsWith(name + " ("));
					if (n == null) return null;
					nodes = n.Nodes;
				}
				return n;
			});
		}

		/// <summary>A mouse press on the node (the tree's MouseDown handler).</summary>
		public void Click(TreeNode n, MouseButtons button = MouseButtons.Left)
		{
			UI(delegate
			{
				n.EnsureVisible();
				System.Drawing.Rectangle r = n.Bounds;
				MethodInfo m = typeof(BrowserForm).GetMethod("tvDB_MouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
				m.Invoke(Form, new object[] { Tree, new MouseEventArgs(button, 1, r.Left + r.Width / 2, r.Top + r.Height / 2, 0) });
				Application.DoEvents();
			});
		}

		/// <summary>Types into a text box and leaves it: its validators run, then its binding.</summary>
		public bool Type(string box, string text)
		{
			TextBox t = Field<TextBox>(box);
			UI(delegate { t.Focus(); t.Text = text; });
			return Leave(t);
		}

		/// <summary>Sets a check box and leaves it.</summary>
		public void Check(string box, bool value)
		{
			CheckBox c = Field<CheckBox>(box);
			UI(delegate { c.Focus(); c.Checked = value; });
			Leave(c);
		}

		/// <summary>Focus leaves the control: Validating (false if refused), then Validated.</summary>
		public bool Leave(Control c)
		{
			return UI(delegate
			{
				System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();
				typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { ce });
				if (ce.Cancel) return false;
				typeof(Control).GetMethod("OnValidated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
				Application.DoEvents();
				return true;
			});
		}

		/// <summary>A left mouse click on the button, pressed and released over it as the window gets it.</summary>
		public void Press(Button b)
		{
			UI(delegate
			{
				MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
				IntPtr at = (IntPtr)((b.Height / 2) << 16 | (b.Width / 2));
				wndProc.Invoke(b, new object[] { Message.Create(b.Handle, 0x201, (IntPtr)1, at) });   // WM_LBUTTONDOWN
				wndProc.Invoke(b, new object[] { Message.Create(b.Handle, 0x202, IntPtr.Zero, at) }); // WM_LBUTTONUP
				Application.DoEvents();
			});
		}

		// ----- answers to modal dialogs -----

		public static void Answer(Action<Form> a)
		{
			lock (s_Answers) s_Answers.Enqueue(a);
		}

		public static void AnswerButton(string text)
		{
			Answer(f => Buttons(f).First(b => b.Text == text).PerformClick());
		}

		/// <summary>A file dialog: the name typed in, then Open or Save.</summary>
		public static void AnswerFile(string path)
		{
			Answer(f => TypeFile(f, path));
		}

		public static void TypeFile(Form f, string path)
		{
			Controls<ComboBox>(f).Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = path;
			Buttons(f).First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
		}

		static void AnswerDialogs()
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
			{
				if (!f.Modal || !f.Visible) continue;
				Action<Form> a = null;
				lock (s_Answers) if (s_Answers.Count > 0) a = s_Answers.Dequeue();
				if (a != null) { a(f); return; }
				// Nothing queued: an information box is acknowledged, anything else is cancelled.
				Unanswered.Add(f.Text);
				Button b = Buttons(f).FirstOrDefault(x => x.Text == "OK" && Buttons(f).Count() == 1)
					?? Buttons(f).FirstOrDefault(x => x.Text == "Cancel" || x.Text == "No");
				if (b != null) b.PerformClick(); else f.Close();
				return;
			}
		}

		public static IEnumerable<Button> Buttons(Control c)
		{
			return Controls<Button>(c);
		}

		public static IEnumerable<T> Controls<T>(Control c) where T : Control
		{
			foreach (Control k in c.Controls)
			{
				if (k is T) yield return (T)k;
				foreach (T x in Controls<T>(k)) yield return x;
			}
		}
	}
}
