/*
 * Follows a Receiver-made plan to completion and checks the signed follow-up VOEvent it writes and
 * sends. It also checks closing after a settings reset, and the Strict and Lenient signature
 * checks on incoming events. The tests share one ReceiverFixture through the Receiver collection,
 * so each restores what it changes: the signature mode in a finally block, the running Receiver
 * through Restart. EventMakesPlan is the common path: a broker send, one timer tick, then a lookup
 * of the project by the event's ivorn.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using ALRINO.Network;
using ALRINO.Scheduler;
using Xunit;

[Collection("Receiver")]
public class AlerterTests
{
    private readonly ReceiverFixture F;
    public AlerterTests(ReceiverFixture f) { F = f; }

    private static string Ivorn(string xml)
    {
        // Group 1 of the first ivorn attribute; the empty string when the XML has none.
        return Regex.Match(xml, "ivorn=\"([^\"]*)\"").Groups[1].Value;
    }

    // A throw-away key in the run's own GnuPG home
    private static readonly Lazy<bool> c_Key = new Lazy<bool>(delegate ()
    {
        // Batch mode with the passphrase on the command line, so gpg asks nothing; Lazy runs this
        // once for the run, on the first test that needs the key.
        Process p = Process.Start(new ProcessStartInfo("gpg", "--batch --passphrase secret --quick-gen-key \"Test Key <test@example.org>\" future-default default never")
        { UseShellExecute = false, RedirectStandardError = true });
        // Standard error is read to the end before waiting, so gpg cannot block on a full pipe.
        p.StandardError.ReadToEnd();
        p.WaitForExit();
        return p.ExitCode == 0;
    });

    // The event made, as "projectID planID"
    private int[] EventMakesPlan(string xml)
    {
        Assert.Contains("role=\"ack\"", F.BrokerSend(xml));
        F.Rcvr.Tick();
        string project = F.Rcvr.ProjectFor(Ivorn(xml));
        // Null means no project carries this ivorn, which the callers read as the event having
        // been dropped.
        if (project == null)
            return null;
        string[] parts = project.Split('|');
        // The IDs are the first words of the first two '|' fields: "12 False x|34 Pending
        // True|..." gives {12, 34}.
        return new int[] { int.Parse(parts[0].Split(' ')[0]), int.Parse(parts[1].Split(' ')[0]) };
    }

    [Fact]
    public void CompletedPlanSendsSignedFollowUpWithItsImagesHeaderValues()
    {
        string xml = F.Rcvr.MakeEvent("US1", 20, 0);
        int[] ids = EventMakesPlan(xml);
        string image = F.Rcvr.ImagePath(ids[0], ids[1]);
        // Two headers at image numbers 001 and 002 of the plan's first image path: the first gives
        // its scale as a CD matrix with a rotation and binning 2, the second as CDELT1 with
        // binning 1.
        ReceiverFixture.WriteFits(string.Format(image, 1), "CTYPE1  = 'RA---TAN'", "CRVAL1  = 150.25", "CRVAL2  = -12.5",
            "CD1_1   = -0.0004", "CROTA2  = 1.5", "XBINNING= 2", "DATE-OBS= '2026-03-01T02:03:04'", "EXPTIME = 60.0",
            "FILTER  = 'Clear   '", "AIRMASS = 1.234");
        ReceiverFixture.WriteFits(string.Format(image, 2), "CTYPE1  = 'RA---TAN'", "CRVAL1  = 150.5", "CRVAL2  = -12.25",
            "CDELT1  = -0.0004", "XBINNING= 1", "DATE-OBS= '2026-03-01T02:05:04'", "EXPTIME = 30.0",
            "FILTER  = 'R'", "AIRMASS = 1.5");

        Assert.True(c_Key.Value);
        F.Rcvr.SignOutgoing("test@example.org", "secret");
        F.SchedulerCommand("complete " + ids[1]);
        string sent = F.Rcvr.SentPath(ids[0]);
        // Polls once a second for up to 60 seconds, until the sent file exists and the follow-up
        // listener has seen the project ID padded to ten digits.
        for (int i = 0; i < 60 && !(File.Exists(sent) && F.FollowUps.ToString().Contains(ids[0].ToString("0000000000"))); i++)
            Thread.Sleep(1000);

        string vo = File.ReadAllText(sent);
        Assert.Contains(Ivorn(xml), vo);
        Assert.Contains("Image 1", vo);
        Assert.Contains("Image 2", vo);
        // 150.250000 comes from the first header's CRVAL1 and -12.250000 from the second's CRVAL2,
        // so values from both images must appear.
        Assert.Contains("150.250000", vo);
        Assert.Contains("-12.250000", vo);
        Assert.Contains("1.234", vo);
        Assert.Contains("60.0", vo);
        // Accepts R either as element text or as a value attribute.
        Assert.Contains(">R<", vo.Replace("value=\"R\"", ">R<"));
        Assert.Contains(Ivorn(xml), F.FollowUps.ToString());
        // Links whose query values alone are encoded
        Uri access = new Uri(WebUtility.HtmlDecode(Regex.Match(vo, "name=\"DataAccess\"[^>]*value=\"([^\"]*)\"").Groups[1].Value));
        // The ivorn must come back whole once the query value is unescaped.
        Assert.Equal(Ivorn(xml), Uri.UnescapeDataString(Regex.Match(access.Query, "[?&]ivorn=([^&]*)").Groups[1].Value));
        Uri data = new Uri(WebUtility.HtmlDecode(Regex.Match(vo, "name=\"Data\"[^>]*value=\"([^\"]*)\"").Groups[1].Value));
        Assert.EndsWith(Path.GetFileName(string.Format(image, 1)), Uri.UnescapeDataString(data.AbsolutePath));
        // Empty key and passphrase, as it is used only to verify; SignerId must then name the
        // generated test key.
        XmlSignatures checker = new XmlSignatures("", "");
        checker.Verify(vo, false);
        Assert.Equal("Test Key <test@example.org>", checker.SignerId);
    }

    [Fact]
    public void ExitAfterResetToDefaultsStopsTheAlerterAndTheReceiverStartsAgain()
    {
        try { Assert.False(F.Rcvr.AlerterOutlivesExitAfterReset()); }
        finally { F.Restart(); }
    }

    [Fact]
    public void StrictDropsAnEventWhoseSignatureFailsLenientKeepsIt()
    {
        Assert.True(c_Key.Value);
        XmlSignatures signer = new XmlSignatures("test@example.org", "secret");
        try
        {
            F.Rcvr.SetSignatureCheck(MainForm.SignatureCheckMode.Strict);
            Assert.NotNull(EventMakesPlan(signer.Sign(F.Rcvr.MakeEvent("US1", 20, 0))));
            // also a document without an XML declaration
            Assert.NotNull(EventMakesPlan(signer.Sign(Regex.Replace(F.Rcvr.MakeEvent("US1", 20, 0), @"^<\?xml.*?\?>\s*", ""))));
            // The text is altered after signing, so the signature no longer matches and Strict
            // must drop the event.
            string forged = signer.Sign(F.Rcvr.MakeEvent("US1", 20, 0)).Replace("engineering test", "engineering tezt");
            Assert.Null(EventMakesPlan(forged));

            F.Rcvr.SetSignatureCheck(MainForm.SignatureCheckMode.Lenient);
            Assert.NotNull(EventMakesPlan(signer.Sign(F.Rcvr.MakeEvent("US1", 20, 0)).Replace("engineering test", "engineering tezt")));
        }
        finally
        {
            F.Rcvr.SetSignatureCheck(MainForm.SignatureCheckMode.Disabled);
        }
    }
}
