/*
 * Tests the SimpleVOEvent Document: reading an incoming event's XML into the values the Receiver
 * uses, culture-independent numbers, refusal of positions not in degrees and of non-VOEvent text,
 * rereading and rewriting, and replacing the observation time. Each test makes a new Document,
 * assigns its XML property, then checks the Exists flags and values it reads back.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using ALRINO.Scheduler.SimpleVOEvent;
using Xunit;

public class VOEventTests
{
    static string Data(string name)
    {
        // Reads a sample from the data folder beside the test assembly, so the samples must be
        // copied to the build output.
        return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name));
    }

    // What the Receiver reads from an incoming event (MainForm: date, role, IVORN, target and
    // observation time, coordinate system, observatory site), for a GEO and a TOPO event.
    [Theory]
    [InlineData("SwiftBatGrb.xml", "ivo://nasa.gsfc.gcn/SWIFT#BAT_GRB_Pos_306757-281", "Observation", "2008-03-19T06:13:22", 217.132, 36.3033, 0.05, "2008-03-19T06:12:44", "UTC-FK5-GEO", false)]
    [InlineData("GroundTopo.xml", "ivo://example.org/optical#OT-2009-042", "Test", "2009-11-02T21:40:05", 45.25, -12.5, 0.0028, "2009-11-02T21:31:17", "UTC-FK5-TOPO", true)]
    public void ReadsWhatTheReceiverUses(string file, string ivorn, string role, string date, double ra, double dec,
        double err, string obsDate, string coordSys, bool site)
    {
        Document vo = new Document();
        vo.XML = Data(file);

        Assert.Equal(ivorn, vo.IVORN);
        Assert.Equal(role, vo.Role);
        Assert.True(vo.DateExists);
        Assert.Equal(DateTime.Parse(date), vo.Date);
        // Assert.Equal on DateTime compares ticks only, and DateTime.Parse of the expected string
        // gives Unspecified kind, so the UTC marking needs this separate check.
        Assert.Equal(DateTimeKind.Utc, vo.Date.Kind);
        Assert.True(vo.RAExists && vo.DecExists);
        // Precision 6 rounds both sides to six decimals before comparing, e.g. 217.132 against the
        // parsed RA.
        Assert.Equal(ra, vo.RA, 6);
        Assert.Equal(dec, vo.Dec, 6);
        Assert.Equal(err, vo.ErrorRadius, 6);
        Assert.True(vo.ObsDateTimeExists);
        Assert.Equal(DateTime.Parse(obsDate), vo.ObsDateTime);
        Assert.True(vo.CoordSystemIDExists);
        Assert.Equal(coordSys, vo.CoordSystemID);
        // Site is true only when latitude, longitude and elevation all exist; the GEO event
        // expects at least one of them missing.
        Assert.Equal(site, vo.ObsLatExists && vo.ObsLongExists && vo.ObsElevExists);
        if (site)
        {
            Assert.Equal(32.42, vo.ObsLat, 6);
            Assert.Equal(-110.73, vo.ObsLong, 6);
            Assert.Equal(2510.0, vo.ObsElev, 6);
        }
    }

    // Numbers in the XML are dot-decimal whatever the machine's culture: read and written under de-DE.
    [Fact]
    public void CoordinatesAreCultureInvariant()
    {
        CultureInfo saved = Thread.CurrentThread.CurrentCulture;
        // de-DE uses a comma as decimal separator, so a culture-dependent parse or format would
        // misread "45.25"; the finally restores the thread's culture for later tests.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Document vo = new Document();
            vo.XML = Data("GroundTopo.xml");
            Assert.True(vo.RAExists && vo.DecExists && vo.ObsLatExists);
            Assert.Equal(45.25, vo.RA, 6);
            Assert.Equal(-12.5, vo.Dec, 6);
            Assert.Equal(32.42, vo.ObsLat, 6);

            Document made = new Document();
            made.RA = 45.25;
            made.ObsElev = 2510.5;
            // RA is expected with six decimals, and the 2510.5 elevation with a dot as separator.
            Assert.Contains("<C1>45.250000</C1>", made.XML);
            Assert.Contains(">2510.5</C3>", made.XML);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = saved;
        }
    }

    // A target position in hours is refused on every query, not only on the first.
    [Fact]
    public void NonDegreePositionIsRefusedEachTime()
    {
        Document vo = new Document();
        vo.XML = Data("GroundTopo.xml").Replace("<Position2D unit=\"deg\">", "<Position2D unit=\"h\">");
        // The second pass checks that the refusal is made again on a later query, not only the
        // first time.
        for (int i = 0; i < 2; i++)
        {
            Assert.Throws<VOEventFormatException>(() => vo.RAExists);
            Assert.Throws<VOEventFormatException>(() => vo.DecExists);
        }
    }

    // A document read once more, or written out twice, holds only its own values and entries.
    [Fact]
    public void RereadAndRewriteKeepOnlyTheDocument()
    {
        Document vo = new Document();
        vo.XML = Data("SwiftBatGrb.xml");
        Assert.Equal(217.132, vo.RA, 6);
        // A second assignment must replace the first event's values: RA goes from 217.132 to
        // 45.25.
        vo.XML = Data("GroundTopo.xml");
        Assert.Equal(45.25, vo.RA, 6);
        Assert.Single(vo.Parameters);
        // The XML is written twice, and each write must hold a single Param, with none added
        // again.
        Assert.Single(Regex.Matches(vo.XML, "<Param "));
        Assert.Single(Regex.Matches(vo.XML, "<Param "));
    }

    // The observation time of an event given in JD can be replaced.
    [Fact]
    public void ObsDateTimeSetOnJulianDateEvent()
    {
        Document vo = new Document();
        // Swaps the ISO observation time for a JD time, so the setter has to work on a JD event.
        vo.XML = Data("GroundTopo.xml").Replace("<ISOTime>2009-11-02T21:31:17</ISOTime>", "<JDTime>2455138.4</JDTime>");
        Assert.True(vo.ObsDateTimeExists);
        vo.ObsDateTime = new DateTime(2009, 11, 3, 1, 2, 3, DateTimeKind.Utc);
        Assert.Contains("<ISOTime>2009-11-03T01:02:03", vo.XML);
    }

    [Theory]
    [InlineData("<RTML version=\"2.3\"><Contact/></RTML>")]
    public void NotAVOEventIsAFormatError(string text)
    {
        Document vo = new Document();
        // An RTML root is not a VOEvent, so assigning it as XML throws a VOEventFormatException.
        Assert.Throws<VOEventFormatException>(() => vo.XML = text);
    }
}
