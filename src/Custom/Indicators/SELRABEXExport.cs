/*
 * Writes each historical bar of the primary series to a CSV file under the user's Personal folder,
 * and stops writing once data turns realtime. OnStateChange sets defaults, stores the space-free
 * instrument name once data is loaded, and sets bRealtime on entering realtime. On the first bar,
 * OnBarUpdate builds the path from the symbol, getTimeFrame and getNowPrefix, deletes any file
 * already there, and writes a header. Each bar then appends one row from getBarInfo.
 */
#region Using declarations
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Windows.Media;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// Export price values and datetime on historical bars.
	/// </summary>
	public class SELRABEXExport : Indicator
	{
        public bool bRealtime;
        public string strSym = "Symbol";
        public bool bDeleteLog = true;

        [Display(Name = "Date Time Format", Description = "Date Time Format", Order = 101, GroupName = "Parameters")]
        public string dateFormat { get; set; }


        private string strLogFilename = "";

        
        public SELRABEXExport() {
			VendorLicense("SELRABEX", "SELRABEXExport", "www.vendor.example/nt/export", "support@vendor.example");
		}
        protected override void OnStateChange() {
			if (State == State.SetDefaults) {
				Name								= "SELRABEX Export Data";
				Description							= Name;
				IsOverlay							= false;
				IsSuspendedWhileInactive			= true;

                BarsRequiredToPlot      = 1;
                dateFormat = "yyyy-MM-dd,HH:mm:ss";

                strSym = "Symbol";
                bRealtime = false;
                AddPlot(Brushes.Cyan, Name);
			}
            else if (State == State.Configure) {
            }
            else if (State == State.DataLoaded) {
                // Spaces are stripped so the instrument name forms a single token in the export
                // file name.
                strSym = Instrument.FullName.Replace(" ", "");
            }
            else if (State == State.Realtime)
            {
                bRealtime = true;
            }
		}

		protected override void OnBarUpdate() {
            // After the realtime transition no rows are added, so the file holds only historical
            // bars.
            if (bRealtime) return;
            if (BarsInProgress != 0) return;

            // One-based bar number. A CurrentBars[0] of 0 gives 1, which triggers file setup and
            // the header row.
            int barNbr = (CurrentBars[0] + 1);
            if (barNbr == 1)
            {
                // The path is built only while strLogFilename is still empty, so it is computed
                // once per instance.
                if (strLogFilename.Length < 1)
                {
                    String strDir;
                    strDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    strDir += ("\\NinjaTrader 8\\ExportData\\");

                    if (!File.Exists(strDir))
                    {
                        Directory.CreateDirectory(strDir);
                    }
                    strLogFilename = strDir + strSym + "_" + getTimeFrame() + "_" + getNowPrefix() + ".csv";
                    Print(String.Format("Export to: {0}", strLogFilename));
                }

                // With bDeleteLog true, which is its default, an existing file at the path is
                // removed so the appends below start from an empty file.
                if (File.Exists(strLogFilename) && bDeleteLog)
                {
                    Print(String.Format("Deleting previous Export in: {0}", strLogFilename));
                    File.Delete(strLogFilename);
                }

            }

            // The file is opened in append mode and closed again on every bar, so each row is
            // written out before the next bar arrives.
            StreamWriter sw = File.AppendText(strLogFilename);
            if (sw != null)
            {
                if (barNbr == 1)
                {
                    sw.WriteLine("BarNbr,      Date,    Time," +
                        "Open,High,Low,Close,Volume,"
                        );
                }
                sw.WriteLine(getBarInfo(dateFormat));
                sw.Close();
            }

            Value[0] = barNbr;
		}


        public int getBarDate()
        {
            return (ToDay(Time[0]));
        }

        // create a filename prefix from the current date and time so old exports are not overwritten
        public String getNowPrefix()
        {
            DateTime nowTime = DateTime.Now;
            // ToDay and ToTime return integers joined by an underscore. ToTime drops leading
            // zeros, so times before 10:00 give a five-digit value.
            return (ToDay(nowTime) + "_" + ToTime(nowTime));
        }
        public int getNowYYYMMDD()
        {
            return ToDay(DateTime.Now);
        }
        public int getNowHHMMSS()
        {
            return ToTime(DateTime.Now);
        }

        // output the timeframe meta data
        public string getTimeFrame()
        {
            // Zero-pads the period value into a file-name tag. A 5-minute chart gives Intra0005
            // and a 30-second chart gives Second000030. Any other period type returns only the
            // type name, without the value.
            if (BarsPeriod.BarsPeriodType == BarsPeriodType.Second)
            {
                return "Second" + BarsPeriod.Value.ToString("D6");
            }
            else if (BarsPeriod.BarsPeriodType == BarsPeriodType.Volume)
            {
                return "Volume" + BarsPeriod.Value.ToString("D6");
            }
            else if (BarsPeriod.BarsPeriodType == BarsPeriodType.Tick)
            {
                return "Tick" + BarsPeriod.Value.ToString("D6");
            }
            else if (BarsPeriod.BarsPeriodType == BarsPeriodType.Range)
            {
                return "Range" + BarsPeriod.Value.ToString("D6");
            }

            else if (BarsPeriod.BarsPeriodType == BarsPeriodType.Minute)
            {
                return "Intra" + BarsPeriod.Value.ToString("D4");
            }

            return BarsPeriod.BarsPeriodType.ToString();

        }

        // output the last bar information to a string
        public string getBarInfo(String strFormat)
        {
            // The row holds the bar number, the time formatted with strFormat, then OHLC and
            // volume, ending in a trailing comma. The default format contains a comma, so date and
            // time fall into separate columns matching the header.
            int barNbr = (CurrentBar + 1);
            String strPrior = barNbr + "," + Time[0].ToString(strFormat) + ",";

            String barStr = String.Format("{0},{1},{2},{3},{4}", Open[0], High[0], Low[0], Close[0], Volume[0]);

            return (strPrior + barStr + ",");
        }


    }
}
