/*
 * Lets the user collect run files in a list and merge them into one new file. The add and remove
 * buttons edit the list. The merge button checks the count, builds a time-stamped output path
 * under the data folder and passes both to the shared merge instance. On success the path is kept
 * in MergedFile for the caller and the window closes; on failure the instance's error message is
 * shown.
 */
namespace FragmentAnalyzer
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using ClassLib_Utilities;
    using ClassLib_Utilities.Files;

    /// <summary>
    /// Merges up to 8 run files (.raw) into one through clsRawFileMerge. The merged file goes
    /// to a new "-merged" run folder of today under the data folder, as merge groups do.
    /// </summary>
    public partial class FormMergeRawFiles : Form
    {
        /// <summary>
        /// Keeps its initial value unless a merge succeeds, so a caller can tell a closed window
        /// from a finished merge.
        /// </summary>
        public string MergedFile { get; private set; } = "";

        public FormMergeRawFiles()
        {
            this.InitializeComponent();
            this.openFileDialog1.InitialDirectory = AppInfo.DataPath;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.listFiles.Items.AddRange(this.openFileDialog1.FileNames);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (this.listFiles.SelectedIndex >= 0)
            {
                this.listFiles.Items.RemoveAt(this.listFiles.SelectedIndex);
            }
        }

        private void btnMerge_Click(object sender, EventArgs e)
        {
            // Only 2 to 8 files pass; a list of 1 or 9 stops here with a message.
            if (this.listFiles.Items.Count < 2 || this.listFiles.Items.Count > 8)
            {
                this.labelMessage.Text = "Can not merge " + this.listFiles.Items.Count + " files.";
                return;
            }
            string[] files = new string[this.listFiles.Items.Count];
            this.listFiles.Items.CopyTo(files, 0);

            DateTime now = DateTime.Now;
            // A merge at 14:05:09 lands in a "14-05-09-merged" folder inside that day's folder.
            string folder = Path.Combine(AppInfo.DataPath, now.ToString("yyyy MM dd"), now.ToString("HH-mm-ss") + "-merged");
            string outFile = Path.Combine(folder, General.GetFileFromDateTime(now, "", "-merged", "raw"));
            if (clsRawFileMerge.Instance.mergeRawFiles(files, outFile))
            {
                this.MergedFile = outFile;
                clsLog.EventLog("Merge", files.Length + " files merged to " + outFile);
                this.Close();
            }
            else
            {
                this.labelMessage.Text = clsRawFileMerge.Instance.ErrorMsg;
            }
        }
    }
}
