using System;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Asks for the date range of a report: From and To dates, or all entries, or the To day only.
    /// </summary>
    public partial class FormDateSelect : Form
    {
        public FormDateSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the dialog with the values passed in. On OK the chosen dates (at midnight) and
        /// choices are handed back and the result is true; Cancel leaves them and returns false.
        /// </summary>
        public bool GetDateRange(ref DateTime dFrom, ref DateTime dTo, ref bool blAllEntries, ref bool blOneDay)
        {
            dtpFrom.Value = dFrom;
            dtpTo.Value = dTo;
            chkAllEntries.Checked = blAllEntries;
            chkOneDay.Checked = blOneDay;

            if (ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            dFrom = dtpFrom.Value.Date;
            dTo = dtpTo.Value.Date;
            blAllEntries = chkAllEntries.Checked;
            blOneDay = chkOneDay.Checked;
            return true;
        }
    }
}
