using System;
using System.Collections.Generic;
using System.IO;
using ALRINO.Scheduler.SimpleVOEvent;
using Xunit;

public class VOEventTests
{
    static string Data(string name)
    {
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
        Assert.Equal(DateTimeKind.Utc, vo.Date.Kind);
        Assert.True(vo.RAExists && vo.DecExists);
        Assert.Equal(ra, vo.RA, 6);
        Assert.Equal(dec, vo.Dec, 6);
        Assert.Equal(err, vo.ErrorRadius, 6);
        Assert.True(vo.ObsDateTimeExists);
        Assert.Equal(DateTime.Parse(obsDate), vo.ObsDateTime);
        Assert.True(vo.CoordSystemIDExists);
        Assert.Equal(coordSys, vo.CoordSystemID);
        Assert.Equal(site, vo.ObsLatExists && vo.ObsLongExists && vo.ObsElevExists);
        if (site)
        {
            Assert.Equal(32.42, vo.ObsLat, 6);
            Assert.Equal(-110.73, vo.ObsLong, 6);
            Assert.Equal(2510.0, vo.ObsElev, 6);
        }
    }

    [Fact]
    public void ReadsParametersGroupsAuthorAndCitations()
    {
        Document vo = new Document();
        vo.XML = Data("SwiftBatGrb.xml");

        List<Parameter> ps = vo.Parameters;
        Assert.Equal(new[] { "Packet_Type", "TrigID", "Burst_SOD" }, ps.ConvertAll(p => p.Name).ToArray());
        Assert.Equal("306757", ps[1].Value);
        Assert.Equal("meta.id", ps[1].UCD);
        Assert.Equal("sec", ps[2].Unit);
        ParameterGroup g = Assert.Single(vo.ParameterGroups);
        Assert.Equal("Solution_Status", g.Name);
        Assert.Equal(2, g.Parameters.Count);
        Assert.Equal("Flags from the on-board solution", Assert.Single(g.Descriptions).Text);
        Assert.Equal("ivo://nasa.gsfc.tan/gcn", vo.Author.IVORN.Text);
        Assert.Equal("GCN operator", vo.Author.ContactName);
        IVORN cited = Assert.Single(vo.CitationsIvorns);
        Assert.Equal("ivo://nasa.gsfc.gcn/SWIFT#BAT_GRB_Pos_306757-280", cited.Text);
        Assert.Equal("supersedes", cited.Cite);
        Assert.Equal("Swift Satellite, BAT Instrument", Assert.Single(vo.HowDescriptions).Text);
        Assert.Equal("http://gcn.gsfc.nasa.gov/swift.html", Assert.Single(vo.HowReferences).URI);
    }

    // The follow-up as the Alerter builds it, written and read back by the Receiver's reader.
    [Fact]
    public void WritesFollowupThatReadsBack()
    {
        Document vo = new Document();
        vo.Role = "test";
        vo.Date = new DateTime(2010, 5, 6, 7, 8, 9, DateTimeKind.Utc);
        vo.IVORN = "ivo://example.org/followup#0000000042";
        vo.Description = new Description("Followup observation(s)", "text/plain");
        vo.CitationsIvorns.Add(new IVORN("ivo://nasa.gsfc.gcn/SWIFT#BAT_GRB_Pos_306757-281", "followup"));
        vo.Author = new Author(new IVORN("ivo://example.org/followup", ""), "", "Example Observatory", "", "A. Observer", "obs@example.org", "", "");
        vo.ObsLat = 32.42;
        vo.ObsLong = -110.73;
        vo.ObsElev = 2510;
        vo.ObsDateTime = new DateTime(2010, 5, 6, 6, 0, 0, DateTimeKind.Utc);
        vo.RA = 217.132;
        vo.Dec = 36.3033;
        vo.ErrorRadius = 0.0028;
        vo.CoordSystemID = "UTC-FK5-TOPO";
        vo.HowDescriptions.Add(new Description("Automated follow up system", "text/plain"));
        vo.HowReferences.Add(new Reference("", "url", "http://example.org/VOEvent/"));
        List<Parameter> list = new List<Parameter>();
        list.Add(new Parameter("Aperture", "instr.tel.aperture", "35.0", "cm", ""));
        list.Add(new Parameter("PlateCoordFrame", "pos.frame", "FK5", "", ""));
        List<Description> notes = new List<Description>();
        notes.Add(new Description("Multiply the BasePixelScale by the Binning.", "text/plain"));
        vo.ParameterGroups.Add(new ParameterGroup("Facility Data", "", list, notes, null));
        vo.ParameterGroups.Add(new ParameterGroup("Image 1", "", new List<Parameter> { new Parameter("Filter", "instr.filter", "R", "", "") }, null, null));

        string xml = vo.XML;
        Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<voe:VOEvent", xml);
        Assert.Contains("xsi:schemaLocation=\"http://www.ivoa.net/xml/VOEvent/v1.1 http://www.ivoa.net/xml/VOEvent/VOEvent-v1.1.xsd\"", xml);
        Assert.Contains("<ObsDataLocation xmlns=\"http://www.ivoa.net/xml/STC/stc-v1.30.xsd\" xmlns:xlink=\"http://www.w3.org/1999/xlink\">", xml);

        Document back = new Document();
        back.XML = xml;
        Assert.Equal("ivo://example.org/followup#0000000042", back.IVORN);
        Assert.Equal("Test", back.Role);
        Assert.Equal(new DateTime(2010, 5, 6, 7, 8, 9), back.Date);
        Assert.Equal(217.132, back.RA, 6);
        Assert.Equal(36.3033, back.Dec, 6);
        Assert.Equal(0.0028, back.ErrorRadius, 6);
        Assert.Equal("UTC-FK5-TOPO", back.CoordSystemID);
        Assert.Equal(new DateTime(2010, 5, 6, 6, 0, 0), back.ObsDateTime);
        Assert.Equal(32.42, back.ObsLat, 6);
        Assert.Equal(-110.73, back.ObsLong, 6);
        Assert.Equal(2510.0, back.ObsElev, 6);
        Assert.Equal("Followup observation(s)", back.Description.Text);
        Assert.Equal("Example Observatory", back.Author.ShortName);
        Assert.Equal("ivo://example.org/followup", back.Author.IVORN.Text);
        Assert.Equal("followup", Assert.Single(back.CitationsIvorns).Cite);
        Assert.Equal("http://example.org/VOEvent/", Assert.Single(back.HowReferences).URI);
        Assert.Equal(2, back.ParameterGroups.Count);
        ParameterGroup g = back.ParameterGroups[0];
        Assert.Equal("Facility Data", g.Name);
        Assert.Equal("35.0", g.Parameters[0].Value);
        Assert.Equal("cm", g.Parameters[0].Unit);
        Assert.Equal("", g.Parameters[1].Unit);
        Assert.Equal("Multiply the BasePixelScale by the Binning.", Assert.Single(g.Descriptions).Text);
        Assert.Equal("R", back.ParameterGroups[1].Parameters[0].Value);
    }

    [Theory]
    [InlineData("<RTML version=\"2.3\"><Contact/></RTML>")]
    [InlineData("this is not XML")]
    public void NotAVOEventIsAFormatError(string text)
    {
        Document vo = new Document();
        Assert.Throws<VOEventFormatException>(() => vo.XML = text);
    }
}
