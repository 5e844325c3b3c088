namespace ALRINO.Scheduler
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using System.Xml;
    using System.Xml.XPath;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    using ALRINO.Profile;
    using DC3Reg;

	/// <summary>
	/// License determines the type of license the Scheduler possesses.  The Registry
	/// (through COM) and XML should be the only critical lines of communication to the
	/// outside world.  The result of calling the open-source Reg4, might also be critical,
	/// so if the wrong value is returned here, that's an area to look for trouble.
	/// </summary>
	public class License
	{
        public enum LicenseType
        {
            Demo,       // No license registered and demo has not expired
            SingleUser, // Single-user license registered
            MultiUser,  // Multi-user license registered
            Invalid,    // No valid license found
            Expired     // Upgrades subscription has expired
        };

        private const string SUSUFFIX = "SS";
        private const string MUSUFFIX = "SM";
        /// <summary>
        /// This must stay at most 99, because MakeGUIDString writes the day count as two digits at
        /// a fixed offset.
        /// </summary>
        private const int DEMO_DAYS = 60;
        private const double COMJDEPOCH = 2415018.5;
        private const string DEMO_REG_KEY = "Interface\\{0EC93140-7AE8-4a22-A01D-DDA14B84BD55}";
        /// <summary>
        /// This is parsed with the en-US culture. A registered key whose upgrade expiry falls
        /// before this date is reported as Expired.
        /// </summary>
        private const string UPGEPOCHSTR = "01-Feb-2009"; // The date the unparalleled support model was introduced.

        private static string            s_sName = "";
        private static string            s_sEmail = "";
        private static LicenseType        s_eLicenseType = LicenseType.Invalid;
        private static string            s_sKey = "";
        private static int                s_iExpDate = 0;
        private static int                s_iDemoDaysLeft = 0;
        private static bool            s_bInitialized = false;

        private License()
        {
        }

        //========================================================================
        // Properties
        //========================================================================
        public static string Name
        {
            get
            {
                Initialize();
                return s_sName;
            }
        }

        public static bool Valid
        {
            get
            {
                Initialize();
                return s_eLicenseType != LicenseType.Invalid &&
                        s_eLicenseType != LicenseType.Expired;
            }
        }

        public static LicenseType Type
        {
            get
            {
                Initialize();
                return s_eLicenseType;
            }
        }

        public static int DaysLeft
        {
            get
            {
                Initialize();
                return s_iDemoDaysLeft;
            }
        }

        public static DateTime UpgradesExpire
        {
            get
            {
                Initialize();
                return COMDateToDateTime(s_iExpDate);
            }
        }

        //========================================================================
        // Public Interface
        //========================================================================
        public static bool Set(string Name, string Email, DateTime ExpDate, string Key)
        {
            s_sName = Name;
            s_sEmail = Email;
            s_iExpDate = DateTimeToCOMDate(ExpDate);
            s_sKey = Key;

            // Save in the XML and set Initialized to false.
            Xml xml = new Xml(GetSchedProfileName());
            xml.SetValue("license", "name", s_sName);
            xml.SetValue("license", "email", s_sEmail);
            xml.SetValue("license", "upgexp", s_iExpDate.ToString("00000"));
            xml.SetValue("license", "key", Key);
    
            s_bInitialized = false;

            // Valid reruns Initialize because s_bInitialized was just cleared, so the result
            // reflects the values written to the XML. It is true only for an unexpired single- or
            // multi-user key.
            return (Valid && s_eLicenseType != LicenseType.Demo);
        }

        //========================================================================
        // Initialization
        //========================================================================
        private static void Initialize()
        {
            if (s_bInitialized)
                return;

            // Get info out of the XML file.
            Xml xml = new Xml(GetSchedProfileName());
            s_sName = xml.GetValue("license", "name", "");
            s_sEmail = xml.GetValue("license", "email", "");
            s_sKey = xml.GetValue("license", "key", "");
            s_iExpDate = xml.GetValue("license", "upgexp", 0);

            // Record the xml's expiration date in the demo's registry key
            // when it differs from the recorded one.

            s_iDemoDaysLeft = -1;
            Registry reg = new Registry(Microsoft.Win32.Registry.ClassesRoot, DEMO_REG_KEY);
            string RegDate = s_iExpDate.ToString("00000");
            // The XML's upgrade expiry is copied into the registry key on every initialization,
            // before Demo60 reads that same key.
            if (reg.GetValue("", "CatID", "") != RegDate)
                reg.SetValue("", "CatID", RegDate);

            Engine engine = new Engine();
            // The key has to match name, email and the five-digit expiry together with a type
            // suffix, so changing any of them invalidates the key.
            string buffer = s_sName+s_sEmail+s_iExpDate.ToString("00000");
            if (engine.Check(buffer+SUSUFFIX, s_sKey))
            {
                s_eLicenseType = LicenseType.SingleUser;
            }
            else if (engine.Check(buffer+MUSUFFIX, s_sKey))
            {
                s_eLicenseType = LicenseType.MultiUser;
            }
            else if (Demo60())
            {
                // Demo60 has overwritten s_iExpDate with the demo's end date, so UpgradesExpire
                // now reports when the demo runs out.
                s_eLicenseType = LicenseType.Demo;
            }
            else
            {
                // Clearing these fields makes Name empty and DaysLeft zero for an invalid license.
                // For registered licenses, DaysLeft stays -1 because Demo60 is never reached.
                s_eLicenseType = LicenseType.Invalid;
                s_sName = "";
                s_sEmail = "";
                s_sKey = "";
                s_iExpDate = 0;
                s_iDemoDaysLeft = 0;                
            }

            // Check to see if the upgrade subscription has expired on a single or
            // multi-user license.
            if ((s_eLicenseType == LicenseType.SingleUser) ||
                (s_eLicenseType == LicenseType.MultiUser))
            {
                int Epoch = DateTimeToCOMDate(DateTime.Parse(UPGEPOCHSTR, new CultureInfo("en-US", true)));
                // The expiry is compared with the fixed epoch, not with today's date, so a key
                // expiring after the epoch stays valid even once that date has passed.
                if (s_iExpDate < Epoch)
                    s_eLicenseType = LicenseType.Expired;
            }

            s_bInitialized = true;
            // When Engine is a COM object, its reference is released only after both checks have
            // run.
            if (Marshal.IsComObject(engine))
                Marshal.ReleaseComObject(engine);
        }
    
        private static bool Demo60()
        {
            // If the demo hasn't been initiated yet (no key), the expiration date is Today+DEMO_DAYS
            // and the days left in the key is DEMO_DAYS,
            // else the days left and the expiration date are read from the key.
            // The days left are limited to the days until the expiration date, and the key
            // is rewritten with Today+days left. With no days left, the demo has expired.
            try
            {
                Registry reg = new Registry(Microsoft.Win32.Registry.ClassesRoot, DEMO_REG_KEY);
                string Key;
                // The absence of this subkey means the demo has never started, and creating it
                // here starts the DEMO_DAYS count.
                if (!reg.HasSection("ProxyStubClsid32")) // This key is unique because of the plethora of inetinfo keys.
                {
                    reg.SetValue("", "", "IEnumThreads");
                    reg.SetValue("ProxyStubClsid", "", "{00020424-0000-0000-C000-000000000046}");
                    reg.SetValue("ProxyStubClsid32", "", "{00020424-0000-0000-C000-000000000046}");
                    reg.SetValue("TypeLib", "", "{0002E540-0000-0000-C000-000000000046}");
                    reg.SetValue("TypeLib", "Version", "1.0");
                    s_iDemoDaysLeft = DEMO_DAYS;
                    s_iExpDate = DateTimeToCOMDate(DateTime.Now) + DEMO_DAYS;
                    reg.SetValue("", "InterfaceHelper", MakeGUIDString(s_iDemoDaysLeft, s_iExpDate));
                }
                else
                {
                    Key = reg.GetValue("", "InterfaceHelper", "");
                    // If the subkey exists but this value is missing, the demo counts as expired.
                    if (Key == "")
                        return false;
                    // These offsets follow MakeGUIDString: seven prefix characters, then two
                    // digits of days left, then 19 fixed characters, then six digits of date
                    // starting at 28.
                    s_iDemoDaysLeft = Convert.ToInt32(Key.Substring(7, 2));
                    s_iExpDate = Convert.ToInt32(Key.Substring(28, 6));
                }
                int Diff = s_iExpDate - DateTimeToCOMDate(DateTime.Now);
                if (Diff < 0) Diff = 0;
                // Clamping to the stored count means days left can only fall from one run to the
                // next; moving the clock back adds no days.
                if (Diff > s_iDemoDaysLeft) Diff = s_iDemoDaysLeft;
                s_iDemoDaysLeft = Diff;
                // The expiry is recomputed from today, so the next run measures the remaining days
                // from now.
                s_iExpDate = DateTimeToCOMDate(DateTime.Now) + s_iDemoDaysLeft;
                reg.SetValue("", "InterfaceHelper", MakeGUIDString(s_iDemoDaysLeft, s_iExpDate));

                return s_iDemoDaysLeft>0;
            }
            catch(System.Exception)
            {
                // Any registry or parsing failure ends the demo for this run.
                MessageBox.Show("Registry access failed or other license error.", "ACP Scheduler", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// For example, MakeGUIDString(60, 40000) gives "{30D12A60-F236-4B80-9FB9-9DD0400002C7}".
        /// DaysLeft must be 0-99 and ExpDate 0-999999, or the widths shift and Demo60's offsets no
        /// longer line up.
        /// </summary>
        private static string MakeGUIDString(int DaysLeft, int ExpDate)
        {
            string[] buf = new string[5];
            buf[0] = "{30D12A";
            buf[1] = DaysLeft.ToString("00");
            buf[2] = "-F236-4B80-9FB9-9DD";
            buf[3] = ExpDate.ToString("000000");
            buf[4] = "2C7}";

            return String.Concat(buf);
        }

        private static int DateTimeToCOMDate(DateTime dt)
        {
            // 36526 corresponds to 01-Jan-2000 00:00:00.
            // 12/30/1899 is zero, but is relative to time which must be
            // maintained in double format.
            double Ticks = dt.Ticks - 630822816000000000;
            // 864000000000 is the number of ticks in a day. For example, 11-Jan-2000 00:00 is ten
            // days past the base, giving 36536. Convert.ToInt32 rounds to the nearest day, so
            // times after noon map to the following day's number.
            return Convert.ToInt32(36526 + Ticks / 864000000000);
        }

        private static DateTime COMDateToDateTime(int cd)
        {
            //  36526 corresponds to 01-Jan-2000 00:00:00.
            //  12/30/1899 is zero, but is relative to time
            //  which must be maintained in floating point.
            long ticks = (long)(630822816000000000 + 864000000000 * (cd - 36526));
            // For example, 36536 gives 11-Jan-2000 00:00. Results always fall at midnight, and 0
            // (no expiry stored) gives 30-Dec-1899.
            return new DateTime(ticks);
        }

        private static string GetSchedProfileName()
        {
			// For example, ...\App\Browser\bin\Debug\Browser.exe gives ...\App\Scheduler.exe.xml,
			// and the same applies to \Scheduler\bin\. If neither appears in the path, the file is
			// taken from beside the running exe.
			string Name = Assembly.GetEntryAssembly().Location;
			int index = Name.LastIndexOf(@"\Browser\bin\");
            if (index == -1)
            {
                index = Name.LastIndexOf(@"\Scheduler\bin\");
                if (index == -1)
                    index = Name.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            }
			return Name.Remove(index, Name.Length-index) + @"\Scheduler.exe.xml";
        }
	}

}
