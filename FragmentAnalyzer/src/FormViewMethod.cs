namespace FragmentAnalyzer
{
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using FragmentAnalyzer.MethodClasses;

    /// <summary>
    /// Shows a method: its summary and the summary of each task, or the text of a file (a method
    /// file or a sample sheet). With ShowEdit, Edit lays out a copy of the method's task controls,
    /// where the parameters are edited; Save makes that copy the Method and sets Edited.
    /// </summary>
    public partial class FormViewMethod : Form
    {
        private clsMethod editCopy;

        public clsMethod Method { get; private set; }
        public bool Edited { get; private set; }

        public bool ShowEdit
        {
            set { this.btnEdit.Visible = value; }
        }

        public FormViewMethod(string file) : this()
        {
            this.textView.Text = File.ReadAllText(file);
            this.Text = Path.GetFileName(file);
        }

        public FormViewMethod(byte[] sampleFile) : this()
        {
            this.textView.Text = Encoding.UTF8.GetString(sampleFile);
        }

        public FormViewMethod(clsMethod method) : this()
        {
            this.Method = method;
            this.Text = method.Name;
            StringBuilder text = new StringBuilder();
            text.AppendLine(method.MethodType + ", Method: '" + method.Name + "'");
            foreach (ctrlTaskBase task in method.Tasks)
            {
                text.AppendLine(task.Summary);
            }
            this.textView.Text = text.ToString();
        }

        private FormViewMethod()
        {
            this.InitializeComponent();
            this.Icon = Properties.Resources.fragment_analyzer_controller_software;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // The copy is made by exact type, as the run control copies a method.
            if (this.Method.GetType() == typeof(clsMethodSep))
                this.editCopy = new clsMethodSep((clsMethodSep)this.Method);
            else if (this.Method.GetType() == typeof(clsMethodCond))
                this.editCopy = new clsMethodCond((clsMethodCond)this.Method);
            else
                this.editCopy = new clsMethod(this.Method);

            foreach (ctrlTaskBase task in this.editCopy.Tasks)
            {
                task.ControlCancel = false;
                this.panelTasks.Controls.Add(task);
            }
            this.textView.Visible = false;
            this.panelTasks.Visible = true;
            this.btnEdit.Visible = false;
            this.btnSave.Visible = true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.panelTasks.Controls.Clear();
            this.Method = this.editCopy;
            this.Edited = true;
            this.Close();
        }
    }
}
