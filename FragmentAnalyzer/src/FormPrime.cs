namespace FragmentAnalyzer
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using FragmentAnalyzer.MethodClasses;

    /// <summary>
    /// Utilities > Prime: the solutions to prime with, their cycles and syringe rates. Each ticked
    /// solution becomes one prime task.
    /// </summary>
    public partial class FormPrime : Form
    {
        public FormPrime()
        {
            this.InitializeComponent();
            foreach (string name in clsMethodCond.GelNames)
            {
                this.listSolutions.Items.Add(name, false);
            }
            this.numFillRate.Value = C_Config.fillResRate;
            this.numEmptyRate.Value = C_Config.emptyResRate;
        }

        /// <summary>
        /// Returns the prime tasks, or null when the window is cancelled.
        /// </summary>
        public static List<ctrlTaskPrime> GetPurgeTask()
        {
            List<ctrlTaskPrime> tasks = null;
            using (FormPrime frm = new FormPrime())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    tasks = new List<ctrlTaskPrime>();
                    foreach (int idx in frm.listSolutions.CheckedIndices)
                    {
                        ctrlTaskPrime task = new ctrlTaskPrime();
                        task.SetParams((int)frm.numEmptyRate.Value, (int)frm.numFillRate.Value, (int)frm.numCycles.Value, clsMethodCond.GelPositions[idx]);
                        tasks.Add(task);
                    }
                }
            }
            return tasks;
        }
    }
}
