/*
 * Loads one-dimensional intensity data from a raw data file (or from raw data stored in an SQLite
 * .db3 file or passed as bytes), plots it, and lets the user edit the capillary positions along
 * it. The positions are kept in capLocations, and each one is mirrored by a light-blue cursor on
 * the graph and a row in the grid. Every edit path goes through the same steps: it changes
 * capLocations, then either rebuilds the cursors and grid with ShowCapLocations or sorts them in
 * place with GetBlueCapsInOrder. The dontUpdate flag stops the graph and grid event handlers from
 * feeding those rebuilds back into each other. OK writes the positions back to the raw file when a
 * file path is known and returns them through CapLocations.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using NationalInstruments.UI;
using System.Windows.Forms;
using ClassLib_Utilities.Filters;
using ClassLib_Utilities.Charting;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Show and edit the capillary positions of a raw data file
    /// </summary>
    public class FormReadCapPositions : Form
    {
        private string initPath;
        private string rawFilePath = string.Empty;
        /// <summary>
        /// Current capillary pixel positions, null until data is loaded or a capillary is inserted;
        /// blueCursors and the grid rows are indexed in parallel with it.
        /// </summary>
        private ushort[] capLocations = null;
        /// <summary>
        /// One cursor per entry of capLocations, at the same index; rebuilt by ShowCapLocations
        /// whenever the array length changes.
        /// </summary>
        private XYCursor[] blueCursors;
        private clsRALMENEXRawFile clsRawData;
        /// <summary>
        /// True while code is rewriting cursors or grid cells, so graph1_AfterMoveCursor and
        /// DataGridCapPosCellValueChanged ignore the events those writes raise.
        /// </summary>
        private bool dontUpdate = false;
        /// <summary>
        /// Peak threshold for PlotPeaks, taken from the red threshold cursor's Y position each time
        /// the user finishes moving it; 0 until then.
        /// </summary>
        private int thresholdVal;
        private int capCount = 12;         // actual expected number of capillaries
        private int fixedCapCount = -1;    // number of capillaries if not expected to changed
        /// <summary>
        /// Return the capillary locations
        /// </summary>
        public ushort[] CapLocations
        {
            get { return capLocations; }
        }
        /// <summary>
        /// Default capillary count is 12 (applies only when reading a raw file)
        /// </summary>
        public FormReadCapPositions()
        {
            // CustomizeInit must run after InitializeComponent because it adds items to graph1's
            // menu, which InitializeComponent creates.
            InitializeComponent();
            CustomizeInit();
            // A value of -1 (or any value of 0 or less) turns off the capillary count check in
            // btnOK_Click.
            fixedCapCount = -1;
            // Default folder for the Open dialog; overloads that receive a file replace it with
            // that file's folder.
            initPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath)
                       + System.IO.Path.DirectorySeparatorChar;
        }
        /// <summary>
        /// Get capillary locations from this raw file.
        /// </summary>
        /// <param name="initial_file">raw file</param>
        public FormReadCapPositions(string initial_file) : this()
        {
            // No fixed count is set here, so OK accepts any number of capillaries for this file.
            initPath = System.IO.Path.GetDirectoryName(initial_file)
                       + System.IO.Path.DirectorySeparatorChar;
            ShowFileCapInfo(initial_file);
        }
        /// <summary>
        /// Initialize with raw file data (as a byte array)
        /// </summary>
        /// <param name="initial_file">byte data from the database FileData field</param>
        /// <param name="capCount">number of capillaries</param>
        public FormReadCapPositions(byte[] initial_file, int capCount) : this()
        {
            fixedCapCount = capCount;
            ShowFileCapInfo(initial_file);
        }

        /// <summary>
        /// Initialize with raw file name
        /// </summary>
        /// <param name="initial_file">file name</param>
        /// <param name="capCount">number of capillaries</param>
        public FormReadCapPositions(string initial_file, int capCount, bool PlotAverage = false) : this()
        {
            // averagePixels is set before loading so that later peak searches use the same data
            // series that is plotted.
            averagePixels = PlotAverage;
            fixedCapCount = capCount;
            initPath = System.IO.Path.GetDirectoryName(initial_file)
                       + System.IO.Path.DirectorySeparatorChar;
            ShowFileCapInfo(initial_file, PlotAverage);
        }
        /// <summary>
        /// Screen position of the mouse when the graph menu opened; menu item handlers use it
        /// because by the time they run, the mouse is over the menu item instead.
        /// </summary>
        private Point ContextMousePos = new Point(0, 0);
        private ToolStripMenuItem menuInsertCap;
        private ToolStripMenuItem menuDeleteCap;
        private ToolStripMenuItem menuZoomXY;
        private ToolStripMenuItem menuZoomX;
        private bool averagePixels = false;

        /// <summary>
        /// Adds zoom and insert/delete items to the graph's own right-click menu and records the
        /// mouse position each time that menu opens.
        /// </summary>
        private void CustomizeInit()
        {
            // add a zoom menu for the plotted data
            menuZoomXY = new ToolStripMenuItem();
            menuZoomXY.Name = "ZoomXY";
            menuZoomXY.Size = new System.Drawing.Size(154, 22);
            menuZoomXY.Text = "&Zoom XY";
            menuZoomXY.ToolTipText = "Zoom in on selected rectangle";
            menuZoomXY.Click += new EventHandler(menuZoomXY_Click);

            menuZoomX = new ToolStripMenuItem();
            menuZoomX.Name = "ZoomX";
            menuZoomX.Size = new System.Drawing.Size(154, 22);
            menuZoomX.Text = "Z&oom X axis";
            menuZoomX.ToolTipText = "Zoom the selected x axis range";
            menuZoomX.Click += new EventHandler(menuZoomX_Click);

            menuInsertCap = new ToolStripMenuItem();
            menuInsertCap.Name = "menuInsertCap";
            menuInsertCap.Size = new System.Drawing.Size(154, 22);
            menuInsertCap.Text = "&Insert capillary";
            menuInsertCap.ToolTipText = "Add a peak at the mouse position";
            menuInsertCap.Click += new EventHandler(menuInsertCap_Click);

            menuDeleteCap = new ToolStripMenuItem();
            menuDeleteCap.Name = "MenuDeleteCap";
            menuDeleteCap.Size = new System.Drawing.Size(154, 22);
            menuDeleteCap.Text = "&Delete capillary";
            menuDeleteCap.ToolTipText = "Removed the capillary at the mouse position.";
            menuDeleteCap.Click += new EventHandler(menuDeleteCap_Click);

            graph1.contextMenuOpts.Items.AddRange(new ToolStripItem[] { menuZoomXY, menuZoomX, menuInsertCap, menuDeleteCap });
            graph1.contextMenuOpts.Opening += new System.ComponentModel.CancelEventHandler(contextMenuStrip1_Opening);
        }
        /// <summary>
        /// Any result other than Cancel loads the chosen file, which replaces the current data and
        /// positions.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Raw Data Files|*.raw";
            openFileDialog1.Title = "Select a raw data file";
            openFileDialog1.InitialDirectory = initPath;
            // Show the Dialog.
            // If the user clicked OK in the dialog,
            // then open the selected file.
            if (openFileDialog1.ShowDialog() != DialogResult.Cancel)
            {
                ShowFileCapInfo(openFileDialog1.FileName);
            }
        }
        /// <summary>
        /// Loads data either from a .db3 results database or from a raw file, plots it, and shows
        /// the stored positions. On any exception a message is shown and the form keeps whatever it
        /// showed before.
        /// </summary>
        private void ShowFileCapInfo(string fname, bool plotAverage = false)
        {
            try
            {
                this.Text = "Raw file: " + fname;
                // SQL LIKE pattern: % matches any prefix, so this picks a FileName ending in
                // ".raw".
                string rawFileRegex = @"%.raw";
                rawFilePath = fname;
                // The extension test is case-sensitive, so only a lower-case ".db3" takes the
                // database path; every other name is opened as a raw file.
                if (System.IO.Path.GetExtension(fname).Equals(".db3"))
                {
                    using (SQLiteConnection conn = new SQLiteConnection("DataSource=" + fname + ";Password=" +
                        Properties.Resources.DatabasePassword))
                    {
                        conn.Open();
                        var cmd = new SQLiteCommand(conn)
                        {
                            CommandText = "SELECT FileName FROM ResultsInfo WHERE FileName LIKE @rawRegex"
                        };
                        cmd.Parameters.AddWithValue("@rawRegex", rawFileRegex);
                        // ExecuteScalar returns only the first matching row, so when several raw
                        // files are stored, the first one returned is used.
                        string rawname = (string)cmd.ExecuteScalar();
                        cmd.Parameters.Clear();
                        cmd.CommandText = "SELECT FileData FROM ResultsInfo WHERE FileName = @rawFileName";
                        cmd.Parameters.AddWithValue("@rawFileName", rawname);
                        byte[] raw = (byte[])cmd.ExecuteScalar();
                        // The stored blob is read as text in the system default encoding and
                        // passed through clsResultsDB.StringToByteArray before the raw file parser
                        // sees it.
                        clsRawData = new clsRALMENEXRawFile(clsResultsDB.StringToByteArray(System.Text.Encoding.Default.GetString(raw)));
                        conn.Close();
                    }
                }
                else
                {
                    rawFilePath = fname;
                    clsRawData = new clsRALMENEXRawFile(fname);
                }
                RawFileInfo finfo = clsRawData.RawInfo;

                // If the file lacks initial positions or either data series, nothing is plotted
                // and the previous positions stay in place.
                if (finfo.initCapPoss != null && clsRawData.BaselineFilteredData != null && clsRawData.AverageIntensity != null)
                {
                    if (plotAverage)
                        PlotIntensity(clsRawData.AverageIntensity);
                    else
                        PlotIntensity(clsRawData.BaselineFilteredData);
                    capLocations = new ushort[finfo.initCapPoss.Length];
                    capCount = finfo.initCapPoss.Length;
                    for (int i = 0; i < finfo.initCapPoss.Length; i++)
                    {
                        // Relocated positions are used only when there are exactly as many as
                        // initial ones; e.g. 12 initial and 12 relocated gives the relocated set,
                        // while 12 initial and 0 relocated falls back to the initial set.
                        capLocations[i] = (finfo.relocatedCapPos.Length == capCount) ? finfo.relocatedCapPos[i] : finfo.initCapPoss[i];
                    }
                    ShowCapLocations(capLocations);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading capillaries from the raw data file.\n" + ex.Message, "Capillary Alignment",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Same as the path overload but for data already in memory: it always plots the
        /// baseline-filtered series and never sets rawFilePath.
        /// </summary>
        void ShowFileCapInfo(byte[] raw)
        {
            try
            {
                clsRawData = new clsRALMENEXRawFile(raw);
                RawFileInfo finfo = clsRawData.RawInfo;

                if (finfo.initCapPoss != null && clsRawData.BaselineFilteredData != null)
                {
                    PlotIntensity(clsRawData.BaselineFilteredData);
                    capLocations = new ushort[finfo.initCapPoss.Length];
                    capCount = finfo.initCapPoss.Length;
                    for (int i = 0; i < finfo.initCapPoss.Length; i++)
                    {
                        capLocations[i] = (finfo.relocatedCapPos.Length == capCount) ? finfo.relocatedCapPos[i] : finfo.initCapPoss[i];
                    }
                    ShowCapLocations(capLocations);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading capillaries from the raw data file.\n" + ex.Message, "Capillary Alignment",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Plot pixel intensities 
        /// </summary>
        /// <param name="ydata">intensity data</param>
        void PlotIntensity(double[] ydata)
        {
            // X values are the pixel indices 0..n-1, so a capillary position is directly an index
            // into the data.
            double[] x = new double[ydata.Length];
            // Old peak markers are cleared because they refer to the previously plotted data.
            peaksPlot.ClearData();
            for (int i = 0; i < x.Length; i++)
            {
                x[i] = i;
            }
            scatterPlot1.PlotXY(x, ydata);
        }
        /// <summary>
        /// Find the peaks above the threshold, mark them on the graph and use them as capillary positions
        /// </summary>
        /// <param name="ydata"></param>
        void PlotPeaks(double[] ydata)
        {
            // Peak indices come back as ushort and become the new capillary set; with no peaks,
            // the markers are cleared but capLocations is left unchanged.
            ushort[] caps = clsFiltUtils.findPeaks1D(ydata, thresholdVal);
            peaksPlot.ClearData();
            if (caps.Length > 0)
            {
                capLocations = new ushort[caps.Length];
                double[] x = new double[caps.Length];
                double[] xd = new double[caps.Length];
                double yval = 0.0;
                for (int i = 0; i < caps.Length; i++)
                {
                    capLocations[i] = caps[i];
                    x[i] = caps[i];
                    // Markers sit 2 units above each peak so the downward triangle points at it
                    // without covering it; e.g. a peak of 50 at pixel 310 gets a marker at (310,
                    // 52).
                    yval = ydata[capLocations[i]] + 2;
                    xd[i] = yval;
                }
                peaksPlot.PlotXY(x, xd);
                ShowCapLocations(capLocations);
            }
        }
        /// <summary>
        /// Show capillary positions on the graph. 
        /// Also show same positions in a grid that can be altered.
        /// Changes on the graph update the grid, changes in the grid update the graph.
        /// </summary>
        /// <param name="caps"></param>
        void ShowCapLocations(ushort[] caps)
        {
            // Clearing and re-adding cursors and rows raises move and cell events, which must be
            // ignored until the rebuild is done.
            dontUpdate = true;
            // Clearing removes the threshold cursor too, so it is added back after the blue
            // cursors.
            graph1.Cursors.Clear();
            dataGridCapPos.Rows.Clear();
            blueCursors = new XYCursor[caps.Length];
            for (int i = 0; i < caps.Length; i++)
            {
                object[] row = new object[2];
                row[0] = (i + 1).ToString();
                row[1] = caps[i].ToString();
                blueCursors[i] = new XYCursor();
                blueCursors[i].HorizontalCrosshairMode = CursorCrosshairMode.None;
                blueCursors[i].Plot = scatterPlot1;
                blueCursors[i].PointSize = new System.Drawing.Size(0, 0);
                blueCursors[i].PointStyle = PointStyle.None;
                blueCursors[i].SnapMode = CursorSnapMode.NearestPoint;
                blueCursors[i].Color = System.Drawing.Color.LightBlue;
                // SnapMode NearestPoint makes a dragged cursor land on a plotted pixel index, so
                // its X is a whole number that fits the ushort cast on move.
                blueCursors[i].XPosition = (double)caps[i];
                graph1.Cursors.Add(blueCursors[i]);
                dataGridCapPos.Rows.Add(row);
            }
            graph1.Cursors.Add(thresCursor);
            dontUpdate = false;
            labStatus.Text = "Capillaries found: " + caps.Length;
        }
        /// <summary>
        /// Order the graph cursors by position. This also alters the grid order.
        /// </summary>
        void GetBlueCapsInOrder()
        {
            // Sorts positions and rewrites them by index into the array, the grid cells and the
            // cursors; this needs all three to have the same length, which ShowCapLocations
            // guarantees. e.g. [100, 300, 200] becomes [100, 200, 300], so capillary 2 is now at
            // 200.
            dontUpdate = true;
            List<ushort> caps = capLocations.ToList();
            caps.Sort();
            for (int c = 0; c < capLocations.Length; c++)
            {
                capLocations[c] = caps[c];
                dataGridCapPos.Rows[c].Cells[1].Value = caps[c];
                blueCursors[c].XPosition = (double)caps[c];
            }
            dontUpdate = false;
        }
        /// <summary>
        /// Load the initial capillary positions from the file
        /// </summary>
        private void btnOriginalLocations_Click(object sender, EventArgs e)
        {
            // Goes back to the file's initial positions even when relocated ones exist.
            if (clsRawData != null)
            {
                RawFileInfo finfo = clsRawData.RawInfo;
                if (finfo.initCapPoss != null)
                {
                    capLocations = new ushort[finfo.initCapPoss.Length];
                    capCount = finfo.initCapPoss.Length;
                    for (int i = 0; i < finfo.initCapPoss.Length; i++)
                    {
                        capLocations[i] = finfo.initCapPoss[i];
                    }
                    ShowCapLocations(capLocations);
                }
            }
        }
        /// <summary>
        /// Insert a capillary position. This position must not exist already.
        /// </summary>
        /// <param name="xLoc"></param>
        void insertCap(int xLoc)
        {
            // With no positions yet, the new one starts an empty list, so a capillary can be added
            // before any are loaded.
            List<ushort> loclist = capLocations != null ? capLocations.ToList() : new List<ushort>();
            if (loclist.Contains( (ushort) xLoc))
            {
                MessageBox.Show("There is a capillary at that location");
                return;
            }
            loclist.Add((ushort)xLoc);
            // The list is kept sorted so grid row numbers follow pixel order.
            loclist.Sort();
            capLocations = loclist.ToArray();
            ShowCapLocations(capLocations);
        }
        /// <summary>
        /// Deletes a capillary if one is within 5 pixels
        /// </summary>
        /// <param name="xLoc"></param>
        void deleteCap(int xLoc)
        {
            // Picks the nearest position within 5 pixels; ties go to the earlier one because the
            // comparison is strict. e.g. xLoc 100 with caps at 96 and 103 gives distances 4 and 3,
            // so 103 is deleted.
            int maxError = 5;
            int capDelete = -1;
            // Starts one above the limit so that any distance up to 5 counts as a closer match.
            int error = maxError + 1;
            int x;
            List<ushort> loclist = capLocations != null ? capLocations.ToList() : new List<ushort>();
            for (int i = 0; i < loclist.Count; i++)
            {
                x = Math.Abs(xLoc - loclist[i]);
                if (x <= maxError)
                {
                    if (x < error)
                    {
                        error = x;
                        capDelete = i;
                    }
                }
            }
            if (capDelete >= 0)
            {
                loclist.RemoveAt(capDelete);
                capLocations = loclist.ToArray();
                ShowCapLocations(capLocations);
            }
            else
            {
                MessageBox.Show("No capillary at that location to remove.");
            }
        }
        /// <summary>
        /// Get the x location for the menu mouse position
        /// </summary>
        /// <returns></returns>
        int GetGraphMouseXPos()
        {
            // Converts the screen point to graph coordinates, then to the fraction of the plot
            // area used here as 0..1 across the X axis.
            Point mousePosition = graph1.PointToClient(ContextMousePos);
            PointF mouseXY = graph1.PointToVirtual(mousePosition);
            int xLoc = -1;
            double xmin = graph1.XAxes[0].Range.Minimum;
            double xmax = graph1.XAxes[0].Range.Maximum;
            // Outside the plot area it returns -1; callers also reject 0, so pixel 0 can't be
            // picked with the mouse.
            if (mouseXY.X > 0 && mouseXY.X < 1.0)
            {
                // Linear map of the fraction onto the visible X range; e.g. range 0..1000 with
                // fraction 0.25 gives 250, and after zooming to 200..400 the same fraction gives
                // 250 as well.
                xLoc = (int)(xmin + mouseXY.X * (xmax - xmin));
            }
            return xLoc;
        }
        /// <summary>
        /// When a cursor is moved on the graph and the change has been completed,
        /// update the grid, but make sure the grid is not updating the graph.
        /// </summary>
        private void graph1_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e)
        {
            // Moving the red cursor only sets the threshold; moving a blue cursor updates its
            // position and then re-sorts, so cursor indices keep following pixel order.
            if (dontUpdate == false)
            {
                if (e.Cursor == thresCursor)
                {
                    thresholdVal = (int)thresCursor.YPosition;
                    return;
                }
                for (int i = 0; i < blueCursors.Length; i++)
                {
                    if (e.Cursor == blueCursors[i])
                    {
                        capLocations[i] = (ushort)blueCursors[i].XPosition;
                    }
                }
                GetBlueCapsInOrder();
            }
        }
        /// <summary>
        /// Look for and show the capillary positions above the threshold
        /// </summary>
        private void btnNewLocation_Click(object sender, EventArgs e)
        {
            // The average intensity is searched only when the form was opened with PlotAverage;
            // otherwise, or when it is missing, the baseline-filtered data is used.
            if (clsRawData == null)
                return;
            if (clsRawData.AverageIntensity != null && averagePixels)
                PlotPeaks(clsRawData.AverageIntensity);
            else if (clsRawData.BaselineFilteredData != null)
                PlotPeaks(clsRawData.BaselineFilteredData);
        }
        /// <summary>
        /// Cancel out - no change.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves the file and CapLocations unchanged from the last save; any edits stay only
            // in this closed form.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// Save the capillary locations to the raw file, but only if the count matches
        /// the fixed capillary count where one is set.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A fixed count set by a constructor must match exactly; e.g. fixed 12 with 11
            // positions keeps the form open.
            if (fixedCapCount > 0 && fixedCapCount != capLocations.Length)
            {
                MessageBox.Show("Capillary count must = " + fixedCapCount);
                return;
            }
            // The byte-array constructor never sets rawFilePath, so in that case nothing is saved
            // and the positions are returned through CapLocations.
            if (rawFilePath != string.Empty && clsRawData != null)
            {
                // Writes the positions to the raw file or database that was loaded; rawFilePath
                // holds the .db3 path when that was the source.
                clsRawData.SaveCapillaries(rawFilePath, capLocations);
                DialogResult = DialogResult.OK;
                Close();
            }
            else if (rawFilePath == string.Empty && clsRawData != null)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        private void menuZoomXY_Click(object sender, EventArgs e)
        {
            // Only chooses which axes a drag-selection zooms; graph1.ZoomOnSelection starts as
            // false in InitializeComponent.
            graph1.ZoomOnSelectionAxes = ZoomAxesSelect.ZoomXY;
        }
        private void menuZoomX_Click(object sender, EventArgs e)
        {
            graph1.ZoomOnSelectionAxes = ZoomAxesSelect.ZoomX;
        }
        private void menuInsertCap_Click(object sender, EventArgs e)
        {
            // The position comes from where the menu was opened, not from where the item was
            // clicked.
            int xLoc = GetGraphMouseXPos();
            if (xLoc > 0)
            {
                // Shows the chosen pixel in the status bar before inserting, also when the insert
                // is rejected as a duplicate.
                labInfo.Text = " X = " + xLoc.ToString();
                insertCap(xLoc);
            }
        }
        private void menuDeleteCap_Click(object sender, EventArgs e)
        {
            // Values of 0 or less (outside the plot area) are ignored without a message.
            int xLoc = GetGraphMouseXPos();
            if (xLoc > 0)
            {
                deleteCap(xLoc);
            }
        }
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Control.MousePosition is in screen coordinates, which GetGraphMouseXPos converts
            // later.
            ContextMousePos.X = Control.MousePosition.X;
            ContextMousePos.Y = Control.MousePosition.Y;
        }
        /// <summary>
        /// Add a cusor/capillary position using the Insert option in the context menu.
        /// The new position is between the selected position and the one after it.
        /// If the row is the last position, the new one is just after it.
        /// </summary>
        private void GridMenuInsertClick(object sender, EventArgs e)
        {
            // -1 means no usable selection; it also covers capLocations being null, so the later
            // index checks never touch a null array.
            int rowIdx = (dataGridCapPos.CurrentRow != null && capLocations != null) ? dataGridCapPos.CurrentRow.Index : -1;
            int insertLoc = 0;
            // Inserted positions are clamped to the largest X value shown on the axis.
            int maxLoc = (int)scatterPlot1.XAxis.Range.Maximum;
            if (rowIdx >= 0 && rowIdx < capLocations.Length)
            {
                // find the next capillary
                if (rowIdx + 1 < capLocations.Length)
                {
                    // Midpoint between this row and the next; e.g. 100 and 140 give 120. If the
                    // next is not larger, it uses 2 past this row.
                    if (capLocations[rowIdx] < capLocations[rowIdx + 1])
                        insertLoc = capLocations[rowIdx] + (capLocations[rowIdx + 1] - capLocations[rowIdx]) / 2;
                    else
                        insertLoc = capLocations[rowIdx] + 2;
                }
                else if (rowIdx > 0)
                {
                    // For the last row it repeats the previous gap; e.g. 200 after 240 gives 280.
                    insertLoc = capLocations[rowIdx] + Math.Abs(capLocations[rowIdx] - capLocations[rowIdx - 1]);
                }
                else
                {
                    // A single capillary gets a new one 20 pixels after it.
                    insertLoc = capLocations[rowIdx] + 20;
                }
                if (insertLoc < 0) insertLoc = 0;
                if (insertLoc > maxLoc) insertLoc = maxLoc;
                // insertCap re-sorts and rebuilds the grid, so the new capillary ends up in the
                // row after the selected one, which is then selected.
                insertCap(insertLoc);
                // select the next row
                if (rowIdx + 1 < dataGridCapPos.Rows.Count)
                    dataGridCapPos.Rows[rowIdx + 1].Selected = true;
            }
            else
            {
                MessageBox.Show("No row selected");
            }
        }
        /// <summary>
        /// Delete capillary option on the grid context menu deletes the capillary of the selected row.
        /// </summary>
        private void GridMenuDeleteClick(object sender, EventArgs e)
        {
            int rowIdx = (dataGridCapPos.CurrentRow != null && capLocations != null) ? dataGridCapPos.CurrentRow.Index : -1;
            if (rowIdx >= 0 && rowIdx < capLocations.Length)
            {
                // Passing the exact stored position makes deleteCap match it at distance 0.
                deleteCap(capLocations[rowIdx]);
                // select the next row
                if (rowIdx < dataGridCapPos.Rows.Count)
                    dataGridCapPos.Rows[rowIdx].Selected = true;
            }
        }
        /// <summary>
        /// Change a capillary position in the grid number and update the graph.
        /// </summary>
        private void DataGridCapPosCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only edits to the position column of an existing row are used; text that doesn't
            // parse as a number is ignored without a message.
            if (dontUpdate == false)
            {
                int rowIdx = e.RowIndex;
                int x;
                int maxLoc = (int)xAxis1.Range.Maximum;
                if (rowIdx >= 0 && e.ColumnIndex == 1 && capLocations != null && rowIdx < capLocations.Length)
                {
                    if (Int32.TryParse(Convert.ToString(dataGridCapPos[e.ColumnIndex, e.RowIndex].Value), out x))
                    {
                        // Accepts 1 up to the X axis maximum; e.g. with data of 1024 pixels the
                        // axis runs 0..1023, so 1023 is allowed and 0 or 1024 is rejected.
                        if (x > 0 && x <= maxLoc)
                        {
                            capLocations[rowIdx] = (ushort)x;
                            // Re-sorting may move the edited value to another row; e.g. changing
                            // row 1 from 100 to 500 between 400 and 600 moves it down.
                            GetBlueCapsInOrder();
                        }
                        else
                            MessageBox.Show("Value out of range");
                    }
                }
            }
        }

        /// <summary>
        /// Owns the grid's context menu so Dispose releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem gridMenuDelete;
        private ToolStripMenuItem gridMenuInsert;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripButton btnNewLocation;
        private ToolStripButton btnOriginalLocations;
        private ToolStrip toolStrip1;
        private SplitContainer splitContainer1;
        private ToolStripButton btnOpen;
        private ToolStripButton btnOK;
        private ToolStripButton btnCancel;
        private Charting.Graph graph1;
        private ScatterPlot scatterPlot1;
        private XAxis xAxis1;
        private YAxis yAxis1;
        private GroupBox _gbCapLoc;
        private DataGridView dataGridCapPos;
        private DataGridViewTextBoxColumn ColCapNo;
        private DataGridViewTextBoxColumn ColCapPos;
        private OpenFileDialog openFileDialog1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel labStatus;
        private XYCursor thresCursor;
        private ScatterPlot peaksPlot;
        private ToolStripStatusLabel labInfo;

        /// <summary>
        /// Disposes the component container and then the form and its child controls through the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: toolbar, graph and grid split side by side, and status bar. The
        /// intensity and peak plots share one pair of axes so markers line up with the data, and
        /// the red threshold cursor is the graph's only cursor until positions are shown. Toolbar
        /// clicks, cursor moves and grid cell edits are wired to their handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            toolStrip1 = new ToolStrip();
            btnOpen = new ToolStripButton();
            btnOK = new ToolStripButton();
            btnCancel = new ToolStripButton();
            btnOriginalLocations = new ToolStripButton();
            btnNewLocation = new ToolStripButton();
            splitContainer1 = new SplitContainer();
            graph1 = new Charting.Graph();
            thresCursor = new XYCursor();
            scatterPlot1 = new ScatterPlot();
            xAxis1 = new XAxis();
            yAxis1 = new YAxis();
            peaksPlot = new ScatterPlot();
            _gbCapLoc = new GroupBox();
            dataGridCapPos = new DataGridView();
            ColCapNo = new DataGridViewTextBoxColumn();
            ColCapPos = new DataGridViewTextBoxColumn();
            contextMenuStrip2 = new ContextMenuStrip(components);
            gridMenuInsert = new ToolStripMenuItem();
            gridMenuDelete = new ToolStripMenuItem();
            openFileDialog1 = new OpenFileDialog();
            statusStrip1 = new StatusStrip();
            labStatus = new ToolStripStatusLabel();
            labInfo = new ToolStripStatusLabel();
            toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)graph1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)thresCursor).BeginInit();
            _gbCapLoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridCapPos).BeginInit();
            contextMenuStrip2.SuspendLayout();
            statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // toolStrip1
            toolStrip1.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnOpen, btnOK, btnCancel, btnOriginalLocations, btnNewLocation });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(1077, 25);
            toolStrip1.TabIndex = 0;
            toolStrip1.Text = "toolStrip1";
            // btnOpen
            btnOpen.Image = Properties.Resources.Open;
            btnOpen.ImageTransparentColor = Color.Blue;
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new Size(55, 22);
            btnOpen.Text = "Open";
            btnOpen.ToolTipText = "Open raw data file";
            btnOpen.Click += new EventHandler(btnOpen_Click);
            // btnOK
            btnOK.Image = Properties.Resources.Post;
            btnOK.ImageTransparentColor = Color.White;
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(41, 22);
            btnOK.Text = "Ok";
            btnOK.ToolTipText = "Save capillary positions and exit.";
            btnOK.Click += new EventHandler(btnOK_Click);
            // btnCancel
            btnCancel.Image = Properties.Resources.Cancel2;
            btnCancel.ImageTransparentColor = Color.White;
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(64, 22);
            btnCancel.Text = "Cancel";
            btnCancel.ToolTipText = "Exit without using this alignment.";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // btnOriginalLocations
            btnOriginalLocations.Image = Properties.Resources.AlignLoad;
            btnOriginalLocations.ImageTransparentColor = Color.White;
            btnOriginalLocations.Name = "btnOriginalLocations";
            btnOriginalLocations.Size = new Size(69, 22);
            btnOriginalLocations.Text = "Original";
            btnOriginalLocations.ToolTipText = "Load the original alignment.";
            btnOriginalLocations.Click += new EventHandler(btnOriginalLocations_Click);
            // btnNewLocation
            btnNewLocation.Image = Properties.Resources.AlignToPeaks;
            btnNewLocation.ImageTransparentColor = Color.White;
            btnNewLocation.Name = "btnNewLocation";
            btnNewLocation.Size = new Size(92, 22);
            btnNewLocation.Text = "Locate caps";
            btnNewLocation.Click += new EventHandler(btnNewLocation_Click);
            // splitContainer1
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel2;
            splitContainer1.Location = new Point(0, 25);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(graph1);
            splitContainer1.Panel2.Controls.Add(_gbCapLoc);
            splitContainer1.Size = new Size(1077, 488);
            splitContainer1.SplitterDistance = 815;
            splitContainer1.TabIndex = 1;
            // graph1
            graph1.Cursors.AddRange(new XYCursor[] { thresCursor });
            graph1.Dock = DockStyle.Fill;
            graph1.Location = new Point(0, 0);
            graph1.Name = "graph1";
            graph1.Plots.AddRange(new ScatterPlot[] { scatterPlot1, peaksPlot });
            graph1.RightMouseMenuEnabled = true;
            graph1.Size = new Size(815, 488);
            graph1.TabIndex = 0;
            graph1.UseColorGenerator = true;
            graph1.XAxes.AddRange(new XAxis[] { xAxis1 });
            graph1.YAxes.AddRange(new YAxis[] { yAxis1 });
            graph1.ZoomOnSelection = false;
            graph1.AfterMoveCursor += new AfterMoveXYCursorEventHandler(graph1_AfterMoveCursor);
            // thresCursor
            thresCursor.Color = Color.Red;
            thresCursor.Plot = scatterPlot1;
            thresCursor.PointStyle = PointStyle.None;
            thresCursor.VerticalCrosshairMode = CursorCrosshairMode.None;
            // scatterPlot1
            scatterPlot1.XAxis = xAxis1;
            scatterPlot1.YAxis = yAxis1;
            // xAxis1
            xAxis1.Mode = AxisMode.AutoScaleExact;
            // yAxis1
            yAxis1.Mode = AxisMode.AutoScaleVisibleLoose;
            // peaksPlot
            peaksPlot.LineStyle = LineStyle.None;
            peaksPlot.PointStyle = PointStyle.EmptyTriangleDown;
            peaksPlot.XAxis = xAxis1;
            peaksPlot.YAxis = yAxis1;
            // _gbCapLoc
            _gbCapLoc.Controls.Add(dataGridCapPos);
            _gbCapLoc.Dock = DockStyle.Fill;
            _gbCapLoc.Location = new Point(0, 0);
            _gbCapLoc.Name = "_gbCapLoc";
            _gbCapLoc.Size = new Size(258, 488);
            _gbCapLoc.TabIndex = 25;
            _gbCapLoc.TabStop = false;
            _gbCapLoc.Text = "Capillaries";
            // dataGridCapPos
            dataGridCapPos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridCapPos.Columns.AddRange(new DataGridViewColumn[] { ColCapNo, ColCapPos });
            dataGridCapPos.ContextMenuStrip = contextMenuStrip2;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("Roboto", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            dataGridCapPos.DefaultCellStyle = cellStyle;
            dataGridCapPos.Dock = DockStyle.Fill;
            dataGridCapPos.Location = new Point(3, 17);
            dataGridCapPos.MultiSelect = false;
            dataGridCapPos.Name = "dataGridCapPos";
            dataGridCapPos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridCapPos.Size = new Size(252, 468);
            dataGridCapPos.TabIndex = 0;
            dataGridCapPos.CellValueChanged += new DataGridViewCellEventHandler(DataGridCapPosCellValueChanged);
            // ColCapNo
            ColCapNo.HeaderText = "Cap #";
            ColCapNo.Name = "ColCapNo";
            ColCapNo.ReadOnly = true;
            ColCapNo.Width = 80;
            // ColCapPos
            ColCapPos.HeaderText = "Cap Position";
            ColCapPos.Name = "ColCapPos";
            // contextMenuStrip2
            contextMenuStrip2.Items.AddRange(new ToolStripItem[] { gridMenuInsert, gridMenuDelete });
            contextMenuStrip2.Name = "contextMenuStrip2";
            contextMenuStrip2.Size = new Size(155, 48);
            // gridMenuInsert
            gridMenuInsert.Name = "gridMenuInsert";
            gridMenuInsert.Size = new Size(154, 22);
            gridMenuInsert.Text = "&Insert capillary";
            gridMenuInsert.ToolTipText = "Insert a capillary after the selected capillary.";
            gridMenuInsert.Click += new EventHandler(GridMenuInsertClick);
            // gridMenuDelete
            gridMenuDelete.Name = "gridMenuDelete";
            gridMenuDelete.Size = new Size(154, 22);
            gridMenuDelete.Text = "&Delete capillary";
            gridMenuDelete.ToolTipText = "Delete the selected capillary.";
            gridMenuDelete.Click += new EventHandler(GridMenuDeleteClick);
            // openFileDialog1
            openFileDialog1.FileName = "openFileDialog1";
            // statusStrip1
            statusStrip1.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            statusStrip1.Items.AddRange(new ToolStripItem[] { labStatus, labInfo });
            statusStrip1.Location = new Point(0, 513);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(1077, 22);
            statusStrip1.TabIndex = 2;
            statusStrip1.Text = "statusStrip1";
            // labStatus
            labStatus.Name = "labStatus";
            labStatus.Size = new Size(112, 17);
            labStatus.Text = "Capillaries found: 0";
            // labInfo
            labInfo.Name = "labInfo";
            labInfo.Size = new Size(29, 17);
            labInfo.Text = "X=0";
            // FormReadCapPositions
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1077, 535);
            this.Controls.Add(splitContainer1);
            this.Controls.Add(statusStrip1);
            this.Controls.Add(toolStrip1);
            this.Font = new Font("Roboto", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "FormReadCapPositions";
            this.ShowIcon = false;
            this.Text = "View Capillaries";
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)graph1).EndInit();
            ((System.ComponentModel.ISupportInitialize)thresCursor).EndInit();
            _gbCapLoc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridCapPos).EndInit();
            contextMenuStrip2.ResumeLayout(false);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
