namespace FragmentAnalyzer
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using FragmentAnalyzer.MethodClasses;

    /// <summary>
    /// Chooses the conditioning method (a .mthdc file of the Methods folder) to queue. The
    /// default conditioning method is chosen first.
    /// </summary>
    public partial class FormCondSelect : Form
    {
        public clsMethodCond ConditioningMethod { get; private set; }

        public FormCondSelect()
        {
            this.InitializeComponent();
            if (Directory.Exists(AppInfo.MethodPath))
            {
                foreach (string file in Directory.GetFiles(AppInfo.MethodPath, "*.mthdc"))
                {
                    this.comboMethods.Items.Add(Path.GetFileName(file));
                }
            }
            this.comboMethods.SelectedItem = Path.GetFileName(AppInfo.DefConditioningMethod);
            if (this.comboMethods.SelectedIndex < 0 && this.comboMethods.Items.Count > 0)
            {
                this.comboMethods.SelectedIndex = 0;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.comboMethods.SelectedItem != null)
            {
                clsMethodCond method = new clsMethodCond(AppInfo.MethodPath + this.comboMethods.SelectedItem);
                // A file that does not read leaves the method without a name.
                if (method.Name.Length > 0)
                {
                    this.ConditioningMethod = method;
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
