/*
 * Two modes for a region highlight, keyed either to time or to price.
 */
using System.Xml.Serialization;
using System.Windows;

using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
namespace NinjaTrader.NinjaScript.DrawingTools
{
    internal enum RegionHighlightMode
    {
        Time,
        Price
    }
}
