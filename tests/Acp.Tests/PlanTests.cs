using System;
using System.Collections.Generic;
using System.IO;
using ALRINO.ACP;
using Xunit;

public class PlanTests
{
    static string Data(string name)
    {
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
    }

    [Fact]
    public void CompilesSamplePlanIntoTargetsAndImageSets()
    {
        List<string> log = new List<string>();
        Plan plan = new Plan();
        plan.Init(log.Add, "ACP Scheduler");
        Assert.True(plan.Read(Data("sample-plan.txt")));
        plan.Term();

        Assert.Empty(log);
        Assert.Equal(2, plan.Targets.Count);
        Target ngc = plan.Targets[0], m57 = plan.Targets[1];
        Assert.Equal("NGC 7000", ngc.Name);
        Assert.Equal(Target.TargetType.CoordJ2000, ngc.Type);
        Assert.Equal(20 + 58 / 60.0 + 47 / 3600.0, ngc.RA, 9);
        Assert.Equal(44 + 19 / 60.0 + 48 / 3600.0, ngc.Dec, 9);
        Assert.Equal(1, ngc.Repeat);
        Assert.False(ngc.AutoFocus);
        Assert.Null(ngc.WaitAirMass);
        Assert.Equal(new[] { "Red/5/60/2", "Blue/3/120/2" }, ngc.ImageSets.ConvertAll(s => s.FilterName + "/" + s.Count + "/" + s.Interval + "/" + s.Binning));
        Assert.Equal(2, m57.Repeat);
        Assert.True(m57.AutoFocus);
        Assert.Equal(new[] { "V/4/30/1", "B/2/90/1" }, m57.ImageSets.ConvertAll(s => s.FilterName + "/" + s.Count + "/" + s.Interval + "/" + s.Binning));
    }

    [Fact]
    public void LineItCannotReadIsReportedAndReadFails()
    {
        List<string> log = new List<string>();
        Plan plan = new Plan();
        plan.Init(log.Add, "ACP Scheduler");
        Assert.False(plan.Read(Data("bad-plan.txt")));
        plan.Term();
        Assert.Equal("Line 5: unknown directive #exposure: #exposure 30", Assert.Single(log));
    }
}
