/*
 * A WinForms control that draws a sample tray (vials, 96-well or 384-well) over a tray bitmap and
 * lets the user pick wells by clicking. A click in pictureBox1 is turned into a 1-based row and
 * column, which go to Select or to the toggle methods. These update selRow/selCol and the
 * SelectRow_EvenOdd/SelectCol_EvenOdd flag arrays, then call Refresh so pictureBox1_Paint redraws
 * every well from that state. ShowSampleView sets the grid geometry and reallocates the flag
 * arrays for the current tray type. The tray number comes from the tray buttons or from the combo
 * box, depending on the TabPreferences applied by UseTabTraySelect. Color changes are written back
 * into the shared preferences object and announced through PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    public partial class CtrlSelectSamp384 : UserControl, INotifyPropertyChanged
    {
        public event EventHandler SampleSelected;
        public event EventHandler TrayVialSelected;
        public event EventHandler ClearedSelection;
        public event EventHandler TraySelected;
        public event EventHandler TrayNameExited;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Default grid for vials and 96-well trays; ShowSampleView switches it to 16 by 24 for
        /// 384-well trays.
        /// </summary>
        int totalRows = 8;
        int totalCols = 12;
        eTrayType trayType = eTrayType.e96Well;
        /// <summary>
        /// Selected row and column are 1-based. They start at -1, and ClearSelection sets them to
        /// 0, so any value below 1 means nothing is selected.
        /// </summary>
        int selRow = -1;
        int selCol = -1;
        /// <summary>
        /// Current tray number, 1-based. CheckTrayBtn maps it to one of the three tray colors.
        /// </summary>
        Int16 selTray = 1;
        Int16 totalTrays = 3;
        string trayName = String.Empty;
        bool selectByColumn;
        /// <summary>
        /// Pixel geometry of the wells: well N's left edge is Samp1X + (N-1)*SampStepX. For a
        /// 96-well tray, column 3 starts at 23 + 2*22 = 67. ShowSampleView overwrites all of these
        /// values.
        /// </summary>
        int Samp1X = 24;
        double SampStepX = 22;
        int SampWellDia = 16;
        int Samp1Y = 5;
        double SampStepY = 21;
        Color colorSelRows = Color.Red;
        Color fillColor = Color.White;
        Color tray1Color = Color.Black;
        Color tray2Color = Color.Black;
        Color tray3Color = Color.Black;
        /// <summary>
        /// Background area that pictureBox1_Paint fills with fillColor before it draws the wells.
        /// </summary>
        Rectangle trayRec = new Rectangle(19, 1, 270, 172);
        Bitmap bmpTray;

        #region "Variables used as part of dynamic tray color preferences"
        private TabPreferences _currentVisualPreferences;
        /// <summary>
        /// The setter raises PropertyChanged, named "CurrentVisualPreferences", and only when the
        /// value actually changes.
        /// </summary>
        public TabPreferences CurrentTabPreferences
        {
            set
            {
                if (value != _currentVisualPreferences)
                {
                    _currentVisualPreferences = value;
                    NotifyPropertyChanged("CurrentVisualPreferences");
                }
            }
            get { return this._currentVisualPreferences; }
        }
        public clsTrayVisualPreferences CurrentVisualPreferences { get; set; }

        #endregion

        /// <summary>
        /// Under NoTabsNoColor the selection color is the system HotTrack color; otherwise it is
        /// the fill color of the selected tray.
        /// </summary>
        public Color currentSelColor
        {
            get
            {
                if (CurrentTabPreferences == TabPreferences.NoTabsNoColor)
                {
                    return System.Drawing.SystemColors.HotTrack;
                }
                return fillColor;
            }
        }

        public Color ColorSelRows
        {
            get { return colorSelRows; }
            set { colorSelRows = value; }
        }

        public Int16 SelTray
        {
            get { return selTray; }
        }
        /// <summary>
        /// The setter stores the row without a range check and without repainting.
        /// </summary>
        public Int16 SelRow
        {
            get { return Convert.ToInt16(selRow); }
            set { selRow = value; }
        }

        /// <summary>
        /// Ctrl-click adds rows or columns to the selection.
        /// </summary>
        public bool CtrlSelectOn { get; set; } = true;

        public bool SelectByColumn
        {
            get { return selectByColumn; }
            set { selectByColumn = value; }
        }

        public Int16 SelCol
        {
            get { return Convert.ToInt16(selCol); }
        }
        /// <summary>
        /// Maps the selected row to a letter: selRow 1 gives 'A' (code 65), 8 gives 'H', and 16 on
        /// a 384 tray gives 'P'. It returns a space when selRow is 0 or -1.
        /// </summary>
        public char SelRowAH
        {
            get
            {
                int r = selRow - 1;
                char SelRow = ' ';
                if (r >= 0)
                    SelRow = Convert.ToChar(65 + r);
                return SelRow;
            }
        }

        /// <summary>
        /// Writing the text box raises TextChanged, which copies the same text back into trayName.
        /// </summary>
        public string TrayName
        {
            get { return trayName; }
            set { trayName = value; textTrayName.Text = trayName; }
        }

        /// <summary>
        /// ShowSampleView reallocates the flag arrays, so any multi-row or multi-column flags are
        /// lost, while selRow and selCol keep their old values.
        /// </summary>
        public eTrayType TrayType
        {
            get { return trayType; }
            set
            {
                trayType = value;
                ShowSampleView();
            }
        }
        /// <summary>
        /// Indexed [row or column index, parity]. On 384 trays the second index is the parity of
        /// the other axis (col &amp; 1 or row &amp; 1); on other trays only slot 0 is used.
        /// </summary>
        public bool[,] SelectRow_EvenOdd { get; set; }
        public bool[,] SelectCol_EvenOdd { get; set; }
        public int TotalRows { get { return totalRows; } }
        public int TotalCols { get { return totalCols; } }

        public CtrlSelectSamp384()
        {
            InitializeComponent();

            // override the default color scheme style
            this.BackColor = Color.White;

            // These are sized for the default 8 by 12 grid; ShowSampleView then reallocates them
            // for the current trayType.
            SelectRow_EvenOdd = new bool[totalRows, 2];
            SelectCol_EvenOdd = new bool[totalCols, 2];

            int h = pictureBox1.Height;
            int w = pictureBox1.Width;
            ShowSampleView();
            // Sets fillColor from the tray colors, which are still the black field defaults at
            // this point.
            CheckTrayBtn();
        }
        /// <summary>
        /// Routine that takes in three colors and sets the three 'button' colors to those three new colors.
        /// Routine used when preferences are changed on screen dynamically.
        /// </summary>
        /// <param name="newTray1Color">Color that representes the color of tray1</param>
        /// <param name="newTray2Color">Color that represents the color of tray2</param>
        /// <param name="newTray3Color">Color that represents the color of tray3</param>
        private void SetTrayAndTabColors(Color newTray1Color, Color newTray2Color, Color newTray3Color)
        {
            // Each button's text color comes from clsColorConverter.GetForeColor for that button's
            // back color. The stored fields are what CheckTrayBtn later reads.
            tray1Color = newTray1Color;
            tray2Color = newTray2Color;
            tray3Color = newTray3Color;

            btnTray1.BackColor = tray1Color;
            btnTray1.ForeColor = clsColorConverter.GetForeColor(tray1Color);
            btnTray2.BackColor = tray2Color;
            btnTray2.ForeColor = clsColorConverter.GetForeColor(tray2Color);
            btnTray3.BackColor = tray3Color;
            btnTray3.ForeColor = clsColorConverter.GetForeColor(tray3Color);
        }

        /// <summary>
        /// Applies a preferences object. NoTabsNoColor shows the tray combo box. The INIColors
        /// modes show the three tray buttons, colored from set A, B or C. Any other value uses set
        /// C but hides the color picker. A null argument throws at the first property read.
        /// </summary>
        public void UseTabTraySelect(clsTrayVisualPreferences incomingVisualPrefs)
        {
            CurrentVisualPreferences = incomingVisualPrefs;
            CurrentTabPreferences = incomingVisualPrefs.TabPreference;

            switch (CurrentTabPreferences)
            {
                case TabPreferences.NoTabsNoColor:
                    //hide all the colors, the color picker
                    this.btnTrayColorPicker.Visible = false;
                    this.comboTray.Visible = true;
                    this.labSampTray.Visible = true;
                    this.btnTray1.Visible = false;
                    this.btnTray2.Visible = false;
                    this.btnTray3.Visible = false;

                    //move combo selected index
                    if (selTray > 0)
                    {
                        // The combo box is made visible first because its SelectedIndexChanged
                        // handler ignores changes while comboTray.Visible is false. This index
                        // change can therefore set selTray and raise TraySelected.
                        comboTray.SelectedIndex = selTray - 1;
                    }

                    //redefine colors so that if any exterior routine refreshes
                    //the ctrl colors after the default preferences are processed, we know things are visible
                    SetTrayAndTabColors(Color.White, Color.White, Color.White);
                    break;
                case TabPreferences.INIColorsA:
                    //shutdown combo visibility
                    //make color a visible in UI, turn on color names
                    btnTrayColorPicker.Visible = true;
                    this.comboTray.Visible = false;
                    this.labSampTray.Visible = false;
                    this.btnTray1.Visible = true;
                    this.btnTray2.Visible = true;
                    this.btnTray3.Visible = true;
                    //grab the current set of colors as it should be defined in the visualColorPrefs
                    SetTrayAndTabColors(CurrentVisualPreferences.Tray1ColorA, CurrentVisualPreferences.Tray2ColorA, CurrentVisualPreferences.Tray3ColorA);
                    break;
                case TabPreferences.INIColorsB:
                    //shutdown combo visibility
                    //make color b visible in UI, turn on color names
                    this.btnTrayColorPicker.Visible = true;
                    this.comboTray.Visible = false;
                    this.labSampTray.Visible = false;
                    this.btnTray1.Visible = true;
                    this.btnTray2.Visible = true;
                    this.btnTray3.Visible = true;
                    //grab the current set of colors as it should be defined in the visualColorPrefs
                    SetTrayAndTabColors(CurrentVisualPreferences.Tray1ColorB, CurrentVisualPreferences.Tray2ColorB, CurrentVisualPreferences.Tray3ColorB);
                    break;
                case TabPreferences.INIColorsC:
                    //shutdown combo visibility
                    //make color c visible in UI, turn on color names
                    this.btnTrayColorPicker.Visible = true;
                    this.comboTray.Visible = false;
                    this.labSampTray.Visible = false;
                    this.btnTray1.Visible = true;
                    this.btnTray2.Visible = true;
                    this.btnTray3.Visible = true;
                    //grab the current set of colors as it should be defined in the visualColorPrefs
                    SetTrayAndTabColors(CurrentVisualPreferences.Tray1ColorC, CurrentVisualPreferences.Tray2ColorC, CurrentVisualPreferences.Tray3ColorC);
                    break;
                default:
                    //defaulting to INIColorC but making color button not visible, turn on color names
                    btnTrayColorPicker.Visible = false;
                    this.comboTray.Visible = false;
                    this.labSampTray.Visible = false;
                    this.btnTray1.Visible = true;
                    this.btnTray2.Visible = true;
                    this.btnTray3.Visible = true;
                    SetTrayAndTabColors(CurrentVisualPreferences.Tray1ColorC, CurrentVisualPreferences.Tray2ColorC, CurrentVisualPreferences.Tray3ColorC);
                    break;
            }
            //let the fill color be dependent upon the tray selection (1, 2 or 3)
            CheckTrayBtn();

        }

        /// <summary>
        /// Sets fillColor to the color of tray selTray and repaints. If selTray is outside 1 to 3,
        /// the current back color of btnTray1 is used.
        /// </summary>
        private void CheckTrayBtn()
        {
            Color theClr = btnTray1.BackColor;
            switch (selTray)
            {
                case 1:
                    theClr = this.tray1Color;
                    break;
                case 2:
                    theClr = this.tray2Color;
                    break;
                case 3:
                    theClr = this.tray3Color;
                    break;
            }
            this.fillColor = theClr;
            pictureBox1.Refresh();
        }

        /// <summary>
        /// Marks a 1-based row as selected; an out-of-range row is ignored. On 384 trays it marks
        /// every row of the same parity, but only under the clicked column's parity. For example,
        /// row 3 with column 5 sets indices 0, 2, ..., 14 in slot 1. The column itself is not
        /// range-checked.
        /// </summary>
        public void SelectRow(int row, int col)
        {
            if ((row > 0) && (row <= totalRows))
            {
                if (trayType == eTrayType.e384Well)
                {
                    int r = 0;
                    if ((row - 1) % 2 == 0)
                        r = 0;
                    else
                        r = 1;
                    for (int rr = r; rr < totalRows; rr += 2)
                    {
                        this.SelectRow_EvenOdd[rr, col & 1] = true;
                    }
                }
                else
                {
                    SelectRow_EvenOdd[row - 1, 0] = true;
                }
                pictureBox1.Refresh();
            }
        }

        /// <summary>
        /// Flips a single row flag for Ctrl-click. The currently selected row is skipped because it
        /// is already drawn from selRow. On 384 trays, only the flag for the clicked column's
        /// parity changes.
        /// </summary>
        public void ToggleSelectRow(int row, int col)
        {
            if ((row > 0) && (row <= totalRows) && (row != this.SelRow))
            {
                if (trayType == eTrayType.e384Well)
                {
                    SelectRow_EvenOdd[row - 1, col & 1] = !SelectRow_EvenOdd[row - 1, col & 1];
                }
                else
                {
                    SelectRow_EvenOdd[row - 1, 0] = !SelectRow_EvenOdd[row - 1, 0];
                }
                pictureBox1.Refresh();
            }
        }

        /// <summary>
        /// Column counterpart of SelectRow. On 384 trays it marks every column with the same parity
        /// as col, under slot row &amp; 1. Unlike SelectRow, it also moves selRow and selCol to the
        /// given well.
        /// </summary>
        public void SelectCol(int row, int col)
        {
            if ((col > 0) && (col <= totalCols))
            {
                if (trayType == eTrayType.e384Well)
                {
                    int r = 0;
                    if ((col - 1) % 2 == 0)
                        r = 0;
                    else
                        r = 1;
                    for (int rr = r; rr < totalCols; rr += 2)
                    {
                        SelectCol_EvenOdd[rr, row & 1] = true;
                    }
                }
                else
                {
                    SelectCol_EvenOdd[col - 1, 0] = true;
                }
                selRow = row; selCol = col;
                pictureBox1.Refresh();
            }
        }

        /// <summary>
        /// Flips a single column flag, skipping the selected column, with the same parity rule as
        /// ToggleSelectRow.
        /// </summary>
        public void ToggleSelectCol(int row, int col)
        {
            if ((col > 0) && (col <= totalCols) && (col != this.SelCol))
            {
                if (trayType == eTrayType.e384Well)
                {
                    SelectCol_EvenOdd[col - 1, row & 1] = !SelectCol_EvenOdd[col - 1, row & 1];
                }
                else
                {
                    SelectCol_EvenOdd[col - 1, 0] = !SelectCol_EvenOdd[col - 1, 0];
                }
                pictureBox1.Refresh();
            }
        }

        /// <summary>
        /// Rebuilds the combo box with "1" to newCount, clamps selTray to the new count, and
        /// disposes the tray buttons beyond it. Disposal cannot be undone, so a later call with a
        /// higher count does not bring the buttons back. With a count of 0, selTray becomes 0 and
        /// the combo index becomes -1.
        /// </summary>
        public void SetTrayCount(Int16 newCount)
        {
            totalTrays = newCount;
            comboTray.Items.Clear();
            for (int p = 0; p < totalTrays; p++)
                comboTray.Items.Add((p + 1).ToString());
            if (selTray > totalTrays)
                selTray = totalTrays;
            // Setting the index may raise SelectedIndexChanged, and with it TraySelected.
            comboTray.SelectedIndex = selTray - 1;

            switch (newCount)
            {
                case 1:
                    btnTray2.Dispose();
                    btnTray3.Dispose();
                    break;
                case 2:
                    btnTray3.Dispose();
                    break;
            }
        }

        /// <summary>
        /// Selects one well and raises SampleSelected. The column must be between 1 and totalCols.
        /// For vials, only the first and last rows (1 and 8) are accepted, so row 4 is ignored;
        /// other trays accept any row from 1 to totalRows. Earlier flags are cleared first, then
        /// SelectRow flags the new row, or all rows of its parity on 384 trays.
        /// </summary>
        public void Select(int row, int col)
        {
            if ((col > 0) && (col <= totalCols) && (((trayType == eTrayType.eVials) && ((row == 1) || (row == totalRows)))
                || ((trayType != eTrayType.eVials) && ((row > 0) && !(row > totalRows)))))
            {
                ClearSelection();
                selRow = row;
                selCol = col;
                SelectRow(row, col);
                pictureBox1.Refresh();
                if (SampleSelected != null)
                {
                    SampleSelected(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Moves the selected well without clearing earlier flags, without flagging a row and
        /// without raising SampleSelected; the validity rules are the same as in Select.
        /// </summary>
        public void SelectButDontFireEvent(int row, int col)
        {
            if ((col > 0) && (col <= totalCols) && (((trayType == eTrayType.eVials) && ((row == 1) || (row == totalRows)))
                || ((trayType != eTrayType.eVials) && ((row > 0) && !(row > totalRows)))))
            {
                selRow = row;
                selCol = col;
                pictureBox1.Refresh();
            }
        }

        /// <summary>
        /// Sets geometry, the tray bitmap and the state of the vial button for trayType. On 384
        /// trays the last column starts at 23 + 23*11 = 276. The vial button is disabled there
        /// because btnTrayVial_Click only switches between vials and 96-well. Reallocating the flag
        /// arrays clears every row and column flag.
        /// </summary>
        private void ShowSampleView()
        {
            if (trayType == eTrayType.e384Well)
            {
                totalRows = 16;
                totalCols = 24;
                Samp1X = 23;
                SampStepX = 11;
                SampWellDia = 8;
                Samp1Y = 8;
                SampStepY = 10;
                btnTrayVial.Enabled = false;
                btnTrayVial.Image = Properties.Resources._BtnVials21;
                bmpTray = ClassLib_Utilities.Properties.Resources.SampleTrayL384;
            }
            else
            {
                totalRows = 8;
                totalCols = 12;
                Samp1X = 23;
                SampStepX = 22;
                SampWellDia = 16;
                Samp1Y = 5;
                SampStepY = 21;
                btnTrayVial.Enabled = true;

                if (trayType == eTrayType.eVials)
                {
                    btnTrayVial.Image = ClassLib_Utilities.Properties.Resources._BtnTray21;
                    bmpTray = ClassLib_Utilities.Properties.Resources.SampleVialsL2;
                }
                else
                {
                    btnTrayVial.Image = ClassLib_Utilities.Properties.Resources._BtnVials21;
                    bmpTray = ClassLib_Utilities.Properties.Resources.SampleTrayL2;
                }
            }
            SelectRow_EvenOdd = new bool[totalRows, 2];
            SelectCol_EvenOdd = new bool[totalCols, 2];
            pictureBox1.Image = bmpTray;
        }

        private void CtrlSelectSample3_Load(object sender, EventArgs e)
        {
            // Runs again at load so that colors set after construction reach the background fill.
            CheckTrayBtn();
        }

        /// <summary>
        /// Redraws the tray from the selection state alone. The background is filled with
        /// fillColor, then every well is drawn as a circle: light gray if unselected, blue for the
        /// well at selRow/selCol, and red (or ColorSelRows for column selection on non-384 trays)
        /// for other selected wells.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            int e1Width = pictureBox1.Width; int e1Height = pictureBox1.Height;
            Graphics g = e.Graphics;
            Rectangle rec1 = trayRec;
            Rectangle rec2 = new Rectangle(0, 0, SampWellDia, SampWellDia);
            Pen p1 = new Pen(Color.Red, 1f);
            Pen p2 = new Pen(Color.Black, 1f);
            SolidBrush b1 = new SolidBrush(Color.Red);
            g.FillRectangle(new SolidBrush(fillColor), rec1);
            g.DrawRectangle(p2, new Rectangle(0, 0, e1Width - 1, e1Height - 1));
            int SampY = 0; int SampX = 0;
            for (int r = 0; r < totalRows; r++)
            {
                int r2 = 0;
                if (trayType == eTrayType.e384Well)
                {
                    // On 384 trays r2 is the parity of the 1-based row, e.g. r = 0 (row 1) gives
                    // 1. This matches the row & 1 slot written by SelectCol.
                    if ((r + 1) % 2 == 0)
                        r2 = 0;
                    else
                        r2 = 1;
                }
                // For example, row 3 of a 96-well tray is drawn at Y = 5 + 2*21 = 47.
                SampY = Samp1Y + (int)(r * SampStepY);
                for (int c = 0; c < totalCols; c++)
                {
                    int c2 = 0;
                    if (trayType == eTrayType.e384Well)
                    {
                        if ((c + 1) % 2 == 0)
                            c2 = 0;
                        else
                            c2 = 1;
                    }
                    b1.Color = Color.LightGray;      // # DEFAULT for unselected sample
                    if (selectByColumn)
                    {
                        // On 384 trays a flagged column is drawn only in rows with the same parity
                        // as SelRow. After ClearSelection sets SelRow to 0, only even rows would
                        // show.
                        if ((((c + 1) == SelCol) || SelectCol_EvenOdd[c, r2]) && ((trayType != eTrayType.e384Well) || ((SelRow & 1) == ((r + 1) & 1))))
                        {                                                                                       // FOR Entire Column selection
                            if ((c + 1) == SelCol)
                            {
                                if ((r + 1) == selRow)
                                    b1.Color = Color.Blue;                 // # Last User Selected Sample
                                else
                                {
                                    if (TrayType == eTrayType.e384Well)
                                        b1.Color = Color.Red;
                                    else
                                        b1.Color = this.colorSelRows;
                                }
                            }
                            else
                            {
                                if (TrayType == eTrayType.e384Well)
                                    b1.Color = Color.Red;
                                else
                                    b1.Color = this.colorSelRows;  // # A previous Sample in same Column as selected
                            }
                        }
                    }
                    else
                    {
                        if (((r + 1) == selRow) || (SelectRow_EvenOdd[r, c2]))     // FOR Entire Row selection
                        {
                            // On 384 trays a flagged row is drawn only in columns with the same
                            // parity as SelCol.
                            if (((trayType != eTrayType.e384Well) || ((SelCol & 1) == ((c + 1) & 1))))
                            {
                                if ((r + 1) == selRow)
                                {
                                    if ((c + 1) == selCol)
                                        b1.Color = Color.Blue;       // # Last User Selected Sample
                                    else
                                        b1.Color = Color.Red;           // # A previous Sample in the same Row as Selected
                                }
                                else
                                {
                                    b1.Color = Color.Red;          // # A previous Sample in the same Row as Selected
                                }
                            }
                        }
                    }
                    SampX = Samp1X + (int)(c * SampStepX);
                    rec2.X = SampX; rec2.Y = SampY;                 // SampY = SAMPLE One Y + sample offset
                    g.FillEllipse(b1, rec2);
                    g.DrawEllipse(p2, rec2);
                }
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // The hit area runs from the first well's corner to the far edge of the last well; for
            // a 96-well tray it is 11*22 + 16 = 258 pixels wide and 7*21 + 16 = 163 pixels high.
            Rectangle r = new Rectangle(Samp1X, Samp1Y, (int)((totalCols - 1) * SampStepX) + SampWellDia, (int)((totalRows - 1) * SampStepY) + SampWellDia);
            int w = r.Width; int h = r.Height;
            // Scales the click position into a 1-based column. For example, X = 100 gives 1 +
            // (77*12)/258 = 1 + 3 = 4. Integer division truncates toward zero, so a click up to
            // about 21 pixels left of the grid still maps to column 1.
            int s1 = (1 + ((e.X - r.X) * totalCols / w));
            int s2 = (1 + ((e.Y - r.Y) * totalRows / h));
            if ((s2 > 0) && (s2 <= totalRows) && (s1 > 0) && (s1 <= totalCols))
            {
                // Only Ctrl alone toggles; Ctrl with another modifier falls through to a plain
                // Select. Note the argument order: row comes first.
                if (CtrlSelectOn && Control.ModifierKeys == Keys.Control)
                {
                    if (SelectByColumn)
                        ToggleSelectCol(s2, s1);
                    else
                        ToggleSelectRow(s2, s1);
                }
                else
                    Select(s2, s1);
            }
        }

        /// <summary>
        /// Also used by btnTrayVial_Click, so a switch between vials and wells raises
        /// ClearedSelection too.
        /// </summary>
        private void btnClearSelect_Click(object sender, EventArgs e)
        {
            ClearSelection();
            pictureBox1.Refresh();
            if (ClearedSelection != null)
            {
                ClearedSelection(this, new EventArgs());
            }
        }

        /// <summary>
        /// Resets all flags and sets selRow/selCol to 0. It does not repaint, so callers must
        /// Refresh.
        /// </summary>
        public void ClearSelection()
        {
            for (int r = 0; r < totalRows; r++)
            {
                SelectRow_EvenOdd[r, 0] = false;
                SelectRow_EvenOdd[r, 1] = false;
            }
            for (int c = 0; c < totalCols; c++)
            {
                SelectCol_EvenOdd[c, 0] = false;
                SelectCol_EvenOdd[c, 1] = false;
            }
            selRow = 0; selCol = 0;
        }

        /// <summary>
        /// Switches between vials and 96-well by writing the field directly, which skips the
        /// TrayType setter. The clear runs before ShowSampleView, and ClearedSelection is raised
        /// before TrayVialSelected. 384-well trays ignore the click.
        /// </summary>
        private void btnTrayVial_Click(object sender, EventArgs e)
        {
            if (TrayType != eTrayType.e384Well)
            {
                if (trayType == eTrayType.eVials)
                    trayType = eTrayType.e96Well;
                else
                    if (trayType == eTrayType.e96Well)
                    trayType = eTrayType.eVials;
                btnClearSelect_Click(sender, e);
                ShowSampleView();
                if (this.TrayVialSelected != null)
                {
                    TrayVialSelected(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Shared by all three tray buttons, whose Tag holds "1", "2" or "3". If the parse fails,
        /// TryParse still writes 0 into selTray, but no repaint or event follows.
        /// </summary>
        private void btnTray1_Click(object sender, EventArgs e)
        {
            string tagValue = ((System.Windows.Forms.ToolStripButton)sender).Tag.ToString();
            if (Int16.TryParse(tagValue, out selTray))
            {
                CheckTrayBtn();
                if (TraySelected != null)
                {
                    TraySelected(this, new EventArgs());
                }
            }
        }

        private void comboTray_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes made while the combo box is hidden, such as those from SetTrayCount, are
            // ignored. Index 0 maps to tray 1.
            if (comboTray.Visible)
            {
                selTray = Convert.ToInt16(comboTray.SelectedIndex + 1);
                CheckTrayBtn();
                if (TraySelected != null)
                {
                    TraySelected(this, new EventArgs());
                }
            }
        } // comboTray_SelectedIndexChanged

        private void textTrayName_TextChanged(object sender, EventArgs e)
        {
            // Keeps trayName in step with each edit, not only when focus leaves the box.
            trayName = textTrayName.Text;
        }

        private void textTrayName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // These are the characters Windows does not allow in file names. Enter or line feed
            // instead tries to move focus to labTrayName.
            string illegal = "\\/<>|?:\"*";
            string eol = "\n\r";

            if (eol.IndexOf(e.KeyChar) >= 0)         // Check for any eol
            {
                labTrayName.Focus();
                return;
            }
            else if (illegal.IndexOf(e.KeyChar) >= 0)    // Check for filename chars
            {
                e.KeyChar = '\0';                 // Eat character
            }
        }

        /// <summary>
        /// Moving focus out of the box, including through Enter in the KeyPress handler, raises
        /// TrayNameExited so the host can read TrayName.
        /// </summary>
        private void textTrayName_Leave(object sender, EventArgs e)
        {
            if (TrayNameExited != null)
            {
                TrayNameExited(this, new EventArgs());
            }
        }
        /// <summary>
        /// The array order matches the eTrayType values 0, 1 and 2, so an index into it can be cast
        /// to eTrayType.
        /// </summary>
        public static readonly string[] TrayOptions = { "Vials", "96 Well", "384 Well" };

        public enum eTrayType
        {
            eVials = 0,
            e96Well = 1,
            e384Well = 2,
        };

        /// <summary>
        /// Opens the preference dialog and applies the chosen index if it lies between 0 and 3 and
        /// differs from the current preference. An index of -1, meaning nothing is chosen, is
        /// rejected. The index is cast straight to TabPreferences, so the dialog's list order must
        /// match that enum's numeric values.
        /// </summary>
        private void btnChangeVisualPreferences_Click(object sender, EventArgs e)
        {
            // should cause a form to popup and ask what you want to do
            FormSelectTrayVisualPreferencesDialog changeVisualPreferenceDialog = new FormSelectTrayVisualPreferencesDialog(CurrentTabPreferences);
            DialogResult popupResult = changeVisualPreferenceDialog.ShowDialog();

            if (DialogResult.OK == popupResult)
            {
                //Need to verify nothing changed and it is within range of 0 to 3
                int newVisualPreference = changeVisualPreferenceDialog.VisualChoiceBox.SelectedIndex;
                int lowerRangeCheck = 0;
                int upperRangeCheck = 3;
                int starterSetting = (int)this.CurrentTabPreferences;
                if ((newVisualPreference >= lowerRangeCheck) && (newVisualPreference <= upperRangeCheck))
                {
                    //redo the visual preferences object to reflect the new value
                    if (starterSetting != newVisualPreference)
                    {
                        // The value is stored on the shared object first because UseTabTraySelect
                        // reads TabPreference from it.
                        CurrentVisualPreferences.TabPreference = (TabPreferences)changeVisualPreferenceDialog.VisualChoiceBox.SelectedIndex;

                        //switch the control visual based upon the new preference
                        UseTabTraySelect(CurrentVisualPreferences);
                    }
                }
            }
        }


        /// <summary>
        /// Raises PropertyChanged only when at least one handler is attached.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Parses the stored preference name. Null and unknown strings fall to INIColorsC, so a bad
        /// setting does not throw.
        /// </summary>
        public static TabPreferences GetTrayVisualPreferencesFromString(string TrayVisPrefString)
        {
            switch (TrayVisPrefString)
            {
                case "NoTabsNoColor":
                    return TabPreferences.NoTabsNoColor;
                case "INIColorsA":
                    return TabPreferences.INIColorsA;
                case "INIColorsB":
                    return TabPreferences.INIColorsB;
                case "INIColorsC":
                    return TabPreferences.INIColorsC;
                default:
                    return TabPreferences.INIColorsC;
            }
        }

        /// <summary>
        /// Inverse of GetTrayVisualPreferencesFromString; any unnamed value is written as
        /// "INIColorsC", so a round trip always yields a valid name.
        /// </summary>
        public static string GetStringFromTrayVisualPreferences(TabPreferences tp)
        {
            switch (tp)
            {
                case TabPreferences.NoTabsNoColor:
                    return "NoTabsNoColor";
                case TabPreferences.INIColorsA:
                    return "INIColorsA";
                case TabPreferences.INIColorsB:
                    return "INIColorsB";
                case TabPreferences.INIColorsC:
                    return "INIColorsC";
                default:
                    return "INIColorsC";
            }
        }

        /// <summary>
        /// Replaces only the current tray's color, taken from a color dialog seeded with the
        /// current fill color. The other two trays keep their buttons' back colors. If selTray is
        /// outside 1 to 3, no color changes but the write-back still runs.
        /// </summary>
        private void btnTrayColorPicker_Click(object sender, EventArgs e)
        {
            ColorDialog ChooseTrayColorDlg = new ColorDialog();
            ChooseTrayColorDlg.FullOpen = true;
            ChooseTrayColorDlg.Color = this.fillColor;

            if (ChooseTrayColorDlg.ShowDialog() == DialogResult.OK)
            {
                switch (selTray)
                {
                    case 1:
                        SetTrayAndTabColors(ChooseTrayColorDlg.Color, btnTray2.BackColor, btnTray3.BackColor);
                        break;
                    case 2:
                        SetTrayAndTabColors(btnTray1.BackColor, ChooseTrayColorDlg.Color, btnTray3.BackColor);
                        break;
                    case 3:
                        SetTrayAndTabColors(btnTray1.BackColor, btnTray2.BackColor, ChooseTrayColorDlg.Color);
                        break;
                }
                this.CheckTrayBtn();
                this.WriteTrayColorConfigToINI();
            }
        }

        /// <summary>
        /// Copies the three buttons' colors into the A, B or C slot of the shared preferences
        /// object for the current mode. NoTabsNoColor writes nothing. Nothing here touches a file;
        /// the change reaches the host only through the shared object and the PropertyChanged
        /// notification, which is always raised. It always returns true.
        /// </summary>
        private bool WriteTrayColorConfigToINI()
        {
            switch (CurrentTabPreferences)
            {
                case TabPreferences.INIColorsA:
                    CurrentVisualPreferences.Tray1ColorA = btnTray1.BackColor;
                    CurrentVisualPreferences.Tray2ColorA = btnTray2.BackColor;
                    CurrentVisualPreferences.Tray3ColorA = btnTray3.BackColor;
                    break;
                case TabPreferences.INIColorsB:
                    CurrentVisualPreferences.Tray1ColorB = btnTray1.BackColor;
                    CurrentVisualPreferences.Tray2ColorB = btnTray2.BackColor;
                    CurrentVisualPreferences.Tray3ColorB = btnTray3.BackColor;
                    break;
                case TabPreferences.INIColorsC:
                    CurrentVisualPreferences.Tray1ColorC = btnTray1.BackColor;
                    CurrentVisualPreferences.Tray2ColorC = btnTray2.BackColor;
                    CurrentVisualPreferences.Tray3ColorC = btnTray3.BackColor;
                    break;
                default:
                    break;
            }


            NotifyPropertyChanged("CurrentVisualPreferences");
            return true;
        }
    }
}
