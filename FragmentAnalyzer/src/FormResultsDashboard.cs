/*
 * Lists every folder two levels below the data folder, newest first, with its count of .raw files,
 * and starts the sizing program on the chosen folder. The folder path is kept in each row's Tag so
 * the open button can read it back.
 */
namespace FragmentAnalyzer
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Results dashboard: the run folders of the data folder (Data\yyyy MM dd\run), newest first,
    /// with the number of run files in each; a chosen run opens in the sizing program.
    /// </summary>
    public partial class FormResultsDashboard : Form
    {
        private readonly string proSizePath;

        public FormResultsDashboard(string proSizePath)
        {
            this.InitializeComponent();
            this.proSizePath = proSizePath;
            if (Directory.Exists(AppInfo.DataPath))
            {
                // Flattens the day folders into their run folders before sorting all of them by
                // creation time; a missing data folder leaves the list empty.
                foreach (string run in Directory.GetDirectories(AppInfo.DataPath).SelectMany(Directory.GetDirectories).OrderByDescending(Directory.GetCreationTime))
                {
                    ListViewItem item = new ListViewItem(Path.GetFileName(Path.GetDirectoryName(run)));
                    item.SubItems.Add(Path.GetFileName(run));
                    item.SubItems.Add(Directory.GetFiles(run, "*.raw").Length.ToString());
                    item.Tag = run;
                    this.listRuns.Items.Add(item);
                }
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (this.listRuns.SelectedItems.Count == 0)
            {
                return;
            }
            if (File.Exists(this.proSizePath))
            {
                // Quotes the folder so that a path with spaces reaches the program as one
                // argument.
                Process.Start(this.proSizePath, "\"" + this.listRuns.SelectedItems[0].Tag + "\"");
            }
            else
            {
                MessageBox.Show("The PROSize application is not in the expected " + "\n" + "location: " + this.proSizePath);
            }
        }
    }
}
