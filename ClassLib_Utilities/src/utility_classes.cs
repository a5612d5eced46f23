/*
 * Holds the lot-number and tray-name entry rules in one shared settings object that is loaded from
 * and saved to an XML file, and builds synthetic Gaussian traces from peak lists. Read
 * deserializes a separate copy of the settings and copies its values onto the shared instance; on
 * an unreadable or missing file it writes the current values back through Save. ToGaussian is
 * independent: it lays a Gaussian curve at each peak time and sums the curves into one array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Security.Cryptography;

using static System.Math;
using System.Security.Policy;

namespace ClassLib_Utilities
{
    [System.Serializable]
    public class clsLotNumMask {
        public bool TrayNameReq { get; set; }
        public bool DiluentLotReq { get; set; }
        public bool LadderLotReq { get; set; }
        public int TrayNameMinLen { get; set; }
        public int LotNumMinLen { get; set; }
        public List<string> TrayNameMasks { get; set; }
        public List<string> LotNumMasks { get; set; }
        public int LadNumMinLen { get; set; }
        public List<string> LadNumMasks { get; set; }
        /// <summary>
        /// Every caller shares this one object, because the constructor is private and the instance
        /// is created once.
        /// </summary>
        public static clsLotNumMask Instance {
            get { return instance; }
        }

        private static readonly clsLotNumMask instance = new clsLotNumMask();
        private clsLotNumMask() {
            TrayNameReq = false; DiluentLotReq = false; LadderLotReq = false;
            TrayNameMinLen = 0; LotNumMinLen = 0; LadNumMinLen = 0;
            TrayNameMasks = new List<string>(); LotNumMasks = new List<string>(); LadNumMasks = new List<string>();
        }
        /// <summary>
        /// Returns true only when the file exists and deserializes; in every other case it returns
        /// false and tries to write a file.
        /// </summary>
        public bool Read(string fname) {
            bool ret = false;
            if (File.Exists(fname)) {
                try {
                    using (TextReader tr = new StreamReader(fname)) {
                        XmlSerializer s = new XmlSerializer(typeof(clsLotNumMask));
                        clsLotNumMask scs = s.Deserialize(tr) as clsLotNumMask;
                        TrayNameReq = scs.TrayNameReq; DiluentLotReq = scs.DiluentLotReq; LadderLotReq = scs.LadderLotReq;
                        TrayNameMinLen = scs.TrayNameMinLen; LotNumMinLen = scs.LotNumMinLen;
                        // ToList gives the shared instance its own lists, so later edits to them
                        // do not reach the deserialized copy.
                        TrayNameMasks = scs.TrayNameMasks.ToList(); LotNumMasks = scs.LotNumMasks.ToList();
                        LadNumMinLen = scs.LadNumMinLen; LadNumMasks = scs.LadNumMasks.ToList();
                    }
                    ret = true;
                } catch (Exception exc) {
                    MessageBox.Show("Lot Number Configuration file unreadble. Configuration will be reset to default.\n\n" +
                        "Contact your RALMENEX service representative to set configurations.",
                        "Read lot number configuration failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    clsLog.ErrorLog("clsLotNumMask.Read", exc.ToString());
                    // The file is overwritten with whatever values the instance holds at this
                    // point, so a corrupt file is replaced rather than kept.
                    Save(fname);
                }
            } else {
                // A missing file is created from the current settings, which are the constructor
                // defaults unless an earlier read changed them.
                Save(fname);
            }
            return ret;
        }
        /// <summary>
        /// Returns false after logging if the file cannot be written.
        /// </summary>
        public bool Save(string fname) {
            bool ret = false;
            try {
                XmlSerializer s = new XmlSerializer(typeof(clsLotNumMask));
                TextWriter tw = new StreamWriter(fname);
                s.Serialize(tw, this);
                tw.Close();
                ret = true;
            }
            catch (Exception exc) { clsLog.ErrorLog("clsLotNumMask.Save", exc.ToString()); }
            return ret;
        }
    }
    public class clsMakeGaussian
    {
        public struct TPeak
        {
            public double height, time;
        }

        /// <summary>
        /// Returns null when there are fewer than two peaks or when the last peak's time is below
        /// 4; otherwise it returns an array of traceLength samples.
        /// </summary>
        public static double[] ToGaussian(TPeak[] peakRecs, int PeakW, int traceLength)
        {
            double[] Result;
            double h, a, t;
            int lastElement;

            lastElement = peakRecs.Length - 1;
            if (lastElement < 1)
            {
                Result = null;
            }
            else
                if (peakRecs[lastElement].time < 4.0)
            {
                Result = null;
            }
            else
            { // peakRec data ok
                // A width below 1 falls back to 4 samples.
                if (PeakW < 1)
                {
                    PeakW = 4;
                } // default
                if (traceLength < 1)
                {
                    // For example, a last peak time of 100.6 truncates to 100 and gives 120
                    // samples.
                    traceLength = (int)peakRecs[lastElement].time + 20;
                }
                Result = new double[traceLength];
            }//ends clause else peakRec data ok

            if (Result != null)
            {
                for (int i = 0; i <= peakRecs.Length - 1; i++)
                {
                    t = Math.Round(peakRecs[i].time);
                    h = peakRecs[i].height;
                    // Each peak covers t ± 2*PeakW samples; with PeakW 4 that is 17 samples, and
                    // the edges reach h*e^-2, about 0.135h.
                    for (int j = (int)(t - PeakW * 2); j <= (t + PeakW * 2); j++)
                    {
                        // Samples that fall outside the array are skipped, so peaks near either
                        // end are clipped instead of throwing.
                        if (j >= 0 && j < Result.Length)
                        {
                            a = h * Math.Exp(-1 * ((t - j) * (t - j)) / (2 * (PeakW * PeakW)));
                            // Overlapping windows add, so where two peaks lie within 4*PeakW of
                            // each other their values are summed.
                            Result[j] += a;
                        }
                    }
                }
            }
            return Result;
        }
    }
}
