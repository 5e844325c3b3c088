using System;
using System.Collections;
using System.Data.OleDb;
using System.IO;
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
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(folder, "registry"));
        Program.Install(folder);
        return folder;
    }

    readonly Database m_DB = new Database();

    public DatabaseTests()
    {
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
        Assert.Equal(4, m_DB.NumConstraints);
        int sky = Array.IndexOf(m_DB.ConstraintNames, "SkyCondition");
        int moon = Array.IndexOf(m_DB.ConstraintNames, "MoonAvoid");
        Assert.Equal(new[] { "Sky" }, m_DB.ConstraintParamTypeStrings[sky]);
        Assert.Equal(new[] { "Decimal", "Decimal" }, m_DB.ConstraintParamTypeStrings[moon]);
    }

    [Fact]
    public void AddUpdateReadBackAndRefresh()
    {
        Observation obs = NewObservation(out Project project, out Plan plan);
        Image image = m_DB.AddNewImage(obs.ID);
        project.Name = "M31 survey"; project.Update();
        plan.Earliest = new DateTime(2026, 1, 2, 3, 4, 5); plan.Priority = 2.5; plan.Update(false);
        obs.RA = 0.712; obs.Constraints["Horizon"].ParamValue[0] = 30.0; obs.Constraints["SkyCondition"].ParamValue[0] = (byte)2; obs.Update(false);
        image.Filter = "V"; image.ExposureInterval = 60; image.Update(false);

        Project p = (Project)m_DB.Projects()[0];
        Plan pl = (Plan)p.Plans[0];
        Observation o = (Observation)pl.Observations[0];
        Image i = (Image)o.Images[0];
        Assert.Equal("M31 survey", p.Name);
        Assert.True(pl.EarliestValid);
        Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), pl.Earliest);
        Assert.Equal(2.5, pl.Priority);
        Assert.Equal(0.712, o.RA);
        Assert.Equal(30.0, o.Constraints["Horizon"].ParamValue[0]);
        Assert.Equal((byte)2, o.Constraints["SkyCondition"].ParamValue[0]);
        Assert.False(o.Constraints["AirMass"].Active);
        Assert.Equal("V", i.Filter);
        Assert.Equal(60 * 1, o.TotalImageTime);

        // Refresh throws away unsaved edits
        p.Name = "x"; p.Refresh();
        pl.Name = "x"; pl.Refresh();
        o.Name = "x"; o.Refresh();
        i.Name = "x"; i.Refresh();
        Assert.Equal(new[] { "M31 survey", "New Plan", "New Observation", "New ImageSet" }, new[] { p.Name, pl.Name, o.Name, i.Name });
    }

    [Fact]
    public void DeletingGoesDownToObservationsImagesAndConstraintsAndResequences()
    {
        Observation first = NewObservation(out Project project, out Plan plan);
        Observation second = m_DB.AddNewObservation(plan.ID);
        m_DB.AddNewImage(second.ID);
        m_DB.AddNewImage(second.ID);
        Image third = m_DB.AddNewImage(second.ID);
        second.Constraints["AirMass"].ParamValue[0] = 2.0;
        second.Update(false);
        Assert.Equal(600, second.TimeFromPrevious);

        m_DB.DeleteObservation(first);
        second.Refresh();
        Assert.Equal(0, second.Sequence);
        Assert.Equal(0, second.TimeFromPrevious);
        m_DB.DeleteImage((Image)second.Images[0]);
        third.Refresh();
        Assert.Equal(1, third.Sequence);

        m_DB.DeletePlan(plan);
        Assert.Equal(0, Count("Observation"));
        Assert.Equal(0, Count("Image_"));
        Assert.Equal(0, Count("AirMass_Constraint"));
        Assert.Equal(1, Count("Project"));
    }

    [Fact]
    public void UserAddedRenamedAndDeletedWithItsProjects()
    {
        User user = new User(m_DB);
        user.Name = "Ann";
        user.Email = "ann@example.org";
        user.Update();
        Assert.Equal("ann@example.org", new User(user.ID, m_DB).Email);
        Assert.Equal(user.ID, new User("Ann", m_DB).ID);
        User bob = new User("Bob", m_DB);
        Assert.Equal(new[] { "Ann", "Bob" }, new[] { ((User)m_DB.Users()[0]).Name, ((User)m_DB.Users()[1]).Name });

        m_DB.CurrentUser = user.ID;
        m_DB.AddNewPlan(m_DB.AddNewProject().ID);
        m_DB.DeleteUser(user);
        Assert.Single(m_DB.Users());
        Assert.Equal(0, Count("Project"));
        Assert.Equal(0, Count("Plan"));
    }

    [Fact]
    public void SavedQueriesDisableResubmitEnableAndDeleteCompleted()
    {
        NewObservation(out Project project, out Plan plan);
        Plan done = m_DB.AddNewPlan(project.ID);
        Assert.True(project.Disabled);
        plan.Disable();
        Assert.Equal(Plan.StatusValue.Disabled, plan.Status);
        plan.Resubmit();
        Assert.Equal(Plan.StatusValue.Pending, plan.Status);
        Assert.Equal(1, m_DB.MarkAllProjectsEnabled());
        project.Refresh();
        Assert.False(project.Disabled);

        done.Status = Plan.StatusValue.Completed;
        done.UpdateStatus();
        Assert.Equal(1, m_DB.DeleteCompletedPlans());
        Assert.Equal(plan.ID, ((Plan)project.Plans[0]).ID);
        Assert.Single(project.Plans);
    }

    [Fact]
    public void PlanCompletionIsSentAsStatusChange()
    {
        NewObservation(out Project project, out Plan plan);
        var seen = new ArrayList();
        m_DB.OnPlanCompletion += (s, e) => seen.Add(e);
        plan.Status = Plan.StatusValue.Failed;
        plan.UpdateStatus();
        Database.ChangeEventArgs args = (Database.ChangeEventArgs)Assert.Single(seen);
        Assert.Equal(Database.ChangeTypeValue.Status, args.ChangeType);
        Assert.Equal(plan.ID, args.ID);
    }

    [Fact]
    public void ExportedXmlImportsBack()
    {
        Observation obs = NewObservation(out Project project, out Plan plan);
        Image image = m_DB.AddNewImage(obs.ID);
        User user = new User(m_DB.CurrentUser, m_DB);
        user.Name = "Ann"; user.Organization = "Lowell"; user.Update();
        project.Name = "Comets"; project.Update();
        image.Filter = "R"; image.Update(false);
        obs.Constraints["MoonAvoid"].ParamValue[0] = 15.0; obs.Constraints["MoonAvoid"].ParamValue[1] = 6.0; obs.Update(false);

        var text = new StringWriter();
        var writer = new XmlTextWriter(text) { Formatting = Formatting.Indented };
        writer.WriteStartElement("SchedulerData");
        m_DB.ExportXml(writer);
        writer.WriteEndElement();
        writer.Close();
        m_DB.DeleteUser(user);

        // Read back as the Browser's database import does
        var reader = new XmlTextReader(new StringReader(text.ToString())) { WhitespaceHandling = WhitespaceHandling.Significant };
        while (!(reader.NodeType == XmlNodeType.Element && reader.Name == "SchedulerData"))
            reader.Read();
        while (true)
        {
            reader.Read();
            if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "SchedulerData")
                break;
            User u = new User(m_DB);
            m_DB.CurrentUser = u.ID;
            u.ImportXml(reader);
        }

        User back = (User)m_DB.Users()[0];
        Assert.Equal("Lowell", back.Organization);
        Project p = (Project)m_DB.Projects()[0];
        Assert.Equal("Comets", p.Name);
        Observation o = (Observation)((Plan)p.Plans[0]).Observations[0];
        Assert.Equal("R", ((Image)o.Images[0]).Filter);
        Assert.Equal(new object[] { 15.0, 6.0 }, o.Constraints["MoonAvoid"].ParamValue);
    }

    [Fact]
    public void RolledBackTransactionLeavesNothing()
    {
        m_DB.BeginTransaction();
        NewObservation(out Project project, out Plan plan);
        m_DB.RollbackTransaction();
        Assert.Empty(m_DB.Users());
        Assert.Equal(0, Count("Observation"));
    }
}
