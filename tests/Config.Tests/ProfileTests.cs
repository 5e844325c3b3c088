/*
 * Checks three things. Profile values written through Xml must survive a reload from disk under a
 * different culture. Removed or never-written entries must fall back to the caller's default.
 * SchedulerConfig must take its engine settings from Scheduler.exe.xml beside its assembly.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using ALRINO.Profile;
using ALRINO.Scheduler;
using Xunit;

public class ProfileTests
{
    [Fact]
    public void ValuesSetAreReadBackFromTheFileAndRemovedEntryGivesDefault()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        try
        {
            // Written under a comma-decimal culture and read under en-US, so -1.5 and NaN come
            // back right only if the file's text does not depend on the current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            Xml P = new Xml(file);
            P.SetValue("browser", "last folder", "/data/images");
            P.SetValue("engine", "sun down altitude", -1.5);
            P.SetValue("engine", "user priorities", false);
            P.SetValue("observability", "maximum age", 90);
            P.SetValue("alerter", "aperture", Double.NaN);
            P.SetValue("filter", "arguments", "x.js");
            // Setting null takes the entry out again, so the read below gets its default rather
            // than x.js.
            P.SetValue("filter", "arguments", null);
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            // A second Xml on the same path has only the file to go by, so these reads check what
            // the first one wrote there.
            Xml Q = new Xml(file);
            Assert.Equal("/data/images", Q.GetValue("browser", "last folder", ""));
            Assert.Equal(-1.5, Q.GetValue("engine", "sun down altitude", -12.0));
            Assert.False(Q.GetValue("engine", "user priorities", true));
            Assert.Equal(90, Q.GetValue("observability", "maximum age", 60));
            Assert.True(Double.IsNaN(Q.GetValue("alerter", "aperture", 0.0)));
            Assert.Equal("DefaultEventFilter.js", Q.GetValue("filter", "arguments", "DefaultEventFilter.js"));
            // A section and key never written give the caller's default, here 7.
            Assert.Equal(7, Q.GetValue("nothing", "here", 7));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
            File.Delete(file);
        }
    }

    [Fact]
    public void SchedulerConfigGivesDefaultsThenTheValuesInSchedulerExeXml()
    {
        // SchedulerConfig reads Scheduler.exe.xml beside the assembly that creates it: this one.
        string file = Path.Combine(Path.GetDirectoryName(typeof(ProfileTests).Assembly.Location), "Scheduler.exe.xml");
        // Removed first so a file left from an earlier run cannot hide the defaults -12.0 and
        // true.
        File.Delete(file);
        try
        {
            SchedulerConfig config = new SchedulerConfig();
            Assert.Equal(-12.0, config.SunDownAlt);
            Assert.True(config.UserPriorities);

            Xml P = new Xml(file);
            P.SetValue("engine", "sun down altitude", -9.5);
            P.SetValue("engine", "user priorities", false);
            // A new SchedulerConfig is made to see the values just written; the earlier instance
            // is not asserted on again.
            config = new SchedulerConfig();
            Assert.Equal(-9.5, config.SunDownAlt);
            Assert.False(config.UserPriorities);
        }
        finally
        {
            File.Delete(file);
        }
    }
}
