/*
 * Reads scheduler settings from a Scheduler.exe.xml file found relative to the calling assembly
 * and exposes them as read-only properties, each passing a default value alongside its section and
 * key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ALRINO.Profile;
using System.Reflection;

namespace ALRINO.Scheduler
{
    [Guid("447D2319-8B28-311A-9D9F-2E933F9B720D"), ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class SchedulerConfig : _SchedulerConfig
    {
        private Xml P;

        public SchedulerConfig()
        {
            string path = Assembly.GetCallingAssembly().Location;
            // Within a SchedulerConfig\bin folder, the path is cut back to the folder above
            // SchedulerConfig; otherwise only the file name is dropped, so C:\app\x.dll yields
            // C:\app\Scheduler.exe.xml.
            int index = path.LastIndexOf(@"\SchedulerConfig\bin\");
            if(-1==index)
                index = path.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            path = path.Remove(index, path.Length - index);
            P = new Xml(path + @"\Scheduler.exe.xml");
        }

        public double SunDownAlt
        {
            get { return P.GetValue("engine", "sun down altitude", -12.0); }
        }

        public bool UserPriorities
        {
            get { return P.GetValue("engine", "user priorities", true); }
        }
    }
}
