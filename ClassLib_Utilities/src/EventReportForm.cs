/*
 * Loads event-log entries from two sources into one table and shows them in a local report. On
 * load, a date dialog picks the mode: all entries, the single day starting at dTo, or the range
 * from dFrom through one day after dTo. Rows from the typed SysLog adapter are added first. Rows
 * read with SQLite from SysLog.db3 beside the assembly follow, converted to local time and
 * filtered the same way. The tables are static and shared by every instance, and are emptied when
 * a form closes.
 */
using System;
using ClassLib_Utilities.Properties;
using Microsoft.Reporting.WinForms;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ClassLib_Utilities
{
    public partial class EventReportForm : Form
    {
        /// <summary>
        /// Shared by all instances; Init reassigns it from CurrentUser each time a form is built.
        /// </summary>
        static SysLog dbDatabase = CurrentUser.dbDatabase;
        /// <summary>
        /// Report rows bound to EventLogBindingSource; static, so rows persist until FormClosed
        /// clears them.
        /// </summary>
        static DataTable data = new DataTable();
        /// <summary>
        /// Staging table filled from the SQLite query before its rows are filtered and copied into
        /// data.
        /// </summary>
        static DataTable tempTable = new DataTable();
        /// <summary>
        /// These report parameter values are set only by the three-argument constructor; being
        /// static, a form built without arguments reuses the last values set.
        /// </summary>
        static string m_deviceSN;
        static string m_versionNum;
        static string m_instrument;
        readonly string databaseLocation;

        public EventReportForm()
        {
            string dbDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The database file is expected in the same folder as the executing assembly.
            databaseLocation = dbDir + Path.DirectorySeparatorChar + "SysLog.db3";
            Init();
            EnsureColumns();
        }

        public EventReportForm(string deviceSN, string versionNum, string instrument)
        {
            string dbDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            databaseLocation = dbDir + Path.DirectorySeparatorChar + "SysLog.db3";
            m_deviceSN = deviceSN;
            m_versionNum = versionNum;
            m_instrument = instrument;

            Init();
            EnsureColumns();
        }

        private static void EnsureColumns()
        {
            // The schema is added once per process; the tables are static, so adding the same
            // column names again on a later form would throw a duplicate-name error.
            if (data.Columns.Count != 0 || tempTable.Columns.Count != 0) return;

            data.Columns.Add(new DataColumn{DataType = System.Type.GetType("System.String"), ColumnName="UserName"});
            data.Columns.Add(new DataColumn{DataType = System.Type.GetType("System.String"), ColumnName="ComputerName"});
            data.Columns.Add(new DataColumn { DataType = System.Type.GetType("System.DateTime"), ColumnName = "EventDate" });
            data.Columns.Add(new DataColumn { DataType = System.Type.GetType("System.String"), ColumnName="Action" });
            data.Columns.Add(new DataColumn{DataType = System.Type.GetType("System.String"), ColumnName="Description"});

            tempTable.Columns.Add(new DataColumn{DataType = System.Type.GetType("System.String"), ColumnName="UserName"});
            tempTable.Columns.Add(new DataColumn{DataType = System.Type.GetType("System.String"), ColumnName="ComputerName"});
            tempTable.Columns.Add(new DataColumn { DataType = System.Type.GetType("System.DateTime"), ColumnName = "EventDate" });
            tempTable.Columns.Add(new DataColumn { DataType = System.Type.GetType("System.String"), ColumnName = "Action" });
            tempTable.Columns.Add(new DataColumn { DataType = System.Type.GetType("System.String"), ColumnName = "Description" });
        }

        /// <summary>
        /// Runs before EnsureColumns, so the designer components exist before any data is prepared.
        /// </summary>
        private void Init()
        {
            // Initialize database class object.
            dbDatabase = CurrentUser.dbDatabase;

            // Initialize the Form Designer generated components.
            InitializeComponent();
        }

        private void EventReportForm_Load(object sender, EventArgs e)
        {
            FormDateSelect fds = new FormDateSelect();
            string selectQuery = "SELECT UserName, ComputerName, CAST(EventDate AS NVARCHAR(10)) AS EventDate, Action, Description FROM EventLogUtc";
            var rowCount = 0;

            // Set dates for querying data
            DateTime dFrom = DateTime.Now.AddDays(-7);
            DateTime dTo = DateTime.Now;

            bool chkAllEntries = false;
            bool chkDateEvents = false;

            // DateTimeKind=Utc makes the provider treat stored date values as UTC.
            var connectionString = "DataSource=" + databaseLocation
                                                 + ";Password=" + Resources.DatabasePassword + ";Version=3;DateTimeKind=Utc";

            // When GetDateRange returns false, the else branch closes the form without loading any
            // data.
            if(fds.GetDateRange(ref dFrom, ref dTo, ref chkAllEntries, ref chkDateEvents))
            {
                // Get events from SysLog.db3 by queries
                SysLog.EventLogDataTable eld1 = new SysLogTableAdapters.EventLogTableAdapter().GetData();
                List<SysLog.EventLogRow> eList;

                if(chkAllEntries)
                {
                    eList = eld1.OrderBy(p => p.AutoKey).ToList();
                }
                else if(chkDateEvents)
                {
                    // Single-day mode ignores dFrom: it keeps the 24 hours starting at dTo, so a
                    // midnight dTo selects that whole calendar day.
                    eList = eld1.OrderBy(p => p.AutoKey).Where(p => p.EventDate >= dTo && 
                                                                    p.EventDate < dTo.AddDays(1)).ToList();
                }
                else
                {
                    // The upper bound is one day past dTo, so with the default dTo of now, entries
                    // up to 24 hours later still match.
                    eList = eld1.OrderBy(p => p.AutoKey).Where(p => p.EventDate >= dFrom && 
                                                                    p.EventDate < dTo.AddDays(1)).ToList();
                }
                AddEventLogRows(eList);

                using(SQLiteConnection dbLocalConnection = new SQLiteConnection(connectionString))
                {
                    dbLocalConnection.Open();

                    using(SQLiteDataAdapter localAdapter = new SQLiteDataAdapter(selectQuery, dbLocalConnection))
                    {
                        // Filled rows stay in the Added state instead of being accepted.
                        localAdapter.AcceptChangesDuringFill = false;
                        localAdapter.ContinueUpdateOnError = true;
                        rowCount = localAdapter.Fill(tempTable);
                    }
                    dbLocalConnection.Close();
                }

                // Fill appends rows, so the last rowCount rows are the ones just read; with 5 rows
                // and rowCount 3, indices 4, 3 and 2 are converted.
                for(int i = 0; i < rowCount; i++)
                {
                    var rowlastindex = tempTable.Rows.Count - 1 - i;
                    var datetime = DateTime.Parse(tempTable.Rows[rowlastindex]["EventDate"].ToString());
                    // Stored times are universal; each row is converted with the offset for its own date.
                    tempTable.Rows[rowlastindex]["EventDate"] = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(datetime, DateTimeKind.Utc), TimeZoneInfo.Local);
                }

                var rowList = new List<DataRow>();
                // The SQLite rows are filtered after conversion, so the date bounds are compared
                // with local times, as in the earlier typed-row filter.
                foreach (DataRow ttr in tempTable.Rows)
                {
                    DateTime datetime = DateTime.Parse(ttr["EventDate"].ToString());
                    if (chkAllEntries)
                    {
                        rowList.Add(ttr);
                    }
                    else if (chkDateEvents)
                    {
                        if (datetime >= dTo &&
                            datetime < dTo.AddDays(1))
                        {
                            rowList.Add(ttr);
                        }
                    }
                    else
                    {
                        if (datetime >= dFrom &&
                            datetime < dTo.AddDays(1))
                        {
                            rowList.Add(ttr);
                        }
                    }
                }
                
                // Columns are read by position, matching the SELECT order: UserName, ComputerName,
                // EventDate, Action, Description.
                foreach(DataRow r in rowList)
                {
                    DataRow dr = data.NewRow();
                    dr["UserName"] = r[0];
                    dr["ComputerName"] = r[1];
                    // EventDate holds a value that was converted from text, so it is parsed again
                    // into the DateTime column.
                    dr["EventDate"] = DateTime.Parse(r[2].ToString());
                    dr["Action"] = r[3];
                    dr["Description"] = r[4];
                    data.Rows.Add(dr);
                }

                EventLogBindingSource.DataSource = data;

                // Replaces the embedded report name set in the designer before parameters are
                // applied and the report is rendered.
                reportViewer1.LocalReport.ReportEmbeddedResource = "ClassLib_Utilities.rptEvents.rdlc";
                reportViewer1.ProcessingMode = ProcessingMode.Local;
                SetReportParameters();
                reportViewer1.RefreshReport();
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Appends typed rows to data with the string fields trimmed; EventDate is copied without
        /// any time-zone conversion.
        /// </summary>
        private static void AddEventLogRows(List<SysLog.EventLogRow> eList)
        {
            foreach(SysLog.EventLogRow e in eList)
            {
                DataRow dr = data.NewRow();
                dr["UserName"] = e.UserName.Trim();
                dr["ComputerName"] = e.ComputerName.Trim();
                dr["EventDate"] = e.EventDate;
                dr["Action"] = e.Action.Trim();
                dr["Description"] = e.Description.Trim();
                data.Rows.Add(dr);
            }
        }

        private void SetReportParameters()
        {
            // The names must match the parameters declared in the embedded report definition.
            ReportParameter[] rp = new ReportParameter[3];
            rp[0] = new ReportParameter("DeviceSN", m_deviceSN);
            rp[1] = new ReportParameter("VersionNum", m_versionNum);
            rp[2] = new ReportParameter("Instrument", m_instrument);
            reportViewer1.LocalReport.SetParameters(rp);
        }

        private void EventReportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only rows are cleared; the columns stay, so EnsureColumns skips the schema on the
            // next form.
            tempTable.Clear();
            data.Clear();
        }
    }
}
