/*
 * Checks that the shared Receiver fixture started up, that a setting survives a write to the
 * profile file and a read back, and that the static Logger writes only messages at or below the
 * level given to Open, into a fresh temporary folder.
 */
using System;
using System.IO;
using ALRINO.Scheduler;
using Xunit;

[Collection("Receiver")]
public class ReceiverStartTests
{
    private readonly ReceiverFixture F;
    public ReceiverStartTests(ReceiverFixture f) { F = f; }

    [Fact]
    public void ComesUpWithTheSchedulerRunningAndShowsItsSettings()
    {
        Assert.True(F.Rcvr.StartupOK);
        Assert.True(F.Rcvr.GridShowsSettings);
    }

    [Fact]
    public void SettingIsWrittenToTheProfileAndReadBack()
    {
        Assert.Equal(45, F.Rcvr.SetAndReadBackMaximumAge(45));
        Assert.Contains("45", File.ReadAllText(F.Rcvr.ProfilePath));
        // A second, different value shows that the read-back follows the latest write and not the
        // first one.
        Assert.Equal(60, F.Rcvr.SetAndReadBackMaximumAge(60));
    }

    [Fact]
    public void LogWritesAtOrBelowItsLevelOnly()
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Logger.Log("before open", LogLevel.Brief);
        Logger.Open(LogLevel.Normal, dir);
        Logger.Log("brief line", LogLevel.Brief);
        Logger.Log("normal line", LogLevel.Normal);
        Logger.Log("verbose line", LogLevel.Verbose);
        Logger.Log("debug line", LogLevel.Debug);
        string[] files = Directory.GetFiles(dir);
        Assert.Single(files);
        string log;
        // FileShare.ReadWrite lets this read open the file even if the logger still holds it open
        // for writing.
        using (StreamReader r = new StreamReader(new FileStream(files[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            log = r.ReadToEnd();
        Assert.Contains("brief line", log);
        Assert.Contains("normal line", log);
        Assert.DoesNotContain("verbose line", log);
        Assert.DoesNotContain("debug line", log);
        Assert.DoesNotContain("before open", log);
        Assert.Equal(LogLevel.Normal, Logger.Level);
        Directory.Delete(dir, true);
    }
}
