namespace FragmentAnalyzer
{
    using System.Windows.Forms;
    using FragmentAnalyzer.MethodClasses;

    /// <summary>
    /// Asks which solution to prime with (the solutions of a conditioning method).
    /// </summary>
    public partial class FormGetSolution : Form
    {
        public FormGetSolution()
        {
            this.InitializeComponent();
            this.comboSolution.Items.AddRange(clsMethodCond.GelNames);
            this.comboSolution.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns the syringe valve port of the chosen solution, or -1 when none is chosen.
        /// </summary>
        public static int GetSolution()
        {
            using (FormGetSolution frm = new FormGetSolution())
            {
                if (frm.ShowDialog() == DialogResult.OK && frm.comboSolution.SelectedIndex >= 0)
                {
                    return clsMethodCond.GelPositions[frm.comboSolution.SelectedIndex];
                }
            }
            return -1;
        }
    }
}
