using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Shows log tables of a results database (.db3) in one grid. Every table read with GetData
    /// is shown; tables whose dates are stored in UTC get the local offset first.
    /// </summary>
    public partial class FormViewDBLog : Form
    {
        private readonly List<DataTable> tables = new List<DataTable>();

        public FormViewDBLog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads a whole table; a table the database does not have gives an empty one.
        /// </summary>
        public DataTable GetData(string dbFile, string table)
        {
            DataTable data = new DataTable(table);
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection("DataSource=" + dbFile + ";Password=" + Properties.Resources.DatabasePassword))
                {
                    conn.Open();
                    // The table names are the callers' own constants, never user input.
                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter("SELECT * FROM " + table, conn))
                    {
                        adapter.Fill(data);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(Name, "GetData " + table + ": " + ex.Message);
            }
            tables.Add(data);
            Text = dbFile;
            return data;
        }

        /// <summary>Turns every date of the table from UTC to local time.</summary>
        public void ApplyOffsetToUtcTimes(DataTable data)
        {
            foreach (DataColumn column in data.Columns)
            {
                if (column.DataType != typeof(DateTime))
                    continue;
                foreach (DataRow row in data.Rows)
                {
                    if (row[column] is DateTime)
                    {
                        DateTime date = (DateTime)row[column];
                        row[column] = date + TimeZoneInfo.Local.GetUtcOffset(date);
                    }
                }
            }
        }

        private void FormViewDBLog_Load(object sender, EventArgs e)
        {
            DataTable all = new DataTable();
            foreach (DataTable table in tables)
                all.Merge(table, false, MissingSchemaAction.Add);
            dataGridView1.DataSource = all;
        }
    }
}
