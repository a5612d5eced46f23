// Stand-in for the report viewer of Microsoft.Reporting.WinForms, with only the members the
// report forms use. It does not render the .rdlc layout it is given: RefreshReport shows the
// report parameters as a line of text and the rows of the first data source in a plain table.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode
    {
        Local,
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class LocalReport
    {
        internal readonly List<ReportParameter> Parameters = new List<ReportParameter>();

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        /// <summary>The name of the embedded report layout; kept, not read.</summary>
        public string ReportEmbeddedResource { get; set; }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters)
            {
                Parameters.RemoveAll(old => old.Name == p.Name);
                Parameters.Add(p);
            }
        }
    }

    public class ReportViewer : UserControl
    {
        private readonly Label parameterLine = new Label { Dock = DockStyle.Top, Name = "parameterLine" };
        private readonly DataGridView table = new DataGridView
        {
            Dock = DockStyle.Fill,
            Name = "table",
            ReadOnly = true,
            AllowUserToAddRows = false,
        };

        public ReportViewer()
        {
            Controls.Add(table);
            Controls.Add(parameterLine);
        }

        public LocalReport LocalReport { get; } = new LocalReport();

        public ProcessingMode ProcessingMode { get; set; }

        public void RefreshReport()
        {
            parameterLine.Text = string.Join("    ", LocalReport.Parameters.Select(p => p.Name + ": " + p.Value));
            table.DataSource = LocalReport.DataSources.Count > 0 ? LocalReport.DataSources[0].Value : null;
            table.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }
    }
}
