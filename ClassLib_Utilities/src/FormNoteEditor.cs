using System.Windows.Forms;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Edits a note. getNote returns the edited text after OK and the original text otherwise.
    /// </summary>
    public partial class FormNoteEditor : Form
    {
        private readonly string originalNote;

        public FormNoteEditor(string note)
        {
            InitializeComponent();
            originalNote = note ?? string.Empty;
            textNote.Text = originalNote;
        }

        public string getNote()
        {
            return DialogResult == DialogResult.OK ? textNote.Text : originalNote;
        }
    }
}
