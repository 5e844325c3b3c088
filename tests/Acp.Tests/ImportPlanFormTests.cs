using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ALRINO.Scheduler;
using ALRINO.Scheduler.Controls;
using Xunit;

/// <summary>
/// Drives the Browser's plan-import dialog as its buttons do, on a new scheduler database in a
/// temporary folder (Mono's registry, which gives the database folder, is kept there too).
/// </summary>
public class ImportPlanFormTests : IDisposable
{
    readonly string m_Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    readonly Database m_DB;
    readonly BrowserForm m_Browser;
    readonly ImportPlanForm m_Form;

    public ImportPlanFormTests()
    {
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(m_Dir, "registry"));
        ALRINO.Scheduler.StandIn.Program.Install(m_Dir);
        m_DB = new Database();
        m_DB.Connect();
        new User("Observer A", m_DB);

        // Only the members the dialog uses are set up on the Browser: its database and observer tabs.
        m_Browser = (BrowserForm)FormatterServices.GetUninitializedObject(typeof(BrowserForm));
        GC.SuppressFinalize(m_Browser);
        Set(m_Browser, "m_DB", m_DB);
        Set(m_Browser, "gpUserPanel", new GroupPanel());
        m_Form = new ImportPlanForm(m_Browser);
        m_Form.Show();
    }

    public void Dispose()
    {
        m_Form.Dispose();
        m_DB.Disconnect();
        Directory.Delete(m_Dir, true);
    }

    [Fact]
    public void CompiledPlanIsImportedAsNewProjectForTheObserver()
    {
        Click("btnCompile", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sample-plan.txt"));
        Assert.Contains("Compiled successfully: 2 targets in plan", Log());
        Assert.True(Get<Button>("btnImport").Enabled);
        Click("btnImport", null);
        Assert.Contains("New project sample-plan imported successfully.", Log());

        User user = new User("Observer A", m_DB);
        m_DB.CurrentUser = user.ID;
        Project project = (Project)Assert.Single(m_DB.Projects());
        Assert.Equal("sample-plan", project.Name);
        string[] rows = project.Plans.Cast<ALRINO.Scheduler.Plan>().SelectMany(p => p.Observations.Cast<Observation>()
            .SelectMany(o => o.Images.Cast<Image>().Select(i => p.Name + "|" + o.RA.ToString("0.0000") + "|" + o.Dec.ToString("0.0000")
                + "|" + o.AutoFocus + "|" + i.Filter + "|" + i.RepeatCount + "|" + i.ExposureInterval + "|" + i.Binning))).ToArray();
        Assert.Equal(new[] {
            "NGC 7000|20.9797|44.3300|False|Red|5|60|2", "NGC 7000|20.9797|44.3300|False|Blue|3|120|2",
            "M 57 (1 of 2)|18.8931|33.0292|True|V|4|30|1", "M 57 (1 of 2)|18.8931|33.0292|True|B|2|90|1",
            "M 57 (2 of 2)|18.8931|33.0292|True|V|4|30|1", "M 57 (2 of 2)|18.8931|33.0292|True|B|2|90|1" }, rows);
        Assert.Equal("Observer A", Get<GroupPanel>("gpUserPanel", m_Browser).SelectedTab.Text);
    }

    [Fact]
    public void PlanWithBadLineShowsTheErrorAndImportStaysOff()
    {
        Click("btnCompile", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "bad-plan.txt"));
        Assert.Contains("Line 5: unknown directive #exposure: #exposure 30", Log());
        Assert.Contains("Compilation failed.", Log());
        Assert.False(Get<Button>("btnImport").Enabled);
        Assert.True(Get<Button>("btnCompile").Enabled);
    }

    /// <summary>
    /// Clicks the dialog's button; a file dialog that it opens gets the file typed in and Open.
    /// </summary>
    void Click(string button, string file)
    {
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += delegate
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Select ACP Observing Plan to Import").ToList())
            {
                timer.Stop();
                f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            }
        };
        if (file != null)
            timer.Start();
        Get<Button>(button).PerformClick();
        timer.Dispose();
    }

    string Log()
    {
        return Get<TextBox>("txtLog").Text;
    }

    T Get<T>(string field, object from = null)
    {
        from = from ?? m_Form;
        return (T)from.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(from);
    }

    static void Set(object to, string field, object value)
    {
        to.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(to, value);
    }
}
