/*
 * Checks that Sexagesimal parses and round-trips fractional seconds under a culture whose decimal
 * separator is a comma, and restores the thread's culture afterwards.
 */
using System.Globalization;
using System.Threading;
using ALRINO.Scheduler;
using Xunit;

public class SexagesimalTests
{
    [Fact]
    public void FractionalSecondsReadTheSameWhereTheDecimalSeparatorIsAComma()
    {
        CultureInfo was = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            // 12 + 30/60 + 36.5/3600 = 12.510139, compared to six decimals.
            Assert.Equal(12.510139, Sexagesimal.Parse("12 30 36.5"), 6);
            // what it writes, it reads back
            Assert.Equal(12.510139, Sexagesimal.Parse(Sexagesimal.FormatHMS(12.510139, 3)), 6);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = was;
        }
    }
}
