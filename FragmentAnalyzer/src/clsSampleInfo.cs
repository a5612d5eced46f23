using System.Collections.Generic;
using System.IO;
using ClassLib_Utilities;

namespace FragmentAnalyzer
{
    /// <summary>
    /// The sample sheet of the main window: one sample ID per well (rows A..H, columns 1..12) of
    /// each sample tray. Trays are 0-based. A .csv sample file holds "capillary,well,sample ID"
    /// lines; a .txt sample file holds only the names, one per well in the order A1..A12, B1...
    /// </summary>
    public class clsSampleInfo
    {
        private const int Rows = 8;
        private const int Cols = 12;
        private const string CsvHeader = "Capillary,Well,Sample ID";
        private readonly int numberOfCaps;
        private readonly Dictionary<int, SampRec[,]> trays = new Dictionary<int, SampRec[,]>();

        public clsSampleInfo(int numberOfCaps)
        {
            this.numberOfCaps = numberOfCaps;
        }

        private SampRec[,] Tray(int tray0)
        {
            if (!this.trays.ContainsKey(tray0))
            {
                SampRec[,] tray = new SampRec[Rows, Cols];
                for (int r = 0; r < Rows; r++)
                {
                    for (int c = 0; c < Cols; c++)
                    {
                        tray[r, c] = this.NewSample(r, c + 1, this.numberOfCaps);
                    }
                }
                this.trays[tray0] = tray;
            }
            return this.trays[tray0];
        }

        /// <summary>
        /// The capillary of a well: the wells are taken numberOfCaps at a time from A1 on, so with
        /// 24 capillaries C1 is capillary 1 again.
        /// </summary>
        private SampRec NewSample(int rowIdx, int col, int caps)
        {
            return new SampRec() { CapNum = (rowIdx * Cols + col - 1) % caps + 1, Well = (char)('A' + rowIdx) + col.ToString(), sampID = "" };
        }

        /// <param name="col">1-based column</param>
        public SampRec GetSample(int tray0, int col, char row)
        {
            return this.Tray(tray0)[row - 'A', col - 1];
        }

        public void SetSample(int tray0, int col, char row, SampRec sample)
        {
            this.Tray(tray0)[row - 'A', col - 1] = sample;
        }

        public void ResetRow(int tray0, int rowIdx, int numberOfCaps)
        {
            for (int c = 0; c < Cols; c++)
            {
                this.Tray(tray0)[rowIdx, c] = this.NewSample(rowIdx, c + 1, numberOfCaps);
            }
        }

        /// <summary>
        /// Reads a .csv sample file into the tray: each line names its well, so a file of one
        /// row or of the whole tray fills just those wells.
        /// </summary>
        public void ReadSampleFile(string file, int tray0)
        {
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split(new char[] { ',' }, 3);
                if (parts.Length == 3 && line != CsvHeader)
                {
                    string well = parts[1].Trim().ToUpper();
                    this.GetSample(tray0, int.Parse(well.Substring(1)), well[0]).sampID = parts[2].Trim();
                }
            }
        }

        /// <summary>
        /// Writes the numberOfCaps wells of one run from the given row on (12 wells a row).
        /// </summary>
        public void WriteSampleFile(string file, int tray0, char row, int numberOfCaps)
        {
            this.WriteSampleFile(file, tray0, row - 'A', (numberOfCaps + Cols - 1) / Cols);
        }

        public void WriteSampleFile(string file, int tray0)
        {
            this.WriteSampleFile(file, tray0, 0, Rows);
        }

        private void WriteSampleFile(string file, int tray0, int firstRow, int rows)
        {
            List<string> lines = new List<string>() { CsvHeader };
            for (int r = firstRow; r < firstRow + rows && r < Rows; r++)
            {
                for (int c = 0; c < Cols; c++)
                {
                    SampRec s = this.Tray(tray0)[r, c];
                    lines.Add(s.CapNum + "," + s.Well + "," + s.sampID);
                }
            }
            File.WriteAllLines(file, lines);
        }

        /// <summary>
        /// Reads a .txt list of names into the wells from the start of the given row on; a list
        /// longer than a row goes on into the next rows.
        /// </summary>
        public void ReadSampNames(string file, int tray0, char row)
        {
            int well = (row - 'A') * Cols;
            foreach (string name in File.ReadAllLines(file))
            {
                if (well >= Rows * Cols)
                {
                    break;
                }
                this.Tray(tray0)[well / Cols, well % Cols].sampID = name.Trim();
                well++;
            }
        }

        public void WriteSampleNames(string file, int tray0, char row)
        {
            this.WriteSampleNames(file, tray0, row - 'A', 1);
        }

        public void WriteSampleNames(string file, int tray0)
        {
            this.WriteSampleNames(file, tray0, 0, Rows);
        }

        private void WriteSampleNames(string file, int tray0, int firstRow, int rows)
        {
            List<string> lines = new List<string>();
            for (int r = firstRow; r < firstRow + rows; r++)
            {
                for (int c = 0; c < Cols; c++)
                {
                    lines.Add(this.Tray(tray0)[r, c].sampID);
                }
            }
            File.WriteAllLines(file, lines);
        }
    }
}
