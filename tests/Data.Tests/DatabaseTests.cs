/*
 * Exercises the scheduler Database against a real Jet file. Connecting reads the schema version
 * and constraint definitions. Deletions cascade from plans down to observations, images and
 * constraint rows, and close up sequence numbers. Plan status changes raise OnPlanCompletion, and
 * names and fractional values survive XML export and import and a comma-decimal culture. The
 * static Folder is installed once; the constructor and Dispose, which xUnit runs around every
 * test, make the database file and open and close the connection, and NewObservation gives each
 * test the same user, project, plan and observation chain.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using ALRINO.Scheduler;
using ALRINO.Scheduler.StandIn;
using Xunit;

// One install folder per test process, found through the registry as the programs find it; each
// test gets a fresh database made from the schema.
public class DatabaseTests : IDisposable
{
    static readonly string Folder = MakeFolder();

    static string MakeFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "DataTests-" + Guid.NewGuid().ToString("N"));
        // MONO_REGISTRY_PATH is set before Program.Install, so the entries Install writes go to
        // the registry inside this temporary folder.
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(folder, "registry"));
        Program.Install(folder);
        return folder;
    }

    readonly Database m_DB = new Database();

    public DatabaseTests()
    {
        // Called before Connect in every test's constructor; Connect reads the version and
        // constraint tables from this file.
        JetDatabase.Create(Path.Combine(Folder, "SchedulerData.mdb"));
        m_DB.Connect();
    }

    public void Dispose()
    {
        m_DB.Disconnect();
    }

    int Count(string table)
    {
        m_DB.Command.CommandText = "SELECT Count(*) FROM " + table + ";";
        // Runs on the Database's shared Command; the cast expects Count(*) to come back as a boxed
        // int.
        return (int)m_DB.SafeExecuteScalar(m_DB.Command);
    }

    Observation NewObservation(out Project project, out Plan plan)
    {
        User user = m_DB.AddNewUser();
        m_DB.CurrentUser = user.ID;
        project = m_DB.AddNewProject();
        plan = m_DB.AddNewPlan(project.ID);
        return m_DB.AddNewObservation(plan.ID);
    }

    [Fact]
    public void Connect_ReadsVersionAndConstraintTables()
    {
        Assert.Equal(2.0f, m_DB.Version);
        // ConstraintNames is searched by name rather than position, so only the parameter types of
        // each constraint are fixed, not the order of the constraints.
        Assert.Equal(4, m_DB.NumConstraints);
        int sky = Array.IndexOf(m_DB.ConstraintNames, "SkyCondition");
        int moon = Array.IndexOf(m_DB.ConstraintNames, "MoonAvoid");
        Assert.Equal(new[] { "Sky" }, m_DB.ConstraintParamTypeStrings[sky]);
        Assert.Equal(new[] { "Decimal", "Decimal" }, m_DB.ConstraintParamTypeStrings[moon]);
    }

    [Fact]
    public void DeletingGoesDownToObservationsImagesAndConstraintsAndResequences()
    {
        Observation first = NewObservation(out Project project, out Plan plan);
        Observation second = m_DB.AddNewObservation(plan.ID);
        m_DB.AddNewImage(second.ID);
        m_DB.AddNewImage(second.ID);
        Image third = m_DB.AddNewImage(second.ID);
        // The AirMass parameter is saved so the plan has constraint data for DeletePlan to remove;
        // no AirMass_Constraint rows are expected afterwards.
        second.Constraints["AirMass"].ParamValue[0] = 2.0;
        second.Update(false);
        Assert.Equal(600, second.TimeFromPrevious);

        // With the first observation gone, the second becomes first: its Sequence is expected at 0
        // and its TimeFromPrevious to drop from 600 to 0.
        m_DB.DeleteObservation(first);
        second.Refresh();
        Assert.Equal(0, second.Sequence);
        Assert.Equal(0, second.TimeFromPrevious);
        // Removing the first of the three images moves the last one, third, down to Sequence 1.
        m_DB.DeleteImage((Image)second.Images[0]);
        third.Refresh();
        Assert.Equal(1, third.Sequence);

        // Deleting the plan is expected to remove every observation, image and AirMass constraint
        // row but leave the project.
        m_DB.DeletePlan(plan);
        Assert.Equal(0, Count("Observation"));
        Assert.Equal(0, Count("Image_"));
        Assert.Equal(0, Count("AirMass_Constraint"));
        Assert.Equal(1, Count("Project"));
    }

    [Fact]
    public void PlanCompletionIsSentAsStatusChange()
    {
        NewObservation(out Project project, out Plan plan);
        var seen = new ArrayList();
        m_DB.OnPlanCompletion += (s, e) => seen.Add(e);
        plan.Status = Plan.StatusValue.Failed;
        // Assert.Single also checks that the handler fired only once for this status update.
        plan.UpdateStatus();
        Database.ChangeEventArgs args = (Database.ChangeEventArgs)Assert.Single(seen);
        Assert.Equal(Database.ChangeTypeValue.Status, args.ChangeType);
        Assert.Equal(plan.ID, args.ID);
    }

    [Fact]
    public void NoObservationToAcquireIsNullAndLeavesTheCommandFree()
    {
        NewObservation(out Project project, out Plan plan);
        // The only observation is not picked for acquisition; counting afterwards on the same
        // Command checks that the query left it usable.
        Assert.Null(m_DB.ObservationToAcquire);
        Assert.Equal(1, Count("Observation"));
    }

    [Fact]
    public void EmptyNamesComeBackFromExportAndImport()
    {
        Observation observation = NewObservation(out Project project, out Plan plan);
        Image image = m_DB.AddNewImage(observation.ID);
        image.Name = "";
        image.Filter = "V";
        image.Update(false);
        observation.Name = "";
        observation.Update(false);
        plan.Name = "";
        plan.Update(false);
        project.Name = "";
        project.Update();
        User user = m_DB.User(m_DB.CurrentUser);
        user.Name = "";
        user.Update();

        // Written and read back as the Browser's database export and import do.
        StringWriter text = new StringWriter();
        XmlTextWriter writer = new XmlTextWriter(text);
        writer.Formatting = Formatting.Indented;
        user.ExportXml(writer);
        writer.Flush();
        XmlTextReader reader = new XmlTextReader(new StringReader(text.ToString()));
        reader.WhitespaceHandling = WhitespaceHandling.Significant;
        // One Read moves the reader onto the first node before ImportXml, as the Browser's import
        // does.
        reader.Read();
        User copy = new User(m_DB);
        // The empty copy is made current before the import, and the single project read back below
        // is expected to be the one imported for it.
        m_DB.CurrentUser = copy.ID;
        copy.ImportXml(reader);

        copy.Refresh();
        Assert.Equal("", copy.Name);
        Project copyProject = (Project)Assert.Single(m_DB.Projects());
        Assert.Equal("", copyProject.Name);
        Plan copyPlan = (Plan)Assert.Single(copyProject.Plans);
        Assert.Equal("", copyPlan.Name);
        Observation copyObservation = (Observation)Assert.Single(copyPlan.Observations);
        Assert.Equal("", copyObservation.Name);
        Image copyImage = (Image)Assert.Single(copyObservation.Images);
        Assert.Equal("", copyImage.Name);
        // Filter is checked too, so an image with an empty name still came back with its data
        // rather than as a blank row.
        Assert.Equal("V", copyImage.Filter);
    }

    [Fact]
    public void FractionsAreSavedUnderACommaCulture()
    {
        Observation observation = NewObservation(out Project project, out Plan plan);
        Image image = m_DB.AddNewImage(observation.ID);
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        // de-DE writes decimals with a comma; every value below is saved under it and read back
        // only after the culture is restored.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            plan.Priority = 1.5;
            plan.Update(false);
            observation.RA = 12.5;
            observation.Dec = -30.25;
            observation.PA = 1.5;
            Constraint moon = observation.Constraints["MoonAvoid"];
            moon.ParamValue[0] = 30.5;
            moon.ParamValue[1] = 2.5;
            observation.Update(false);
            // The second update changes a MoonAvoid value already saved, so rewriting constraint
            // values is checked as well as the first save.
            moon.ParamValue[0] = 40.5;
            observation.Update(false);
            image.ExposureInterval = 1.5f;
            image.LimitingMagnitude = 15.5f;
            image.Dither = 0.5f;
            image.Update(false);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }

        plan.Refresh();
        observation.Refresh();
        image.Refresh();
        Assert.Equal(1.5, plan.Priority);
        Assert.Equal(new[] { 12.5, -30.25, 1.5 }, new[] { observation.RA, observation.Dec, observation.PA });
        Assert.Equal(new object[] { 40.5, 2.5 }, observation.Constraints["MoonAvoid"].ParamValue);
        // All test values are exact binary fractions (1.5, 15.5, 0.5, -30.25 and the like), so
        // exact equality holds for both float and double.
        Assert.Equal(new[] { 1.5f, 15.5f, 0.5f }, new[] { image.ExposureInterval, image.LimitingMagnitude, image.Dither });
    }
}
