using ClassLib_Utilities;

namespace FragmentAnalyzer
{
    /// <summary>
    /// The tray selector of the main window: 003's CtrlSelectSamp384, with the row and column
    /// flags as plain arrays (one flag per row or column of a 96-well tray) and the one-argument
    /// row and column selection the main window uses.
    /// </summary>
    public class CtrlSelectSample3 : CtrlSelectSamp384
    {
        private bool[] selectedRows = new bool[8];

        /// <summary>
        /// The rows marked on the tray. The array handed out is filled from the marks, and flags
        /// set in it show once SelectRow(row) is called.
        /// </summary>
        public bool[] SelectedRows
        {
            get
            {
                for (int r = 0; r < this.selectedRows.Length && r < this.TotalRows; r++)
                {
                    this.selectedRows[r] = this.SelectRow_EvenOdd[r, 0];
                }
                return this.selectedRows;
            }
            set { this.selectedRows = value; }
        }

        public bool[] SelectedCols
        {
            set
            {
                for (int c = 0; c < value.Length && c < this.TotalCols; c++)
                {
                    this.SelectCol_EvenOdd[c, 0] = value[c];
                }
            }
        }

        /// <summary>
        /// Marks the rows flagged in SelectedRows and the given 1-based row.
        /// </summary>
        public void SelectRow(short row)
        {
            for (int r = 0; r < this.selectedRows.Length && r < this.TotalRows; r++)
            {
                this.SelectRow_EvenOdd[r, 0] = this.selectedRows[r];
            }
            this.SelectRow(row, this.SelCol);
        }

        /// <summary>
        /// Moves the selection to the given 1-based column of the selected row.
        /// </summary>
        public void SelectCol(short col)
        {
            this.SelectCol(this.SelRow, col);
        }
    }
}
