/*
 * Drives events through the Receiver's timer and filter. Events sent by the test broker are
 * acknowledged, archived and turned into a project with a plan and an observation. Filter
 * rejections, a missing filter program, coordinates in hours and test events that are too old or
 * too low leave the project count unchanged. Like AlerterTests, it shares the one ReceiverFixture,
 * so a changed filter setting is put back in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[Collection("Receiver")]
public class EventPipelineTests
{
    private readonly ReceiverFixture F;
    public EventPipelineTests(ReceiverFixture f) { F = f; }

    private static string Ivorn(string xml)
    {
        return Regex.Match(xml, "ivorn=\"([^\"]*)\"").Groups[1].Value;
    }

    [Fact]
    public void EventFromTheBrokerBecomesAProjectWithItsPlan()
    {
        string xml = F.Rcvr.MakeEvent("SWF", 20, 0);
        Assert.Contains("role=\"ack\"", F.BrokerSend(xml));
        F.Rcvr.Tick();
        // The default pre-patcher, MessageArchiver.js, keeps a copy of the message as it came
        Assert.Contains(xml, Directory.GetFiles(Path.Combine(F.Dir, "ReceiverData", "Archive")).Select(File.ReadAllText));

        string project = F.Rcvr.ProjectFor(Ivorn(xml));
        Assert.NotNull(project);
        string[] parts = project.Split('|');
        Assert.EndsWith(" False observer@example.org", parts[0]);     // enabled, contact from the settings
        Assert.EndsWith(" Pending True", parts[1]);                      // pending, now within its time range
        // C1 and C2 hold RA and Dec in degrees; the observation keeps RA in hours, so a C1 of
        // 150.0 is expected as 10.0000.
        double ra = double.Parse(Regex.Match(xml, "<C1>([^<]*)</C1>").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
        double dec = double.Parse(Regex.Match(xml, "<C2>([^<]*)</C2>").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
        Assert.Equal((ra / 15).ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture) + " "
            + dec.ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture), parts[2]);
    }

    [Fact]
    public void FilterAcceptsActiveKindsAndRejectsOthersWithAMessage()
    {
        // FilterEvent is called straight through reflection with the event text and an empty
        // second argument; its answer is one line of '|'-separated fields.
        string swift = (string)F.Rcvr.Call("FilterEvent", F.Rcvr.MakeEvent("SWF", 20, 0), "");
        Assert.Matches(@"^SWF BAT_GRB_Pos_\d+-000\|~iSwift GRB\|SwiftGRB\|timecrit$", swift);

        string catalina = (string)F.Rcvr.Call("FilterEvent", F.Rcvr.MakeEvent("CAT", 20, 0), "");
        // CAT is left out of the Filter Type Codes that the fixture sets, so the first field is
        // empty and the message says why.
        Assert.Matches(@"^\|~i.*type CAT is not in the Filter Type Codes\|$", catalina);

        // Changing the ivorn's prefix gives an event the filter does not recognise at all.
        string unknown = F.Rcvr.MakeEvent("US1", 20, 0).Replace("ivo://com.example/user1#", "ivo://elsewhere/x#");
        Assert.Matches(@"^\|~nUnrecognised event ivo://elsewhere/x#.*\|$", (string)F.Rcvr.Call("FilterEvent", unknown, ""));
    }

    [Fact]
    public void FilterIsRunFromReceiverDataAndAMissingOneDropsTheEvent()
    {
        string local = Path.Combine(F.Dir, "ReceiverData", "LocalFilter.sh");
        // The script ignores its input and prints one fixed line, so the output checked below can
        // only have come from it.
        File.WriteAllText(local, "#!/bin/sh\ncat >/dev/null\necho 'LOCAL|~iLocal filter|SwiftGRB'\n");
        System.Diagnostics.Process.Start("chmod", "+x \"" + local + "\"").WaitForExit();
        try
        {
            // Only a bare file name is given; it is expected to be found in ReceiverData.
            F.Rcvr.SetFilter("LocalFilter.sh", "");
            Assert.Equal("LOCAL|~iLocal filter|SwiftGRB", ((string)F.Rcvr.Call("FilterEvent", F.Rcvr.MakeEvent("SWF", 20, 0), "")).Trim());

            // A filter in neither folder: the event is dropped and the timer goes on
            F.Rcvr.SetFilter("NoSuchFilter.exe", "");
            int before = F.Rcvr.ProjectCount();
            Assert.Contains("role=\"ack\"", F.BrokerSend(F.Rcvr.MakeEvent("SWF", 20, 0)));
            F.Rcvr.Tick();
            Assert.Equal(before, F.Rcvr.ProjectCount());
            // TimerEnabled reads tmrAlert.Enabled, which must still be true after the failed
            // filter run.
            Assert.True(F.Rcvr.TimerEnabled);
        }
        finally
        {
            // Puts back the script filter that the other tests in the collection use.
            F.Rcvr.SetFilter("cscript.exe", "DefaultEventFilter.js");
        }
    }

    [Fact]
    public void EventWithCoordinatesInHoursIsDroppedAndTheTimerGoesOn()
    {
        int before = F.Rcvr.ProjectCount();
        // Only the Position2D unit changes, to hours; the event is still acknowledged but gives no
        // project.
        Assert.Contains("role=\"ack\"", F.BrokerSend(F.Rcvr.MakeEvent("SWF", 20, 0).Replace("<Position2D unit=\"deg\">", "<Position2D unit=\"h\">")));
        F.Rcvr.Tick();
        Assert.Equal(before, F.Rcvr.ProjectCount());
        Assert.True(F.Rcvr.TimerEnabled);
    }

    [Fact]
    public void HeartbeatIsAnsweredWithIamalive()
    {
        // A heartbeat carries no event; the Receiver must answer with its own iamalive.
        string reply = F.BrokerSend("<trn:Transport role=\"iamalive\" version=\"0.1\" xmlns:trn=\"http://www.telescope-networks.org/xml/Transport/v0.1\"><Origin>ivo://test.broker#</Origin></trn:Transport>");
        Assert.Contains("role=\"iamalive\"", reply);
    }

    [Fact]
    public void TestEventsTooOldAreDroppedTooLowAreHeldObservableMakePlans()
    {
        int before = F.Rcvr.ProjectCount();
        // Each menu item makes one event, which the following tick handles.
        F.Rcvr.GenerateTestEvent("mnuGenFakeSwift2hrOldItem");
        F.Rcvr.Tick();
        Assert.Equal(before, F.Rcvr.ProjectCount());
        Assert.False(F.Rcvr.EventPending);

        // Too low to observe now: no project is made, but EventPending shows it is held in
        // c_LastVO.
        F.Rcvr.GenerateTestEvent("mnuGenFakeIntegralNowLowItem");
        F.Rcvr.Tick();
        Assert.Equal(before, F.Rcvr.ProjectCount());
        Assert.True(F.Rcvr.EventPending);

        // An observable event makes exactly one project and clears the held one.
        F.Rcvr.GenerateTestEvent("mnuGenFakeSwiftNowObsItem");
        F.Rcvr.Tick();
        Assert.Equal(before + 1, F.Rcvr.ProjectCount());
        Assert.False(F.Rcvr.EventPending);
    }
}
