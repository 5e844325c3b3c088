using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace ALRINO.ACP
{
	/// <summary>
	/// Plan stays hidden from COM. Only FakeUtil and FakeConsole are exposed, because the plan
	/// object calls back into them.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class Plan
	{
		/// <summary>
		/// Every member goes through late binding on this object. A misspelt member name, or a
		/// value the Conversions call cannot convert, fails only at run time.
		/// </summary>
		private object m_Plan;
		private List<Target> m_Targets;
		/// <summary>
		/// Kept in a field so the console handed to the plan object stays referenced for as long as
		/// this wrapper lives.
		/// </summary>
		private FakeUtil m_Util;

		//Constructor
		//
		//Parameters:
		//none
		//
		//Returns:
		//none
		public Plan()
		{
			m_Plan = null;
			m_Targets = new List<Target>();
			// CreateObject throws if the "ACP.Plan" ProgID cannot be created, so constructing a
			// Plan requires that COM server to be registered.
			m_Plan = Interaction.CreateObject("ACP.Plan", "");
		}
		
		//Init
		//
		//Parameters:
		//Logger() - A delegate that takes a string and returns void.
		//User() - Passed through to the plan object.
		//
		//Returns:
		//none
		//
		//
		//The plan object writes its log output to a console object.  FakeUtil exposes a FakeConsole to COM
		//whose PrintLine() forwards each line to the Logger delegate.  The first and third arguments are
		//passed by reference, so they are copied back after the call completes.
		public void Init(CompilerLogger Logger, string User)
		{
			m_Util = new FakeUtil(Logger);
			
			// Slot 0 carries the FakeUtil and slot 2 the user; the other slots are passed as
			// given.
			object[] _Args = {m_Util, null, User, false, null};
			// true marks the slots whose values may be copied back. The checks below read these
			// flags after the call.
			bool[] _CopyBack = {true, false, true, false, false};
			NewLateBinding.LateCall(m_Plan, null, "Init", _Args, null, null, _CopyBack, true);
			
			if (_CopyBack[0]) 
			{
				// Throws if the plan object leaves something in slot 0 that cannot convert to
				// FakeUtil.
				m_Util = (FakeUtil)Conversions.ChangeType(_Args[0], typeof(FakeUtil));
			}
			
			if (_CopyBack[2]) 
			{
				User = (string)Conversions.ChangeType(_Args[2], typeof(string));
			}
		}

		//delegate() - The logging callback handed to the plan object through FakeUtil
		public delegate void CompilerLogger(string text);

		
		//Term() - A final wrap-up call to release a few objects at system shutdown
		//
		//Parameters:
		//none
		//
		//Returns:
		//none
		//
		//This call is supposed to be made at system shutdown so the plan object can be released.
		public void Term()
		{
			// Term is sent to the plan object before the reference is released. Afterwards m_Plan
			// is null and every later member call fails, so call this once.
			NewLateBinding.LateCall(m_Plan, null, "Term", new object[0], null, null, null, true);
			if (Marshal.IsComObject(m_Plan))
				Marshal.ReleaseComObject(m_Plan);
			m_Plan = null;
		}
		
		
		//AfInterval() - Autofocus iterval
		//
		//Parameters:
		//none
		//
		//Returns:
		//Autofocus interval.
		//
		//This is the nmber of "focus-able" targets ACP should wait between autofocus runs.
		public int AfInterval
		{
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(m_Plan, null, "AFInterval", new object[0], null, null, null));
			}
		}
		
		
		//ChainBack() - Specifies whether we want to execute the chain plan
		//
		//Parameters:
		//none
		//
		//Returns:
		//true or false.
		//
		//If true, execute the chain file.  There's no guarentee the chain file actually exists.
		public bool ChainBack
		{
			get
			{
				return Conversions.ToBoolean(NewLateBinding.LateGet(m_Plan, null, "ChainBack", new object[0], null, null, null));
			}
			set
			{
				// Setters write straight through to the plan object with no checks here; the same
				// holds for every setter below.
				NewLateBinding.LateSet(m_Plan, null, "ChainBack", new object[] {value}, null, null);
			}
		}
		
		
		//ChainPlan() - The plan we want to execute after we're done.
		//
		//Parameters:
		//none
		//
		//Returns:
		//Resuslts in the fully-qualified path to the next plan file, or an empty string if no plan is
		//supposed to be run.
		public string ChainPlan
		{
			get
			{
				return Conversions.ToString(NewLateBinding.LateGet(m_Plan, null, "ChainPlan", new object[0], null, null, null));
			}
			set
			{
				NewLateBinding.LateSet(m_Plan, null, "ChainPlan", new object[] {value}, null, null);
			}
		}
		
		
		//ChainScript() - A script to run after we've run the current plan
		//
		//Parameters:
		//none
		//
		//Returns:
		//The andl ccript to be run directly before runnig the Chain plan.
		public string ChainScript
		{
			get
			{
				return Conversions.ToString(NewLateBinding.LateGet(m_Plan, null, "ChainScript", new object[0], null, null, null));
			}
			set
			{
				NewLateBinding.LateSet(m_Plan, null, "ChainScript", new object[] {value}, null, null);
			}
		}
		
		
		//CountsCompleted() - Number of completed takes
		//
		//Parameters:
		//none
		//
		//Returns:
		//The number of completed takes of the object.
		public int CountsCompleted
		{
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(m_Plan, null, "CountsCompleted", new object[0], null, null, null));
			}
			set
			{
				NewLateBinding.LateSet(m_Plan, null, "CountsCompleted", new object[] {value}, null, null);
			}
		}
		
		
		//FilterGroupsCompleted() - Number of filter sets compleyed.
		//
		//Parameters:
		//none
		//
		//Returns:
		//The number of completed filter groups.  Suppose you have 3 counts of R, G, B and Ha.  Grouping
		//multiple images by filter looks like this:
		//
		//R,  R,  R,  G,  G,  G, B,  B,  B,  Ha, Ha, Ha
		//
		//This option is called "Filter Groups" and this property counts filter group completions.
		public int FilterGroupsCompleted
		{
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(m_Plan, null, "FilterGroupsCompleted", new object[0], null, null, null));
			}
			set
			{
				NewLateBinding.LateSet(m_Plan, null, "FilterGroupsCompleted", new object[] {value}, null, null);
			}
		}
		
		
		//MinSetTime() - The minimum amount of time a plan will take to complete.
		//
		//Parameters:
		//none
		//
		//Returns:
		//Minimum amount of time plan file takes to complete, not counting focus, slew, or pier flip events.
		public float MinSetTime
		{
			get
			{
				return Conversions.ToSingle(NewLateBinding.LateGet(m_Plan, null, "MinSetTime", new object[0], null, null, null));
			}
		}
			
		
		//PathName() - Name (including path) of the plan file
		//
		//Parameters:
		//none
		//
		//Returns:
		//Fully-qualified path or the .plan file object is built from
		public string PathName
		{
			get
			{
				return Conversions.ToString(NewLateBinding.LateGet(m_Plan, null, "PathName", new object[0], null, null, null));
			}
		}
		
		
		//QuitAt() - Time to automatically gracefully close ACP
		//
		//Parameters:
		//none
		//
		//Returns:
		//DateTime at which ACP will close itself.  This is a Local DateTime
		//
		//NOTE: if the value cannot be read, DateTime.MinValue is returned.
		public DateTime QuitAt
		{
			get
			{
				try
				{
					return Conversions.ToDate(NewLateBinding.LateGet(m_Plan, null, "QuitAt", new object[0], null, null, null));
				}
				catch (Exception ex)
				{
					// These calls keep the Visual Basic Err state in step. Any read failure yields
					// DateTime.MinValue, which callers must test for.
					ProjectData.SetProjectError(ex);
					ProjectData.ClearProjectError();
					return DateTime.MinValue;
				}
			}
			set
			{
				NewLateBinding.LateSet(m_Plan, null, "QuitAt", new object[] {value}, null, null);
			}
		}
			
		
		//RepeatsCompleted() - Number of times the entire plan has been completed
		//
		//Parameters:
		//none
		//
		//Returns:
		//Number of times the plan has been fully completed
		public int RepeatsCompleted
		{
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(m_Plan, null, "RepeatsCompleted", new object[0], null, null, null));
			}
			set
			{
				NewLateBinding.LateSet(m_Plan, null, "RepeatsCompleted", new object[] {value}, null, null);
			}
		}
		
		
		//Sets() - the number of repeats for the entire plan defined in the plan file.
		//
		//Parameters:
		//none
		//
		//Returns:
		//We define a "set" as one pass through an ACP plan (.plan) file.  Many people like to run
		//things like flat fields or other calibration shots at dusk and dawn.  Essentialy you'd run the
		//plan file again and again until you've reached the number of sets defined by this
		//property (which arrives as part of the control file).
		public int Sets
		{
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(m_Plan, null, "Sets", new object[0], null, null, null));
			}
		}
		
		
		//SetsCompleted() - Number of "sets" completed*
		//
		//Parameters:
		//none
		//
		//Returns:
		//The number of completed plans.
		//
		//This relates directly to the Sets() property described above.
		public int SetsCompleted
		{
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(m_Plan, null, "SetsCompleted", new object[0], null, null, null));
			}
			set
			{
				NewLateBinding.LateSet(m_Plan, null, "SetsCompleted", new object[] {value}, null, null);
			}
		}
		
		
		//Shutdown() - Whether or not to shutdown ACP when the plan is done
		//
		//Parameters:
		//none
		//
		//Returns:
		//Whether we want ACP to shutdown when the target is completed
		public bool Shutdown
		{
			get
			{
				return Conversions.ToBoolean(NewLateBinding.LateGet(m_Plan, null, "Shutdown", new object[0], null, null, null));
			}
			set
			{
				NewLateBinding.LateSet(m_Plan, null, "Shutdown", new object[] {value}, null, null);
			}
		}
		
		
		//StartSetNum() - The StartSetNum value reported by the plan object
		//
		//Parameters:
		//none
		public int StartSetNum
		{
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(m_Plan, null, "StartSetNum", new object[0], null, null, null));
			}
		}
		
		
		//Targets() - Caches a list of objects specifying the individual targets to iage
		//
		//Parameters:
		//none
		//
		//Returns:
		//a List<> collection representing the individual targets ot image
		//
		//Note: The list is populated by Read().
		public List<Target> Targets
		{
			get
			{
				// Returns the live list, not a copy, so changes made by callers alter what this
				// wrapper holds.
				return m_Targets;
			}
		}
		
		
		//TargetsCompleted() - How many targets without completed filter groups
		//
		//Parameters:
		//none
		//
		//Returns:
		//We define a "target group" as all the filters at a given coordinate (RA / Dec).
		public int TargetsCompleted
		{
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(m_Plan, null, "TargetsCompleted", new object[0], null, null, null));
			}
			set
			{
				NewLateBinding.LateSet(m_Plan, null, "TargetsCompleted", new object[] {value}, null, null);
			}
		}
		
		
		//Read() - Reads the plan file into control objects
		//
		//Parameters:
		//File() - The fully-qualified path of the plan file to read
		//
		//Returns:
		//success or failure
		public bool Read(string File)
		{
			object[] _File = {File};
			bool[] _CopyBack = {true};
			// Read returns a value, so it is invoked through LateGet rather than LateCall.
			bool _Result = Conversions.ToBoolean(NewLateBinding.LateGet(m_Plan, null, "Read", _File, null, null, _CopyBack));
			if (_CopyBack[0]) 
			{
				File = (string)Conversions.ChangeType(_File[0], typeof(string));
			}
			
			// Targets are gathered only when Read succeeds. Those of an earlier Read are dropped
			// first, so the list holds the last plan read only.
			m_Targets.Clear();
			if (_Result) 
			{
				IEnumerator enumerator = ((IEnumerable)NewLateBinding.LateGet(m_Plan, null, "Targets", new object[0], null, null, null)).GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						// GetObjectValue copies a boxed value type so each Target keeps its own
						// copy; COM objects pass through unchanged.
						m_Targets.Add(new Target(RuntimeHelpers.GetObjectValue(enumerator.Current)));
					}
				}
				finally
				{
					// Disposes the enumerator as foreach would, even when a Target constructor
					// throws partway through. The targets added before the throw stay in the list.
					IDisposable _Disposable = enumerator as IDisposable;
					if (_Disposable != null)
					{
						_Disposable.Dispose();
					}
				}
			}

			return _Result;
		}
		

		//UpdateCompletionState() - Close out a plan after it has been run
		//
		//Parameters:
		//none
		//
		//Returns:
		//none
		public void UpdateCompletionState()
		{
			NewLateBinding.LateCall(m_Plan, null, "UpdateCompletionState", new object[0], null, null, null, true);
		}
	}


	/// <summary>
	/// Exposed to COM, overriding the assembly-wide ComVisible(false), so the plan object can reach
	/// Console and then PrintLine.
	/// </summary>
	[ComVisible(true)]
	public class FakeUtil
	{
		public FakeUtil(Plan.CompilerLogger Logger)
		{
			m_Console = new FakeConsole(Logger);
		}


		[ComVisible(true)]
		public FakeConsole Console
		{
			get
			{
				return m_Console;
			}
		}


		FakeConsole m_Console;
	}


	[ComVisible(true)]
	public class FakeConsole
	{
		public FakeConsole(Plan.CompilerLogger Logger)
		{
			m_Logger = Logger;
		}


		[ComVisible(true)]
		public void PrintLine(string msg)
		{
			// The Logger given to Init must be non-null; a null delegate throws here each time the
			// plan object prints a line.
			m_Logger(msg);
		}

		Plan.CompilerLogger m_Logger;
	}
}
