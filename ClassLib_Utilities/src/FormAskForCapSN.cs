using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Tells the user that a run needs the capillary array serial number and offers the capillary
    /// array manual, which says where to find it. OK goes on to enter it, Cancel stops.
    /// </summary>
    public partial class FormAskForCapSN : Form
    {
        private string manualPath = string.Empty;

        public FormAskForCapSN()
        {
            InitializeComponent();
        }

        /// <summary>Where the capillary array manual is: its folder and file name.</summary>
        public void SetFilePaths(string directory, string fileName)
        {
            manualPath = Path.Combine(directory, fileName);
        }

        private void linkManual_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (File.Exists(manualPath))
                Process.Start(manualPath);
            else
                MessageBox.Show("The manual was not found: " + manualPath, Text);
        }
    }
}
