// The start: SELRABEX Export Data on a chart of the NinjaTrader stand-in, over a bars file
// (lines of yyyy-MM-dd HH:mm:ss,open,high,low,close,volume).
using System;
using System.IO;
using System.Linq;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators;

SELRABEXExport indicator = new SELRABEXExport();
indicator.SetState(State.SetDefaults);
Instrument instrument = new Instrument { FullName = args[0] };
// Arguments are the instrument name, a BarsPeriodType name such as Minute (parsed
// case-sensitively), the period value, then the bars file.
BarsPeriod barsPeriod = new BarsPeriod { BarsPeriodType = Enum.Parse<BarsPeriodType>(args[1]), Value = int.Parse(args[2]) };
// Lines are parsed lazily, one at a time as the chart plays them.
var bars = File.ReadLines(args[3]).Select(line => line.Split(',')).Select(fields => new Bar
{
    Time = DateTime.Parse(fields[0]),
    Open = double.Parse(fields[1]),
    High = double.Parse(fields[2]),
    Low = double.Parse(fields[3]),
    Close = double.Parse(fields[4]),
    Volume = double.Parse(fields[5])
});
// Exit code 1 means the licence was refused and no bar ran.
return Chart.Run(indicator, instrument, barsPeriod, bars) ? 0 : 1;
