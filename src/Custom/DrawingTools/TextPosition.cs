/*
 * Five text anchor placements: four corners and center. The TypeConverter attribute names the
 * converter used to present these values.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows;

using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
namespace NinjaTrader.NinjaScript.DrawingTools
{
    [TypeConverter("NinjaTrader.Custom.ResourceEnumConverter")]
    public enum TextPosition
    {
        BottomLeft,
        BottomRight,
        Center,
        TopLeft,
        TopRight,
    }
}
