/*
 * Keeps the receiver's settings in an XML profile file beside the application, with each public
 * property reading or writing one key in one section of that file. The constructor finds the
 * folder and builds the profile. If the file did not exist yet, SetDefaults then copies every
 * DefaultValue attribute into it through the property setters. The attributes on each property
 * (category, display name, description, order, converter, editor) control how a property-grid
 * editor shows and edits it. The nested converters turn the enum modes into fixed drop-down lists
 * and show unset text or numbers as the word "required", which the alerter-mode setter checks
 * before it lets the alerter be enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ALRINO.Profile;

#pragma warning disable 414, 1591

namespace ALRINO.Scheduler
{
	/// <summary>
	/// The class holds no setting values itself; apart from the folder path, every property goes
	/// straight to the profile P, so each get reads the file's current entry and each set writes it
	/// at once.
	/// </summary>
	[DefaultProperty("MaximumAge"),
	TypeConverter(typeof(PropertySorter))]
	public class RcvrConfig 
	{
		/// <summary>
		/// Section names for the profile. Each property's address is one of these plus a key string
		/// written inside the property, so changing either string makes the property read and write
		/// a different entry from the one already saved.
		/// </summary>
		private const string	m_sectObs			= "observability";
		private const string	m_sectRcvr			= "receiver";
		private const string	m_sectFilter		= "filter";
		private const string	m_sectPatcher		= "pre-patcher";
		private const string	m_sectActEvt		= "active events";
		private const string	m_sectEmail			= "email alerts";
		private const string	m_sectAlerter		= "alerter";

		/// <summary>
		/// Folder that holds the config file, worked out once in the constructor and exposed
		/// read-only through Path.
		/// </summary>
		private string			m_AppPath			= "";
		/// <summary>
		/// Windows system32 folder, built from the SystemRoot environment variable when the object
		/// is created.
		/// </summary>
		private string			m_Sys32				= Environment.GetEnvironmentVariable("SystemRoot") + "\\system32";
		/// <summary>
		/// Owner window for the warning box that the CompletionAlertMode setter can show.
		/// </summary>
		private MainForm		frmMain				= null;
		/// <summary>
		/// Profile behind every property; every accessor dereferences it, so it must be assigned
		/// (as the constructor does) before any property is touched.
		/// </summary>
		private ALRINO.Profile.Xml	P					= null;

		public RcvrConfig( MainForm frm )
		{
			frmMain = frm;
			// Full path of the running executable, including the file name.
			m_AppPath = Assembly.GetEntryAssembly().Location;
			// When the exe runs from a build folder, the path is cut at "\VOReceiver\bin\" so the
			// config sits beside the VOReceiver folder. For example,
			// C:\X\VOReceiver\bin\Debug\VOReceiver.exe gives C:\X.
			int ndx = m_AppPath.LastIndexOf("\\VOReceiver\\bin\\");
			// Otherwise only the exe name is cut off at the last separator, so C:\X\VOReceiver.exe
			// also gives C:\X.
			if (ndx==-1) // no alternate location, take default then trim app exe off path
				ndx = m_AppPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			// Removes everything from ndx to the end, which leaves the folder with no trailing
			// separator; the file name added next therefore starts with a backslash.
			m_AppPath = m_AppPath.Remove(ndx, m_AppPath.Length-ndx);
			string configfile = m_AppPath + @"\VOReceiver.exe.xml";
			// Whether the file exists is tested before the profile object is built, because that
			// result decides if defaults are seeded. Both branches build the same profile.
			// SetDefaults runs after P is assigned because the setters it calls write through P.
			if ( !System.IO.File.Exists( configfile ) )
			{
				P = new ALRINO.Profile.Xml( configfile );
				SetDefaults();
			}
			else
				P = new ALRINO.Profile.Xml( configfile );
		}

		/// <summary>
		/// Uses reflection to go over the public properties and, for each one with a
		/// DefaultValueAttribute, passes the attribute's value to that property's setter, which
		/// stores it in the profile. Properties without the attribute (Path and the "Alert
		/// Messages" group) are skipped, so they stay unset. The attribute value must already be of
		/// the property's type, because SetValue does not convert: DefaultValue(60) is an Int32 and
		/// fits an int property. CompletionAlertMode gets Disabled, so its required-field check and
		/// warning box do not run while seeding.
		/// </summary>
		public void SetDefaults()
		{
			// GetProperties returns properties in no fixed order, so no setter here may depend on
			// another having been seeded first.
			PropertyInfo[] pi = GetType().GetProperties();
			for ( int i=0;i<pi.Length;i++ )
			{
				object[] dva = pi[i].GetCustomAttributes( typeof( DefaultValueAttribute ),false);
				if (dva.Length>0)
				{
					DefaultValueAttribute dv = (DefaultValueAttribute)dva[0];
					pi[i].SetValue(this,dv.Value,null);
				}
			}
		}

		/// <summary>
		/// Hidden from the grid and read-only; it returns the folder worked out in the constructor,
		/// without the file name.
		/// </summary>
		[Browsable(false)]
		public string Path
		{
			get
			{
				return m_AppPath;
			}
		}

		/// <summary>
		/// Whole minutes, kept in the observability section. The getter's fallback of 60 matches
		/// the DefaultValue, so a missing entry and a freshly seeded file behave alike.
		/// </summary>
		[Category("1. Observability")]
		[DefaultValue(60)]
		[Description("The VOEvent must be for a time within this value (minutes) of the current time (default = 60) if the filter designates it as a \"time critical\" type of event (with the standard DefaultEventFilter.js, Swift and INTEGRAL GRB events are time-critical). Ignored for non-time-critical events.")]
		[DisplayName("Maximum Age")]
		[PropertyOrderAttribute(12)]
		public int MaximumAge
		{
			get 
			{ 
				return P.GetValue(m_sectObs, "maximum age", 60);		
			}
			set 
			{ 
				P.SetValue(m_sectObs, "maximum age",value); 
			}
		}
		
		[Category("2. Active Event Types")]
		[DefaultValue("SWF,INT")]
		[Description("Comma-separated list of event type codes for the Filter, which uses these to determine which types of VOEvents will create observing requests. Codes are determined by the Filter (default \"SWF,INT\" for Swift and INTEGRAL GRBs using the standard DefaultEventFilter.js filter). The standard filter supports SWF (Swift GRB), INT (INTEGRAL GRB), CAT (Catalina Optical Transients), and US1 (User 1, for Example Software Engineeting Tests)")]
		[DisplayName("Filter Type Codes")]
		[PropertyOrderAttribute(20)]
		public string FilterTypeCodes
		{
			// Stored and returned as one comma-separated string; nothing here splits or checks the
			// codes.
			get{ return P.GetValue(m_sectActEvt, "filter type codes", "SWF,INT"); }
			set{ P.SetValue(m_sectActEvt, "filter type codes", value); }
		}

		[Category("3. Receiver")]
		[DefaultValue("com.example")]
		[Description("Your GLOBALLY UNIQUE IVO identity: This is used in the connection maintenance messages of the receiver, as well as for the \"Author IVORN\" in completion VOEvent messages sent by the Alerter. IF YOU DON'T KNOW WHAT THIS IS, CHECK THE HELP FILE AND/OR CONTACT EXAMPLE SOFTWARE FOR ASSISTANCE!")]
		[DisplayName("IVO Identity")]
		[PropertyOrderAttribute(50)]
		public string IvoIdentity
		{
			get{ return P.GetValue( m_sectRcvr, "ivo identity", "com.example");}
			set{P.SetValue( m_sectRcvr, "ivo identity", value );}
		}

        [Category("3. Receiver")]
		[DefaultValue("your@email.here")]
        [Description("Not used for sending email messages! This email address appears only in the broker/receiving channel maintenance messages. The IVOA or Example Software may use this for technical or administrative communication.")]
        [DisplayName("Contact Email")]
		[PropertyOrderAttribute(51)]
        public string ContactEmail
        {
            get { return P.GetValue(m_sectRcvr, "contact email", "your@email.here"); }
            set { P.SetValue(m_sectRcvr, "contact email", value); }
        }

		[Category("3. Receiver")]
		[DefaultValue("voevent.example")]
		[Description("The host name or IP address of the VOEvent broker (default voevent.example).")]
		[DisplayName("Broker Address")]
		[PropertyOrderAttribute(52)]
		public string BrokerAddress
		{
			get{return P.GetValue(m_sectRcvr, "broker address", "voevent.example");}
			set{P.SetValue(m_sectRcvr, "broker address", value);}
		}

		[Category("3. Receiver")]
		[DefaultValue(8099)]
		[Description("The subscriber IP port number of the VOEvent broker (default 8099).")]
		[DisplayName("Broker Port")]
		[PropertyOrderAttribute(53)]
		public int BrokerPort
		{
			get{return P.GetValue(m_sectRcvr, "broker port", 8099);}
			set{P.SetValue(m_sectRcvr, "broker port", value);}
		}
		/// <summary>
		/// The enum is stored as its integer value, and the converter below gives the grid a
		/// drop-down of names.
		/// </summary>
		[Category("3. Receiver")]
		[DefaultValue(LogLevel.Verbose)]
		[Description("The logging level for the receiver (default Verbose)")]
		[DisplayName("Log Level")]
		[TypeConverter(typeof(LogLevelConverter))]
		[PropertyOrderAttribute(54)]
		public LogLevel LogLevel
		{
			get 
			{ 
				// The entry is read as text and converted with Convert.ToInt32. Non-numeric text
				// throws FormatException, and the cast to LogLevel accepts any integer, including
				// one that matches no named member.
				return (LogLevel)Convert.ToInt32(P.GetValue(m_sectRcvr, "log level", "1")); 
			}
			set 
			{ 
				P.SetValue(m_sectRcvr, "log level", (int)value); 
			}
		}


		/// <summary>
		/// FolderNameEditor gives the grid a folder-browse button. The empty-string fallback
		/// matches the DefaultValue.
		/// </summary>
		[Category("3. Receiver")]
		[DefaultValue("")]
		[Description("If not empty, specifies the directory under which the receiver's log files will be written. If empty (default) they go into My Documents\\ACP Astronomy\\VOEvent Receiver Logs. Useful for putting logs into web-visible location. \r\n\r\nREQUIRES RESTART OF THE RECEIVER.")]
		[DisplayName("Log Directory")]
		[Editor(typeof(FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PropertyOrderAttribute(55)]
		 public string LogDirectory
		{
			get{ return P.GetValue(m_sectRcvr, "log directory", "");}
			set{ P.SetValue(m_sectRcvr, "log directory", value); }
		}

		/// <summary>
		/// Stored as an integer like LogLevel, with the same read path: text, then Convert.ToInt32,
		/// then a cast.
		/// </summary>
		[Category("3. Receiver")]
		[DefaultValue(MainForm.SignatureCheckMode.Disabled)]
		[Description("If enabled, incoming messages with digital signatures will have their signatures checked. Lenient means signature validation failures are permitted, the message will still be processed. Strict means that messages with a signature that fails to validate will be discarded. NOTE: This requires additional (free) sofware to be installed and configured. See Scheduler help for details.")]
		[DisplayName("Check Digital Signatures")]
		[TypeConverter(typeof(SignatureCheckModeConverter))]
		[PropertyOrderAttribute(56)]
		public MainForm.SignatureCheckMode SignatureCheckMode
		{
			get
			{
				// A missing entry reads as "0" before conversion.
				return (MainForm.SignatureCheckMode)Convert.ToInt32(P.GetValue(m_sectRcvr, "signature check mode", "0"));
			}
			set
			{
				P.SetValue(m_sectRcvr, "signature check mode", (int)value);
			}
		}



		[Category("4. VOEvent Filter")]
		[DefaultValue("cscript.exe")]
		[Description("Path and name of executable for event filter. This may be a specific executable or cscript.exe to use a script for the filter. Will look first in the Scheduler\\ReceiverData folder, then in the windows 'system32' folder (e.g., for cscript.exe)")]
		[DisplayName("Executable path")]
		[PropertyOrderAttribute(60)]
		public string FilterExecutable
		{
			// Stored exactly as typed. Unlike the argument and pre-patcher settings, an empty
			// value is not turned into null.
			get{ return P.GetValue(m_sectFilter, "executable path", "cscript.exe"); }
			set{ P.SetValue(m_sectFilter, "executable path",value); }
		}

		[Category("4. VOEvent Filter")]
		[DefaultValue("DefaultEventFilter.js")]
		[Description("Arguments passed to the event filter program (default DefaultEventFilter.js, the standard VOEvent Receiver filter script). If using cscript.exe to run a script as the filter, include the script name as the first (or only) argument. Current directory is set to the Scheduler\\ReceiverData folder.")]
		[DisplayName("Command Line Arguments")]
		[PropertyOrderAttribute(62)]
		public string FilterArguments
		{
			get{ return P.GetValue(m_sectFilter, "arguments", "DefaultEventFilter.js"); }
			// An empty string is handed to the profile as null rather than as "".
			set{ P.SetValue(m_sectFilter, "arguments", (value == "") ? null : value); }
		}

		[Category("5. VOEvent XML Pre-Patcher")]
		[DefaultValue("cscript.exe")]
		[Description("Path and name of executable for XML pre-patcher (default cscript.exe for the default MessageArchiver.js script). This may be a specific executable or cscript.exe to use a script for the pre-patcher. Will look first in the Scheduler\\ReceiverData folder, then in the windows 'system32' folder (e.g., for cscript.exe)")]
		[DisplayName("Executable path")]
		[PropertyOrderAttribute(70)]
		public string PatcherExecutable
		{
			// When no entry is stored the getter returns "", while SetDefaults writes the
			// DefaultValue on a first run. A value cleared to "" is handed to the profile as null.
			get{ return P.GetValue(m_sectPatcher, "executable path", ""); }
			set{ P.SetValue(m_sectPatcher, "executable path", (value == "") ? null : value); }
		}

		[Category("5. VOEvent XML Pre-Patcher")]
		[DefaultValue("MessageArchiver.js")]
		[Description("Arguments passed to the event pre-patcher program (default MessageArchiver.js, which saves a copy of all incoming VOEvent messages). If using cscript.exe to run a script as the pre-patcher, include the script name as the first (or only) argument. Current directory is set to the Scheduler\\ReceiverData folder.")]
		[DisplayName("Command Line Arguments")]
		[PropertyOrderAttribute(72)]
		public string PatcherArguments
		{
			// Same empty-to-null handling as PatcherExecutable; the getter falls back to "" rather
			// than to the DefaultValue.
			get{ return P.GetValue(m_sectPatcher, "arguments", ""); }
			set{ P.SetValue(m_sectPatcher, "arguments", (value == "") ? null : value); }
		}

		[Category("6. Email Alerts")]
		[DefaultValue(false)]
		[Description("If set to True, an email will be sent for each observable VOEvent and for error conditions (default = false). Uses the email server configuration in the Scheduler, so it must be configured and tested.")]
		[DisplayName("Send Email Alerts")]
		[PropertyOrderAttribute(80)]
		public bool EnableEmailAlerts
		{
			// The flag is stored directly as a bool.
			get{ return P.GetValue(m_sectEmail, "enable emails", false); }
			set{ P.SetValue(m_sectEmail, "enable emails", value); }
		}
	
		[Category("7. Alerter")]
		[DefaultValue(Alerter.AlerterMode.Disabled)]
		[Description("If not Disabled, followup VOEvents will be sent in response to completed observations made in response to incoming VOEvent alerts (default = Disabled). Test mode will cause the followup VOEvents to have a role of \"test\" and a notation within the message that it is a test. If the mode is \"Live\" the followup VOEvents will have a role of \"observation\" and can be acted upon around the world.")]
		[DisplayName("Alerting Mode")]
		[TypeConverter(typeof(AlerterModeConverter))]
		[PropertyOrderAttribute(90)]
		public Alerter.AlerterMode CompletionAlertMode
		{
			// The mode is read as an integer and cast like the other enum settings; a missing
			// entry reads as "0".
			get{ return (Alerter.AlerterMode)Convert.ToInt32(P.GetValue(m_sectAlerter, "alerter mode", "0")); }
			set
			{ 
				// The check runs only when enabling, so switching to Disabled is always stored
				// without question.
				if (value != Alerter.AlerterMode.Disabled)
				{
					// Unset means an empty string for the three text fields and NaN for the five
					// numbers. The numeric getters fall back to NaN when nothing is stored, and
					// the grid shows both cases as "required".
					if ( AuthorName == "" || AuthorEmail == "" || AuthorOrganization == "" ||
						Double.IsNaN(ScopeAperture) || Double.IsNaN(ScopeFocalLength) ||
						Double.IsNaN(FieldOfViewX) || Double.IsNaN(FieldOfViewY) || Double.IsNaN(BasePixelScale))
					{
						// frmMain is the owner window, so the warning appears over the main form.
						MessageBox.Show(frmMain, "Before enabling the Alerter, you must set all of the Alert Messages properties in the next section. Pay particular attention to UNITS!",	"VOEvent Receiver",	MessageBoxButtons.OK,	MessageBoxIcon.Warning);
						// The requested mode is replaced rather than dropped, so the profile still
						// gets written. For example, going from Test to Live with AuthorEmail
						// empty stores Disabled, not Test.
						value = Alerter.AlerterMode.Disabled;
					}
				}
				P.SetValue(m_sectAlerter, "alerter mode", (int)value);
			}
		}

		[Category("7. Alerter")]
		[DefaultValue("voevent.example")]
		[Description("The host name or IP address of the VOEvent receiver (default voevent.example).")]
		[DisplayName("Receiver Address")]
		[PropertyOrderAttribute(92)]
		public string ReceiverAddress
		{
			// Kept in the alerter section, apart from the receiver's own broker address.
			get{ return P.GetValue(m_sectAlerter, "receiver address", "voevent.example"); }
			set{ P.SetValue(m_sectAlerter, "receiver address", value);}
		}

		[Category("7. Alerter")]
		[DefaultValue(8098)]
		[Description("The publisher IP port number of the VOEvent receiver (default 8098).")]
		[DisplayName("Receiver Port")]
		[PropertyOrderAttribute(93)]
		public int ReceiverPort
		{
			get{ return P.GetValue(m_sectAlerter, "receiver port", 8098); }
			set{ P.SetValue(m_sectAlerter, "receiver port", value); }
		}
		
		[Category("7. Alerter")]
		[DefaultValue(false)]
		[Description("If True, outgoing messages (and fake alerts) will be digitally signed with the key specified below. This should not affect receivers who are not capable of processing digital signatures. NOTE: This requires additional (free) sofware to be installed and configured. See Scheduler help for details.")]
		[DisplayName("Sign Outging Messages")]
		[PropertyOrderAttribute(94)]
		public bool SignOutgoing
		{
			// The flag is stored directly as a bool.
			get{ return P.GetValue(m_sectAlerter, "sign outgoing", false); }
			set{ P.SetValue(m_sectAlerter, "sign outgoing", value); }
		}
		
		[Category("7. Alerter")]
		[DefaultValue("")]
		[Description("The key ID of the key you want to use to sign outgoing messages (an 8 digit hexadecimal code). NOTE: This key MUST have a name EXACTLY the same as your IVO Identity set above! See Scheduler Help for details.")]
		[DisplayName("Signing Key")]
		[PropertyOrderAttribute(95)]
		public string SigningKeyID
		{
			// Read and written as plain text; no format is checked here.
			get{ return P.GetValue(m_sectAlerter, "signing key", ""); }
			set{ P.SetValue(m_sectAlerter, "signing key", value); }
		}

		[Category("7. Alerter")]
		[DefaultValue("")]
		[Description("The passphrase needed to access your VOEvent Author IVORN keypair, required to digitally sign outgoing messages. See Scheduler Help for details.")]
		[DisplayName("Key Passphrase")]
		[PropertyOrderAttribute(96)]
		public string KeyPassphrase
		{
			get{ return P.GetValue(m_sectAlerter, "key passphrase", ""); }
			set{ P.SetValue(m_sectAlerter, "key passphrase", value); }
		}

		/// <summary>
		/// This group has no DefaultValue, so SetDefaults never writes it. NoDefaultStringConverter
		/// shows an empty value as "required", and an empty value blocks enabling the alerter.
		/// </summary>
		[Category("8. Alert Messages")]
		[TypeConverter(typeof(NoDefaultStringConverter))]
		[Description("If the alert RTML template does not contain a contact name, this name will be used for the Author section of alert VOEvent messages (required).")]
		[DisplayName("Author Name")]
		[PropertyOrderAttribute(100)]
		public string AuthorName
		{
			// The fallback of "" is what the CompletionAlertMode setter treats as not yet set.
			get{ return P.GetValue(m_sectAlerter, "author name", ""); }
			set{ P.SetValue(m_sectAlerter, "author name",  value); }
		}

		[Category("8. Alert Messages")]
		[TypeConverter(typeof(NoDefaultStringConverter))]
		[Description("If the alert RTML template does not contain a contact email address, this address will be used for the Author section of alert VOEvent messages (required). The author will get plan completion alert email notices.")]
		[DisplayName("Author Email")]
		[PropertyOrderAttribute(100)]
		public string AuthorEmail
		{
			get{ return P.GetValue(m_sectAlerter, "author email", ""); }
			set{ P.SetValue(m_sectAlerter, "author email", value); }
		}

		[Category("8. Alert Messages")]
		[TypeConverter(typeof(NoDefaultStringConverter))]
		[Description("If the alert RTML template does not contain a contact organization, this organization name will be used for the Author section of alert VOEvent messages (required).")]
		[DisplayName("Author Organization")]
		[PropertyOrderAttribute(102)]
		public string AuthorOrganization
		{
			get{ return P.GetValue(m_sectAlerter, "author organization", ""); }
			set{ P.SetValue(m_sectAlerter, "author organization", value); }
		}
	
		/// <summary>
		/// The fallback of NaN marks the number as unset. NoDefaultNumericConverter shows NaN as
		/// "required", and the alerter-mode check rejects it. Units are as the description says; no
		/// unit conversion happens here.
		/// </summary>
		[Category("8. Alert Messages")]
		[TypeConverter(typeof(NoDefaultNumericConverter))]
		[Description("The aperture of the telescope in CENTIMETERS (required)")]
		[DisplayName("Aperture")]
		[PropertyOrderAttribute(104)]
		public double ScopeAperture
		{
			get{ return P.GetValue(m_sectAlerter, "aperture", Double.NaN); }
			set{ P.SetValue(m_sectAlerter, "aperture", value); }
		}

		[Category("8. Alert Messages")]
		[TypeConverter(typeof(NoDefaultNumericConverter))]
		[Description("The focal length of the telescope in CENTIMETERS (required)")]
		[DisplayName("Focal Length")]
		[PropertyOrderAttribute(106)]
		public double ScopeFocalLength
		{
			get{ return P.GetValue(m_sectAlerter, "focal length", Double.NaN); }
			set{ P.SetValue(m_sectAlerter, "focal length", value); }
		}

		[Category("8. Alert Messages")]
		[TypeConverter(typeof(NoDefaultNumericConverter))]
		[Description("The field of view of your images along the horizontal axis in ARC MINUTES (required). If your detector is rectangular, this will normally be the longer dimension.")]
		[DisplayName("Horizontal Field of View")]
		[PropertyOrderAttribute(108)]
		public double FieldOfViewX
		{
			get{ return P.GetValue(m_sectAlerter, "horizontal fov", Double.NaN); }
			set{ P.SetValue(m_sectAlerter, "horizontal fov", value); }
		}

		[Category("8. Alert Messages")]
		[TypeConverter(typeof(NoDefaultNumericConverter))]
		[Description("The field of view of your images along the vertical axis in ARC MINUTES (required). If your detector is rectangular, this will normally be the shorter dimension.")]
		[DisplayName("Vertical Field of View")]
		[PropertyOrderAttribute(110)]
		public double FieldOfViewY
		{
			get{ return P.GetValue(m_sectAlerter, "vertical fov", Double.NaN); }
			set{ P.SetValue(m_sectAlerter, "vertical fov", value); }
		}

		[Category("8. Alert Messages")]
		[TypeConverter(typeof(NoDefaultNumericConverter))]
		[Description("The unbinned pixel scale of your images, ARC SECONDS PER PIXEL. If you have a detector with non-square pixels, use the larger of the two plate scales.")]
		[DisplayName("Base Pixel Scale")]
		[PropertyOrderAttribute(112)]
		public double BasePixelScale
		{
			get{ return P.GetValue(m_sectAlerter, "pixel scale", Double.NaN); }
			set{ P.SetValue(m_sectAlerter, "pixel scale", value); }
		}

		/// <summary>
		/// Gives the LogLevel property a fixed drop-down. Values become their enum names through
		/// ToString, and text becomes a value through Enum.Parse.
		/// </summary>
		internal class LogLevelConverter : StringConverter 
		{		
			/// <summary>
			/// Static, so one list is shared by every converter instance; the drop-down shows
			/// exactly these three members in this order.
			/// </summary>
			private static StandardValuesCollection logLevels = 
				new StandardValuesCollection( new LogLevel[]{LogLevel.Normal,  LogLevel.Verbose, LogLevel.Debug} );  

			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				if (destinationType == typeof(string))
					return true;
				return base.CanConvertTo (context, destinationType)	;
			}
			public override object ConvertTo(ITypeDescriptorContext context, 
				System.Globalization.CultureInfo culture, object value, 
				Type destinationType) 
			{
				if ((destinationType == typeof(string)) && (value is LogLevel) )
					return ((LogLevel)(value)).ToString();
				return base.ConvertTo (context, culture, value, destinationType);
			}

			public override bool CanConvertFrom(ITypeDescriptorContext context, 
				Type sourceType) 
			{
				if (sourceType == typeof(string))
					return true;
				return base.CanConvertFrom (context, sourceType);
			}
			public override object ConvertFrom(ITypeDescriptorContext context, 
				System.Globalization.CultureInfo culture, object value) 
			{
				// This Enum.Parse overload is case-sensitive and throws ArgumentException for an
				// unknown name. It also accepts a numeric string.
				if (value is string) 
					return Enum.Parse(typeof(LogLevel), (string)value); 
				return base.ConvertFrom (context, culture, value);
			}

			public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
			{
				return true;  // display drop-down arrow  
			}
			public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) 
			{
				return true;  // restrict to this set (not custom)    
			}
			public override StandardValuesCollection GetStandardValues(
				ITypeDescriptorContext context) 
			{
				return logLevels;
			}
		 }

		 /// <summary>
		 /// Same pattern as LogLevelConverter, applied to the three signature-check modes.
		 /// </summary>
		 internal class SignatureCheckModeConverter : StringConverter 
		{		
			private static StandardValuesCollection signatureModes = 
				new StandardValuesCollection( new MainForm.SignatureCheckMode[]{
																	MainForm.SignatureCheckMode.Disabled,  
																	MainForm.SignatureCheckMode.Lenient,  
																	MainForm.SignatureCheckMode.Strict} );  
			 

			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				if (destinationType == typeof(string))
					return true;
				return base.CanConvertTo (context, destinationType)	;
			}
			public override object ConvertTo(ITypeDescriptorContext context, 
				System.Globalization.CultureInfo culture, object value, 
				Type destinationType) 
			{
				if ((destinationType == typeof(string)) && (value is MainForm.SignatureCheckMode) )
					return ((MainForm.SignatureCheckMode)(value)).ToString();
				return base.ConvertTo (context, culture, value, destinationType);
			}

			public override bool CanConvertFrom(ITypeDescriptorContext context, 
				Type sourceType) 
			{
				if (sourceType == typeof(string))
					return true;
				return base.CanConvertFrom (context, sourceType);
			}
			public override object ConvertFrom(ITypeDescriptorContext context, 
				System.Globalization.CultureInfo culture, object value) 
			{
				// An unknown mode name makes Enum.Parse throw ArgumentException, which rejects the
				// edit.
				if (value is string) 
					return Enum.Parse(typeof(MainForm.SignatureCheckMode), (string)value); 
				return base.ConvertFrom (context, culture, value);
			}

			public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
			{
				return true;  // display drop-down arrow  
			}
			public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) 
			{
				return true;  // restrict to this set (not custom)    
			}
			public override StandardValuesCollection GetStandardValues(
				ITypeDescriptorContext context) 
			{
				return signatureModes;
			}
		 }
		
		/// <summary>
		/// Same pattern as LogLevelConverter, applied to the three alerter modes. A value chosen
		/// here still goes through the CompletionAlertMode setter's required-field check.
		/// </summary>
		internal class AlerterModeConverter : StringConverter 
		{		
			private static StandardValuesCollection alerterMode = 
				new StandardValuesCollection( new Alerter.AlerterMode[]{Alerter.AlerterMode.Disabled,
																						  Alerter.AlerterMode.Test,  
																						  Alerter.AlerterMode.Live});  

			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				if (destinationType == typeof(string))
					return true;
				return base.CanConvertTo (context, destinationType)	;
			}
			public override object ConvertTo(ITypeDescriptorContext context, 
				System.Globalization.CultureInfo culture, object value, 
				Type destinationType) 
			{
				if ((destinationType == typeof(string)) && (value is Alerter.AlerterMode) )
					return ((Alerter.AlerterMode)(value)).ToString();
				return base.ConvertTo (context, culture, value, destinationType);
			}

			public override bool CanConvertFrom(ITypeDescriptorContext context, 
				Type sourceType) 
			{
				if (sourceType == typeof(string))
					return true;
				return base.CanConvertFrom (context, sourceType);
			}
			public override object ConvertFrom(ITypeDescriptorContext context, 
				System.Globalization.CultureInfo culture, object value) 
			{
				if (value is string) 
					return Enum.Parse(typeof(Alerter.AlerterMode), (string)value); 
				return base.ConvertFrom (context, culture, value);
			}

			public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
			{
				return true;  // display drop-down arrow  
			}
			public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) 
			{
				return true;  // restrict to this set (not custom)    
			}
			public override StandardValuesCollection GetStandardValues(
				ITypeDescriptorContext context) 
			{
				return alerterMode;
			}
		 }

		 /// <summary>
		 /// Shows the "unset" marker of a number as the word "required" and turns that word back
		 /// into the marker. For double and float the marker is NaN; for int it is Int32.MaxValue.
		 /// </summary>
		 internal class NoDefaultNumericConverter : TypeConverter
		 {
			/// <summary>
			/// A string destination is not listed here and falls to the base class, which reports
			/// string as supported, so ConvertTo below is still reached for display.
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				if ((destinationType == typeof(double)) || (destinationType == typeof(float)) ||  (destinationType == typeof(int)))
					return true;
				return base.CanConvertTo (context, destinationType)	;
			}
			public override object ConvertTo(ITypeDescriptorContext context, 
				System.Globalization.CultureInfo culture, object value, 
				Type destinationType) 
			{
				if (destinationType == typeof(string))
				{
					// For example, NaN becomes "required" and 12.5 becomes "12.5".
					// Convert.ToString uses the current culture, so the decimal separator can
					// differ between systems.
					if (value is double)
						return Double.IsNaN((double)value) ? "required" : Convert.ToString((double)value);
					if (value is float)
						return Single.IsNaN((float)value) ? "required" : Convert.ToString((float)value);
					if (value is int)
						return ((int)(value) == Int32.MaxValue) ? "required" : Convert.ToString((int)value);
				}
				return base.ConvertTo (context, culture, value, destinationType);
			}

			public override bool CanConvertFrom(ITypeDescriptorContext context, 
				Type sourceType) 
			{
				if (sourceType == typeof(string))
					return true;
				return base.CanConvertFrom (context, sourceType);
			}
			public override object ConvertFrom(ITypeDescriptorContext context, 
				System.Globalization.CultureInfo culture, object value) 
			{
				if (value is string)
				{
					// The incoming value is only text, so the target type comes from the property
					// being edited. This needs a context with a PropertyDescriptor, and a null
					// context fails here.
					Type t = context.PropertyDescriptor.PropertyType;
					string s = (string)value;
					if (t.Equals(typeof(double)))
						return (s == "required") ? Double.NaN : Convert.ToDouble(value);
					if (t.Equals(typeof(float)))
						return (s == "required") ? Single.NaN : Convert.ToSingle(value);
					if (t.Equals(typeof(int)))
						return (s == "required") ? Int32.MaxValue : Convert.ToInt32(value);
				}
				// Property types other than double, float and int fall through to the base class,
				// which throws NotSupportedException for string input.
				return base.ConvertFrom (context, culture, value);
			}
		}

		/// <summary>
		/// Shows an empty string as "required" and turns "required" back into an empty string. As a
		/// result, the literal word "required" can never be stored as a value.
		/// </summary>
		internal class NoDefaultStringConverter : TypeConverter
		{
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				if (destinationType == typeof(string))
					return true;
				return base.CanConvertTo (context, destinationType)	;
			}
			public override object ConvertTo(ITypeDescriptorContext context, 
				System.Globalization.CultureInfo culture, object value, 
				Type destinationType) 
			{
				if (destinationType == typeof(string) && ( value is string) )
				{
					// Any non-empty text is shown unchanged.
					return ((string)value == "") ? "required" : (string)value;
				}
				return base.ConvertTo (context, culture, value, destinationType);
			}
			public override bool CanConvertFrom(ITypeDescriptorContext context, 
				Type sourceType) 
			{
				if (sourceType == typeof(string))
					return true;
				return base.CanConvertFrom (context, sourceType);
			}
			public override object ConvertFrom(ITypeDescriptorContext context, 
				System.Globalization.CultureInfo culture, object value) 
			{
				if (value is string)
				{
					// The target type comes from the edited property. Only string properties get
					// the "required" mapping; any other type falls through to the base class.
					Type t = context.PropertyDescriptor.PropertyType;
					string s = (string)value;
					if (t.Equals(typeof(string)))
						return (s == "required") ? "" : s;
				}
				return base.ConvertFrom (context, culture, value);
			}
		}
	}
}
