/*
 * Shows a local error-log report. A date dialog picks a range, and rows from a typed table adapter
 * and from the ErrorLogUtc table of a password-protected SQLite file are merged into one DataTable
 * bound to the report viewer. The SQLite rows are first staged in a second table, where their UTC
 * times are converted to local time and then filtered by the same range. Both tables and the three
 * report parameters are static, so every instance shares them: the columns are built once, and the
 * rows are cleared when a form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLib_Utilities;
using ClassLib_Utilities.Properties;
using Microsoft.Reporting.WinForms;

namespace ClassLib_Utilities
{
    public partial class ErrorReportForm : Form
    {
        /// <summary>
        /// Refreshed from CurrentUser in Init each time a form is built.
        /// </summary>
        private static SysLog dbDatabase = CurrentUser.dbDatabase;
        /// <summary>
        /// Holds the rows the report shows; it is bound to ErrorLogBindingSource in the load
        /// handler.
        /// </summary>
        private static System.Data.DataTable data = new System.Data.DataTable();
        /// <summary>
        /// Staging table for raw SQLite rows, used before their times are converted and filtered.
        /// </summary>
        private static System.Data.DataTable tempTable = new System.Data.DataTable();
        /// <summary>
        /// Set by the three-argument constructor and reused by the parameterless one, so a
        /// default-constructed form repeats the last values given, or nulls if none were.
        /// </summary>
        private static string m_deviceSN;
        private static string m_versionNum;
        private static string m_instrument;
        private readonly string databaseLocation;

        public ErrorReportForm() : this(m_deviceSN, m_versionNum, m_instrument)
        {
        }

        public ErrorReportForm(string deviceSN, string versionNum, string instrument)
        {
            // The database file is looked for next to the executing assembly, not in the working
            // directory.
            string startupPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            databaseLocation = startupPath + Path.DirectorySeparatorChar + "SysLog.db3";
            m_deviceSN = deviceSN;
            m_versionNum = versionNum;
            m_instrument = instrument;

            Init();

            // The tables are static and shared by every instance, so their columns are added only
            // once. The parameterless constructor chains to this one, keeping the stored values.
            if (data.Columns.Count == 0 && tempTable.Columns.Count == 0)
            {
                data.Columns.Add(new System.Data.DataColumn { DataType = Type.GetType("System.String"), ColumnName = "UserName" });
                data.Columns.Add(new System.Data.DataColumn { DataType = Type.GetType("System.String"), ColumnName = "ComputerName" });
                data.Columns.Add(new System.Data.DataColumn { DataType = Type.GetType("System.DateTime"), ColumnName = "EventDate" });
                data.Columns.Add(new System.Data.DataColumn { DataType = Type.GetType("System.String"), ColumnName = "ErrorCode" });
                data.Columns.Add(new System.Data.DataColumn { DataType = Type.GetType("System.String"), ColumnName = "Description" });

                tempTable.Columns.Add(new System.Data.DataColumn { DataType = Type.GetType("System.String"), ColumnName = "UserName" });
                tempTable.Columns.Add(new System.Data.DataColumn { DataType = Type.GetType("System.String"), ColumnName = "ComputerName" });
                tempTable.Columns.Add(new System.Data.DataColumn { DataType = Type.GetType("System.DateTime"), ColumnName = "EventDate" });
                tempTable.Columns.Add(new System.Data.DataColumn { DataType = Type.GetType("System.String"), ColumnName = "ErrorCode" });
                tempTable.Columns.Add(new System.Data.DataColumn { DataType = Type.GetType("System.String"), ColumnName = "Description" });

            }
        }

        private void Init()
        {
            dbDatabase = CurrentUser.dbDatabase;

            // Must run before the load handler, which uses ErrorLogBindingSource and reportViewer1
            // created here.
            InitializeComponent();
        }


        private void ErrorReportForm_Load(object sender, EventArgs e)
        {
            // The defaults, the last seven days up to now, are passed by ref and replaced by the
            // dialog's choice.
            FormDateSelect dateSelect = new FormDateSelect();
            DateTime dFrom = DateTime.Now.AddDays(-7);
            DateTime dTo = DateTime.Now;
            bool blAllEntries = false;
            bool blOneDay = false;
            // The CAST keeps only the first ten characters of the stored EventDate text, which
            // DateTime.Parse reads below.
            string sqL = "SELECT UserName, ComputerName, CAST(EventDate AS NVARCHAR(10)) AS EventDate, ErrorCode, Description FROM ErrorLogUtc";
            int dataCount = 0;

            string connectionString = "DataSource=" + databaseLocation + ";Password=" +
                                                                              Resources.DatabasePassword +
                                      ";Version=3;DateTimeKind=Utc";

            // A false result skips all loading and closes the form.
            if (dateSelect.GetDateRange(ref dFrom, ref dTo, ref blAllEntries, ref blOneDay))
            {
                SysLog.ErrorLogDataTable errorLogTable = new SysLogTableAdapters.ErrorLogTableAdapter().GetData();
                List<SysLog.ErrorLogRow> eList = null;

                // "All entries" takes every row, with no date filter.
                if (blAllEntries)
                {
                    eList = errorLogTable.OrderBy(p => p.AutoKey).ToList();
                }
                else if (blOneDay)
                {
                    // One-day mode ignores dFrom: the window starts at dTo and ends exactly one
                    // day later, exclusive.
                    eList = errorLogTable.OrderBy(p => p.AutoKey).Where(p => p.EventDate >= dTo && p.EventDate < dTo.AddDays(1)).ToList();
                }
                else
                {
                    eList = errorLogTable.OrderBy(p => p.AutoKey).Where(p => p.EventDate >= dFrom && p.EventDate < dTo.AddDays(1)).ToList();
                }
               

                // These rows keep EventDate as the adapter returned it, with no UTC conversion.
                AddErrorLogRows(eList);

                using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                {
                    connection.Open();
                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(sqL, connection))
                    {
                        // Rows are left in the Added state rather than accepted.
                        adapter.AcceptChangesDuringFill = false;
                        adapter.ContinueUpdateOnError = true;
                        // Fill returns the number of rows it added, and the loop below uses it to
                        // touch only this fill's rows.
                        dataCount = adapter.Fill(tempTable);
                    }
                    connection.Close();
                }

                for (int i = 0; i < dataCount; i++)
                {
                    // Walks back from the end: with 3 rows already present and dataCount 2,
                    // indexes 4 and 3 are converted and the older rows are left alone.
                    int index = tempTable.Rows.Count - 1 - i;
                    DateTime eventDate = DateTime.Parse(tempTable.Rows[index]["EventDate"].ToString());
                    // The parsed value is marked as UTC so ConvertTimeFromUtc shifts it to local
                    // time, and the result is written back into the DateTime column.
                    tempTable.Rows[index]["EventDate"] = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(eventDate, DateTimeKind.Utc), TimeZoneInfo.Local);
                }

                // Filtering runs after conversion, so the range is compared in local time, using
                // the same three modes as the adapter query.
                List<DataRow> RowsToCopy = new List<DataRow>();
                foreach (DataRow row in tempTable.Rows)
                {
                    DateTime eventDate = DateTime.Parse(row["EventDate"].ToString());
                    if (blAllEntries)
                    {
                        RowsToCopy.Add(row);
                    }
                    else if (blOneDay)
                    {
                        if (eventDate >= dTo && eventDate < dTo.AddDays(1))
                        {
                            RowsToCopy.Add(row);
                        }
                    }
                    else
                    {
                        if (eventDate >= dFrom && eventDate < (dTo.AddDays(1)))
                        {
                            RowsToCopy.Add(row);
                        }
                    }
                    
                }

                // These rows are appended after the adapter rows, and copying by position relies
                // on the SELECT column order.
                foreach (DataRow row in RowsToCopy)
                {
                    var dr = data.NewRow();

                    dr["UserName"] = row[0];
                    dr["ComputerName"] = row[1];
                    dr["EventDate"] = DateTime.Parse(row[2].ToString());
                    dr["ErrorCode"] = row[3];
                    dr["Description"] = row[4];

                    data.Rows.Add(dr);
                }

                ErrorLogBindingSource.DataSource = data;

                // Replaces the resource name set in the designer.
                this.reportViewer1.LocalReport.ReportEmbeddedResource = "ClassLib_Utilities.rptErrorLog.rdlc";
                this.reportViewer1.ProcessingMode = ProcessingMode.Local;
                // Parameters are set before RefreshReport so the render sees them.
                SetReportParameters();
                this.reportViewer1.RefreshReport();
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Trims the four string fields; EventDate is copied unchanged.
        /// </summary>
        private static void AddErrorLogRows(List<SysLog.ErrorLogRow> eList)
        {
            foreach (var eLog in eList)
            {
                var dr = data.NewRow();

                dr["UserName"] = eLog.UserName.Trim();
                dr["ComputerName"] = eLog.ComputerName.Trim();
                dr["EventDate"] = eLog.EventDate;
                dr["ErrorCode"] = eLog.ErrorCode.Trim();
                dr["Description"] = eLog.Description.Trim();

                data.Rows.Add(dr);
            }
        }

        /// <summary>
        /// DeviceSN, VersionNum and Instrument must match parameters declared in the embedded
        /// report.
        /// </summary>
        private void SetReportParameters()
        {
            ReportParameter rpDeviceSN = new ReportParameter("DeviceSN", m_deviceSN);
            ReportParameter rpVersionNum = new ReportParameter("VersionNum", m_versionNum);
            ReportParameter rpInstrument = new ReportParameter("Instrument", m_instrument);
            reportViewer1.LocalReport.SetParameters(new ReportParameter[] { rpDeviceSN, rpVersionNum, rpInstrument });
        }

        private void ErrorReportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clear drops the rows but keeps the columns, so the next form skips column setup and
            // starts with empty tables.
            tempTable.Clear();
            data.Clear();
        }
    }
}
