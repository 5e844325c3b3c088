using System;
using System.IO;
using ALRINO.Scheduler;
using System.Data.OleDb;
using Xunit;

// One install folder per test process, found through the registry as the programs find it (a
// database made from the schema and one file per constraint plug-in); each test gets a fresh
// database.
public class ImporterTests : IDisposable
{
    static readonly string Folder = MakeFolder();

    static string MakeFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "XmlTests-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(folder, "registry"));
        ALRINO.Scheduler.StandIn.Program.Install(folder);
        return folder;
    }

    readonly Database m_DB = new Database();

    public ImporterTests()
    {
        string mdb = Path.Combine(Folder, "SchedulerData.mdb");
        File.Delete(mdb);
        JetDatabase.Create(mdb);
        m_DB.Connect();
    }

    public void Dispose()
    {
        m_DB.Disconnect();
    }

    static string Data(string name)
    {
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
    }

    // The Browser's Data > Import RTML...: new RTML23.Importer(m_DB), Import(file).
    [Fact]
    public void ImportsRequestAsProjectWithPlansObservationsAndImageSets()
    {
        ALRINO.RTML23.Importer rtml = new ALRINO.RTML23.Importer(m_DB);
        rtml.Import(Data("TwoTargets.rtml"));

        User user = (User)Assert.Single(m_DB.Users());
        Assert.Equal("Ann Observer", user.Name);
        Project p = (Project)Assert.Single(m_DB.Projects());
        Assert.Equal(p.ID, ((Project)rtml.Projects[0]).ID);
        Assert.Equal(user.ID, p.UserID);
        Assert.Equal("Sample RTML project", p.Name);
        Assert.Equal("Ann Observer", p.ContactName);
        Assert.Equal("ann@example.org", p.ContactEmail);
        Assert.Equal("Example Observatory", p.ContactOrganization);
        Assert.Equal("Ann, Bob", p.Observers);
        Assert.Equal(2, p.Plans.Count);
        Assert.Equal(2, rtml.Plans.Count);

        Plan plan = (Plan)p.Plans[0];
        Assert.Equal("M 31", plan.Name);
        Assert.True(plan.BestEfforts);
        Assert.Equal(3, plan.BasePriority);
        Assert.Equal(new DateTime(2009, 11, 2, 20, 0, 0), plan.Earliest);
        Assert.Equal(new DateTime(2009, 11, 3, 4, 30, 0), plan.Latest);
        Assert.Equal(new DateTime(2009, 11, 1, 12, 0, 0), plan.TimeStamp);
        Observation o = (Observation)Assert.Single(plan.Observations);
        Assert.Equal(10.6847 / 15, o.RA, 9);
        Assert.Equal(41.269, o.Dec, 9);
        Assert.Equal(35.0, o.PA, 9);
        Assert.Equal(2, o.SetCount);
        Assert.True(o.AutoFocus);
        Assert.Equal(25.0, Convert.ToDouble(o.Constraints["Horizon"].ParamValue[0]));
        Assert.Equal(2.0, Convert.ToDouble(o.Constraints["AirMass"].ParamValue[0]));
        Assert.Equal(30.0, Convert.ToDouble(o.Constraints["MoonAvoid"].ParamValue[0]));
        Assert.Equal(6.0, Convert.ToDouble(o.Constraints["MoonAvoid"].ParamValue[1]));
        Assert.Equal(2, Convert.ToInt32(o.Constraints["SkyCondition"].ParamValue[0]));   // Good
        Assert.Equal(2, o.Images.Count);
        Image v = (Image)o.Images[0];
        Assert.Equal("M31 V", v.Name);
        Assert.Equal("V", v.Filter);
        Assert.Equal(120f, v.ExposureInterval);
        Assert.Equal(2, v.Binning);
        Assert.Equal(3, v.RepeatCount);
        Assert.True(v.AutoStack);
        Assert.Equal(0.5f, v.Dither);
        Assert.True(v.Dark && v.Flat && v.HotPix && !v.Bias);
        Assert.Equal("R", ((Image)o.Images[1]).Filter);

        Observation jup = (Observation)Assert.Single(((Plan)p.Plans[1]).Observations);
        Assert.Equal("Jupiter", jup.Planet);
        Assert.Equal(0.5f, ((Image)Assert.Single(jup.Images)).ExposureInterval);
    }

    // The Receiver's plan templates: ImportString, then Projects[0] and Plans; times with a year
    // below 10 are offsets and pass through unshifted, and a second user is found, not added.
    [Fact]
    public void TemplateOffsetsPassThroughAndKnownUserIsReused()
    {
        string template = File.ReadAllText(Data("TwoTargets.rtml"))
            .Replace("2009-11-02T20:00:00", "0001-01-01T00:00:00")
            .Replace("2009-11-03T04:30:00", "0001-01-01T02:00:00");
        new ALRINO.RTML23.Importer(m_DB).ImportString(template);
        ALRINO.RTML23.Importer rtml = new ALRINO.RTML23.Importer(m_DB);
        rtml.ImportString(template);

        Assert.Single(m_DB.Users());
        Assert.Equal(2, m_DB.Projects().Count);
        Plan plan = (Plan)rtml.Plans[0];
        Assert.Equal(((Project)rtml.Projects[0]).ID, plan.ProjectID);
        Assert.Equal(0L, plan.Earliest.Ticks);
        Assert.Equal(TimeSpan.FromHours(2).Ticks, plan.Latest.Ticks);
    }

    // The file reads, but the second target's image set, whose limiting magnitude is not a number,
    // can't be stored after the observer, project and first plan were: the rollback keeps none.
    [Fact]
    public void BadFileChangesNothing()
    {
        string file = Path.Combine(Folder, "bad.rtml");
        File.WriteAllText(file, File.ReadAllText(Data("TwoTargets.rtml"))
            .Replace("<ExposureTime>0.5</ExposureTime>", "<LimitingMagnitude>NaN</LimitingMagnitude>"));
        Assert.ThrowsAny<Exception>(() => new ALRINO.RTML23.Importer(m_DB).Import(file));
        Assert.Empty(m_DB.Users());
        Assert.Empty(m_DB.Projects());
    }

    // Clearing the flag of the selected target form leaves no form selected.
    [Fact]
    public void ClearedTargetFormIsNotSelected()
    {
        ALRINO.RTML23.Target_Choice target = new ALRINO.RTML23.Target_Choice();
        target.Planet = "Mars";
        target.IsValidPlanet = false;
        Assert.Equal("", target.ChoiceSelectedElement);
        target.OrbitalElements = "C/2009 R1";
        target.IsValidOrbitalElements = false;
        Assert.Equal("", target.ChoiceSelectedElement);
    }

    // The Airmass flag can be switched on and off.
    [Fact]
    public void AirmassFlagSwitches()
    {
        ALRINO.RTML23.Schedule schedule = new ALRINO.RTML23.Schedule();
        schedule.IsValidAirmass = true;
        Assert.True(schedule.IsValidAirmass);
        schedule.IsValidAirmass = false;
        Assert.False(schedule.IsValidAirmass);
    }
}
