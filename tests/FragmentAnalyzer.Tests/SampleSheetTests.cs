using System.IO;
using System.Linq;
using ClassLib_Utilities;
using FragmentAnalyzer;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    /// <summary>The sample sheet of the main window: IDs typed per well, saved to and loaded from sample files.</summary>
    public class SampleSheetTests
    {
        private static void Type(clsSampleInfo sheet, int tray0, int col, char row, string id)
        {
            SampRec sr = sheet.GetSample(tray0, col, row);
            sr.sampID = id;
            sheet.SetSample(tray0, col, row, sr);
        }

        [Fact]
        public void TypedIdsSaveToAndLoadFromCsvAndTxt()
        {
            string csv = Path.GetTempFileName() + ".csv";
            string txt = Path.GetTempFileName() + ".txt";
            var sheet = new clsSampleInfo(24);
            Type(sheet, 1, 5, 'C', "ladder, 2");
            Type(sheet, 1, 12, 'H', "last");
            Type(sheet, 1, 1, 'B', "first of B");

            sheet.WriteSampleFile(csv, 1);
            sheet.WriteSampleNames(txt, 1, 'B');

            var loaded = new clsSampleInfo(24);
            loaded.ReadSampleFile(csv, 0);
            Assert.Equal("ladder, 2", loaded.GetSample(0, 5, 'C').sampID);
            Assert.Equal("C5", loaded.GetSample(0, 5, 'C').Well);
            Assert.Equal(5, loaded.GetSample(0, 5, 'C').CapNum);   // with 24 capillaries C5 is capillary 5
            Assert.Equal("last", loaded.GetSample(0, 12, 'H').sampID);

            // Names of row B loaded into row D; a .csv of the one row D (capillaries 13-24 of 24)
            loaded.ReadSampNames(txt, 2, 'D');
            Assert.Equal("first of B", loaded.GetSample(2, 1, 'D').sampID);
            Assert.Equal("", loaded.GetSample(2, 2, 'D').sampID);
            loaded.WriteSampleFile(csv, 2, 'D', 12);
            Assert.Equal(new[] { "Capillary,Well,Sample ID", "13,D1,first of B" }, File.ReadAllLines(csv).Take(2));

            loaded.ResetRow(0, 2, 24);
            Assert.Equal("", loaded.GetSample(0, 5, 'C').sampID);
            File.Delete(csv);
            File.Delete(txt);
        }
    }
}
