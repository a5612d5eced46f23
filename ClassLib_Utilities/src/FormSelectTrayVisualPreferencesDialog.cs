using System;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Asks how the sample tray selector shows its trays. VisualChoiceBox lists the
    /// TabPreferences in value order, so its SelectedIndex is the chosen preference.
    /// </summary>
    public partial class FormSelectTrayVisualPreferencesDialog : Form
    {
        public FormSelectTrayVisualPreferencesDialog(TabPreferences current)
        {
            InitializeComponent();
            foreach (TabPreferences p in Enum.GetValues(typeof(TabPreferences)))
                VisualChoiceBox.Items.Add(p.ToString());
            VisualChoiceBox.SelectedIndex = (int)current;
        }
    }
}
