namespace FragmentAnalyzer
{
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the barcode of a consumable kit. The caller writes the prompt into promptTextBox
    /// and reads barcodeEntryBox after OK.
    /// </summary>
    public partial class FormBarcodeEntry : Form
    {
        public FormBarcodeEntry()
        {
            this.InitializeComponent();
        }
    }
}
