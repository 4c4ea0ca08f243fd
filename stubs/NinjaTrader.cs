// Stand-in for the NinjaTrader 8 platform and for WPF's brushes, which do not run here: only the
// members that src/Custom uses, a licence server that refuses every licence, and a chart that does
// the host's part of running an indicator over bars.
using System;
using System.Collections.Generic;
using System.Windows.Media;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;

namespace System.Windows.Media
{
    /// <summary>
    /// WPF's Brush is abstract, with subclasses such as SolidColorBrush; this stub class is
    /// concrete and empty, so its brushes, Cyan included, carry no colour.
    /// </summary>
    public class Brush
    {
    }

    public static class Brushes
    {
        public static readonly Brush Cyan = new Brush();
    }
}

namespace NinjaTrader.Cbi
{
    public class Instrument
    {
        public string FullName { get; set; }
    }
}

namespace NinjaTrader.Data
{
    public enum BarsPeriodType
    {
        Tick,
        Volume,
        Range,
        Second,
        Minute,
        Day,
        Week,
        Month,
        Year
    }

    public class BarsPeriod
    {
        public BarsPeriodType BarsPeriodType { get; set; }
        public int Value { get; set; }
    }

    public class Bar
    {
        public DateTime Time { get; set; }
        public double Open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public double Volume { get; set; }
    }
}

namespace NinjaTrader.NinjaScript
{
    public enum State
    {
        SetDefaults,
        Configure,
        DataLoaded,
        Historical,
        Realtime
    }

    // Indexed by bars ago: [0] is the current bar.
    public class Series<T>
    {
        private readonly List<T> values = new List<T>();

        public T this[int barsAgo]
        {
            get { return values[values.Count - 1 - barsAgo]; }
            set { values[values.Count - 1 - barsAgo] = value; }
        }

        internal void Add(T value)
        {
            values.Add(value);
        }
    }

    // The vendor licence server: it grants no licence.
    internal static class LicenseServer
    {
        public static bool Grants(string vendor, string product)
        {
            return false;
        }
    }

    public abstract class Indicator
    {
        internal bool IsLicenseRefused;

        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsOverlay { get; set; }
        public bool IsSuspendedWhileInactive { get; set; }
        public int BarsRequiredToPlot { get; set; }
        public State State { get; private set; }
        public Instrument Instrument { get; internal set; }
        public BarsPeriod BarsPeriod { get; internal set; }
        public int[] CurrentBars { get; } = { -1 };
        public int CurrentBar { get { return CurrentBars[0]; } }
        public int BarsInProgress { get; }
        public Series<DateTime> Time { get; } = new Series<DateTime>();
        public Series<double> Open { get; } = new Series<double>();
        public Series<double> High { get; } = new Series<double>();
        public Series<double> Low { get; } = new Series<double>();
        public Series<double> Close { get; } = new Series<double>();
        public Series<double> Volume { get; } = new Series<double>();
        public Series<double> Value { get; } = new Series<double>();

        // Plots are drawn by the chart's renderer, which this stand-in has not.
        public void AddPlot(Brush brush, string name)
        {
        }

        public void Print(object value)
        {
            // NinjaTrader's Print writes to its NinjaScript Output window, while this stub writes
            // to standard output, which the tests capture with Console.SetOut.
            Console.WriteLine(value);
        }

        public int ToDay(DateTime time)
        {
            return time.Year * 10000 + time.Month * 100 + time.Day;
        }

        public int ToTime(DateTime time)
        {
            return time.Hour * 10000 + time.Minute * 100 + time.Second;
        }

        protected void VendorLicense(string vendor, string product, string url, string email)
        {
            IsLicenseRefused = !LicenseServer.Grants(vendor, product);
        }

        public void SetState(State state)
        {
            State = state;
            OnStateChange();
        }

        public void AddBar(Bar bar)
        {
            CurrentBars[0]++;
            Time.Add(bar.Time);
            Open.Add(bar.Open);
            High.Add(bar.High);
            Low.Add(bar.Low);
            Close.Add(bar.Close);
            Volume.Add(bar.Volume);
            Value.Add(0);
            OnBarUpdate();
        }

        protected virtual void OnStateChange()
        {
        }

        protected virtual void OnBarUpdate()
        {
        }
    }
}

namespace NinjaTrader.NinjaScript.DrawingTools
{
    public class PriceLevel
    {
    }
}

namespace NinjaTrader.Gui.Chart
{
    public static class Chart
    {
        // The host's entry: an indicator whose licence was refused is disabled and runs nothing.
        public static bool Run(Indicator indicator, Instrument instrument, BarsPeriod barsPeriod, IEnumerable<Bar> bars)
        {
            if (indicator.IsLicenseRefused)
            {
                Console.WriteLine("Vendor license: {0} is not licensed and is disabled.", indicator.Name);
                return false;
            }
            Play(indicator, instrument, barsPeriod, bars);
            return true;
        }

        // The host's part behind the licence check.
        public static void Play(Indicator indicator, Instrument instrument, BarsPeriod barsPeriod, IEnumerable<Bar> bars)
        {
            indicator.SetState(State.Configure);
            indicator.Instrument = instrument;
            indicator.BarsPeriod = barsPeriod;
            indicator.SetState(State.DataLoaded);
            indicator.SetState(State.Historical);
            foreach (Bar bar in bars)
            {
                indicator.AddBar(bar);
            }
            indicator.SetState(State.Realtime);
        }
    }
}
