/*
 * Declares the COM interface through which SchedulerConfig publishes its two read-only settings.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINO.Scheduler
{
    [Guid("ADA80AF6-2EBA-482c-895E-A0D6C645FEC9")]
    public interface _SchedulerConfig
    {
        double SunDownAlt { get; }
        bool UserPriorities { get; }
    }
}
