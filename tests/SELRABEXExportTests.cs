/*
 * Runs SELRABEXExport through Chart.Play, which skips the licence check that Chart.Run does, and
 * checks what it writes. Console output goes to a StringWriter, so the indicator's "Export to:"
 * line gives the path of the exported file, which is read and then deleted. The checks cover the
 * CSV text, the bar numbers left in Value, the time-frame name, and that bars arriving after the
 * Realtime state are not exported.
 */
using System;
using System.IO;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

// Each test runs SELRABEXExport as Chart.Play runs it, behind the licence check.
public class SELRABEXExportTests
{
    private const string Header = "BarNbr,      Date,    Time,Open,High,Low,Close,Volume,\n";
    private readonly StringWriter output = new StringWriter();

    private static Bar NewBar(int minute, double open, double volume)
    {
        return new Bar { Time = new DateTime(2026, 12, 1, 9, minute, 0), Open = open, High = open + 1.5, Low = open - 0.25, Close = open + 0.75, Volume = volume };
    }

    private SELRABEXExport Play(BarsPeriodType type, int value, params Bar[] bars)
    {
        SELRABEXExport indicator = new SELRABEXExport();
        indicator.SetState(State.SetDefaults);
        Console.SetOut(output);
        Chart.Play(indicator, new Instrument { FullName = "ES 12-26" }, new BarsPeriod { BarsPeriodType = type, Value = value }, bars);
        return indicator;
    }

    // Reads and removes the file named on the indicator's "Export to:" line.
    private string Exported()
    {
        // Takes the rest of the first "Export to: " line, up to the newline that Console.WriteLine
        // ends it with; if no such line was printed, the [1] index throws.
        string path = output.ToString().Split("Export to: ")[1].Split(Environment.NewLine)[0];
        string text = File.ReadAllText(path);
        File.Delete(path);
        return text;
    }

    [Fact]
    public void ExportsHeaderAndOneLineABar()
    {
        SELRABEXExport indicator = Play(BarsPeriodType.Minute, 5, NewBar(30, 6050.25, 1200), NewBar(35, 6051, 980));

        // From NewBar(30, 6050.25, 1200): High is 6050.25 + 1.5 = 6051.75, Low is 6050.25 - 0.25 =
        // 6050 and Close is 6051, each expected without trailing zeros.
        Assert.Equal(Header + "1,2026-12-01,09:30:00,6050.25,6051.75,6050,6051,1200,\n"
            + "2,2026-12-01,09:35:00,6051,6052.5,6050.75,6051.75,980,\n", Exported());
        Assert.Equal(2, indicator.Value[0]);
        Assert.Equal(1, indicator.Value[1]);
    }

    [Theory]
    [InlineData(BarsPeriodType.Second, 30, "Second000030")]
    [InlineData(BarsPeriodType.Volume, 500, "Volume000500")]
    [InlineData(BarsPeriodType.Tick, 233, "Tick000233")]
    [InlineData(BarsPeriodType.Range, 4, "Range000004")]
    [InlineData(BarsPeriodType.Minute, 5, "Intra0005")]
    [InlineData(BarsPeriodType.Day, 1, "Day")]
    public void NamesTheTimeFrame(BarsPeriodType type, int value, string timeFrame)
    {
        Assert.Equal(timeFrame, Play(type, value).getTimeFrame());
    }

    [Fact]
    public void StopsExportingInRealTime()
    {
        SELRABEXExport indicator = Play(BarsPeriodType.Minute, 5, NewBar(30, 6050.25, 1200));
        // Play has already set Realtime, so this bar comes in real time and must leave the
        // exported file as it was.
        indicator.AddBar(NewBar(35, 6051, 980));

        Assert.Equal(Header + "1,2026-12-01,09:30:00,6050.25,6051.75,6050,6051,1200,\n", Exported());
    }
}
