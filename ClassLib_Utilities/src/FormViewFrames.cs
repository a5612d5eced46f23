using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using ClassLib_Utilities.Charting;
using ClassLib_Utilities.Filters;
using Encoding = System.Text.Encoding;
using Application = System.Windows.Forms.Application;
using Point = System.Drawing.Point;
using PointF = System.Drawing.PointF;

namespace ClassLib_Utilities
{
    public partial class FormViewFrames : Form
    {
        #region Initialization
        private string rawFilePath = string.Empty;
        private string initPath;
        private ushort[] capLocations;
        private XYCursor[] blueCursors;
        private int capCount = 12;
        /// <summary>
        /// -1 means any capillary count is accepted at OK.
        /// </summary>
        private int fixedCapCount = -1;
        private Point ContextMousePos = new Point(0, 0);
        private clsRALMENEXRawFile clsRawData;
        /// <summary>
        /// True while this form changes rows or cursors itself.
        /// </summary>
        private bool dontUpdate;
        private int thresholdVal;
        private ToolStripMenuItem menuInsertCap;
        private ToolStripMenuItem menuDeleteCap;
        private ToolStripMenuItem menuZoomXY;
        private ToolStripMenuItem menuZoomX;
        private ToolStripMenuItem gridMenuDelete;
        private ToolStripMenuItem gridMenuInsert;
        private bool averagePixels;
        private bool updateTrack = true;
        private RawFileInfo rfi;


        public ushort[] CapLocations
        {
            get { return capLocations; }
        }

        public FormViewFrames()
        {
            InitializeComponent();
            CustomizeInit();
            fixedCapCount = -1;
            initPath = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar;
        }

        public FormViewFrames(string initial_file)
            : this()
        {
            // The open dialog starts in the given file's folder instead of the executable's.
            initPath = Path.GetDirectoryName(initial_file) + Path.DirectorySeparatorChar;
            ShowFileCapInfo(initial_file);
        }

        public FormViewFrames(byte[] initial_file, int capCount)
            : this()
        {
            fixedCapCount = capCount;
            ShowFileCapInfo(initial_file);
        }

        private void CustomizeInit()
        {
            // Create a new ToolStripMenuItem
            menuZoomXY = new ToolStripMenuItem();
            menuZoomXY.Name = "ZoomXY";
            menuZoomXY.Size = new System.Drawing.Size(154, 22);
            menuZoomXY.Text = "&Zoom XY";
            menuZoomXY.ToolTipText = "Zoom in on selected rectangle";
            // Set up the delegate to be executed when the item is clicked.
            menuZoomXY.Click += new EventHandler(menuZoomXY_Click);
            menuZoomX = new ToolStripMenuItem();
            menuZoomX.Name = "ZoomX";
            menuZoomX.Size = new System.Drawing.Size(154, 22);
            menuZoomX.Text = "Z&oom X axis";
            menuZoomX.ToolTipText = "Zoom the selected x axis range";
            // Set up the delegate to be executed when the item is clicked.
            menuZoomX.Click += new EventHandler(menuZoomX_Click);
            menuInsertCap = new ToolStripMenuItem();
            menuInsertCap.Name = "menuInsertCap";
            menuInsertCap.Size = new System.Drawing.Size(154, 22);
            menuInsertCap.Text = "&Insert capillary";
            menuInsertCap.ToolTipText = "Add a peak at the mouse position";
            // Set up the delegate to be executed when the item is clicked.
            menuInsertCap.Click += new EventHandler(menuInsertCap_Click);
            menuDeleteCap = new ToolStripMenuItem();
            menuDeleteCap.Name = "MenuDeleteCap";
            menuDeleteCap.Size = new System.Drawing.Size(154, 22);
            menuDeleteCap.Text = "&Delete capillary";
            menuDeleteCap.ToolTipText = "Removed the capillary at the mouse position.";
            menuDeleteCap.Click += new EventHandler(menuDeleteCap_Click);
            // The items are added to the graph's own right-click menu. Opening records where the
            // mouse was.
            graph1.contextMenuOpts.Items.AddRange(new ToolStripItem[] { menuZoomXY, menuZoomX, menuInsertCap, menuDeleteCap });
            graph1.contextMenuOpts.Opening += new CancelEventHandler(contextMenuStrip1_Opening);
        }
        #endregion

        private void btnOpen_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Raw Data Files|*.raw";
            openFileDialog1.Title = "Select a raw data file";
            openFileDialog1.InitialDirectory = initPath;
            if (openFileDialog1.ShowDialog() != DialogResult.Cancel)
            {
                ShowFileCapInfo(openFileDialog1.FileName);
            }
        }

        // ########## Non-Event Methods ##########

        private void ShowFileCapInfo(string fname, bool plotAverage = false)
        {
            try
            {
                Text = "Raw file: " + fname;
                // LIKE pattern matching any name ending in .raw. ExecuteScalar returns only the
                // first matching row.
                string rawRegex = "%.raw";
                // The extension test is case-sensitive, so only ".db3" takes the database path;
                // anything else is read as a raw file.
                if (Path.GetExtension(fname).Equals(".db3"))
                {
                    // No raw file path is kept for a database, so OK cannot save into a raw file
                    // opened before it.
                    rawFilePath = string.Empty;
                    using (SQLiteConnection conn = new SQLiteConnection("DataSource=" + fname +
                        ";Password=" + Properties.Resources.DatabasePassword))
                    {
                        conn.Open();
                        SQLiteCommand command = new SQLiteCommand(conn)
                        {
                            CommandText = "SELECT FileName FROM ResultsInfo WHERE FileName LIKE @rawRegex"
                        };
                        command.Parameters.AddWithValue("@rawRegex", rawRegex);
                        string rawFile = (string)command.ExecuteScalar();
                        command.Parameters.Clear();

                        command.CommandText = "SELECT FileData FROM ResultsInfo WHERE FileName = @rawFileName";
                        command.Parameters.AddWithValue("@rawFileName", rawFile);

                        byte[] raw;
                        raw = (byte[])command.ExecuteScalar();
                        // FileData holds the file as a string. It is decoded to text and converted
                        // back to bytes before parsing.
                        clsRawData = new clsRALMENEXRawFile(clsResultsDB.StringToByteArray(Encoding.Default.GetString(raw)));
                        conn.Close();
                    }
                }
                else
                {
                    rawFilePath = fname;
                    clsRawData = new clsRALMENEXRawFile(fname);
                }

                rfi = clsRawData.RawInfo;
                // Nothing is plotted or listed unless all three are present; the form then stays
                // blank without a message.
                if (rfi.initCapPoss != null && clsRawData.BaselineFilteredData != null && clsRawData.AverageIntensity != null)
                {
                    // Last valid frame index, since frames are counted from 0 along the first
                    // dimension.
                    int frames = rfi.RawData.GetLength(0) - 1;
                    numFrameNum.Maximum = frames;
                    trackBar1.Maximum = frames;
                    myPlotIntensity(rfi.RawData);
                    capLocations = new ushort[rfi.initCapPoss.Length];
                    capCount = rfi.initCapPoss.Length;
                    for (int i = 0; i < rfi.initCapPoss.Length; ++i)
                    {
                        capLocations[i] = (rfi.relocatedCapPos.Length == capCount) ? rfi.relocatedCapPos[i] : rfi.initCapPoss[i];
                    }
                    ShowCapLocations(capLocations);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Error loading capillaries from the raw data file.\n" + ex.Message,
                    "Capillary Alignment", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ShowFileCapInfo(byte[] raw)
        {
            try
            {
                clsRawData = new clsRALMENEXRawFile(raw);

                rfi = clsRawData.RawInfo;
                // The byte-array source needs at least two frames before anything is shown.
                if (rfi.RawData.GetLength(0) > 1 && rfi.initCapPoss != null && clsRawData.BaselineFilteredData != null)
                {
                    int frames = rfi.RawData.GetLength(0) - 1;
                    numFrameNum.Maximum = frames;
                    trackBar1.Maximum = frames;
                    myPlotIntensity(rfi.RawData);
                    capLocations = new ushort[rfi.initCapPoss.Length];
                    capCount = rfi.initCapPoss.Length;
                    for (int i = 0; i < rfi.initCapPoss.Length; ++i)
                    {
                        capLocations[i] = (rfi.relocatedCapPos.Length == capCount) ? rfi.relocatedCapPos[i] : rfi.initCapPoss[i];
                    }
                    ShowCapLocations(capLocations);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Error loading capillaries from the raw data file.\n" + ex.Message,
                    "Capillary Alignment", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PlotIntensity(double[] ydata)
        {
            double[] xdata = new double[ydata.Length];
            peaksPlot.ClearData();
            for (int i = 0; i < xdata.Length; ++i)
            {
                xdata[i] = i;
            }
            scatterPlot1.PlotXY(xdata, ydata);
        }

        private void myPlotIntensity(ushort[,] rawData)
        {
            // The current axis ranges are saved before replotting. Plotting can rescale the y
            // axis, which autoscales from the origin, so a zoomed view is restored afterwards and
            // survives frame changes.
            bool zoom = graph1.IsZoomed;
            Range xrange = graph1.XAxes[0].Range;
            Range yrange = graph1.YAxes[0].Range;
            double minX = xrange.Minimum;
            double minY = yrange.Minimum;
            double maxX = xrange.Maximum;
            double maxY = yrange.Maximum;
            int frame = (int)numFrameNum.Value;
            if (frame > rawData.GetLength(0)) frame = rawData.GetLength(0);
            int pixels = rawData.GetLength(1);
            double[] xdata = new double[pixels];
            double[] ydata = new double[pixels];
            peaksPlot.ClearData();
            for (int i = 0; i < xdata.Length; ++i)
            {
                xdata[i] = i;
                ydata[i] = rawData[frame, i];
            }
            scatterPlot1.PlotXY(xdata, ydata);
            if (zoom)
            {
                graph1.XAxes[0].Range = new Range(minX, maxX);
                graph1.YAxes[0].Range = new Range(minY, maxY);
            }
        }

        /// <summary>
        /// Found peaks replace all current positions. When none are found, only the markers are
        /// cleared and the previous positions stay.
        /// </summary>
        private void PlotPeaks(double[] ydata)
        {
            ushort[] pks = clsFiltUtils.findPeaks1D(ydata, thresholdVal);
            peaksPlot.ClearData();
            if (pks.Length > 0)
            {
                capLocations = new ushort[pks.Length];
                double[] xdata = new double[pks.Length];
                double[] ydata2 = new double[pks.Length];
                for (int i = 0; i < pks.Length; ++i)
                {
                    capLocations[i] = pks[i];
                    xdata[i] = pks[i];
                    // Markers are drawn 2 units above the peak height so the triangles sit just
                    // over the trace.
                    ydata2[i] = ydata[capLocations[i]] + 2;
                }
                peaksPlot.PlotXY(xdata, ydata2);
                ShowCapLocations(capLocations);
            }
        }

        private void ShowCapLocations(ushort[] caps)
        {
            // Suppresses the cursor-move and cell-changed handlers while rows and cursors are
            // rebuilt here, so programmatic changes are not read back as user edits.
            dontUpdate = true;
            graph1.Cursors.Clear();
            dataGridCapPos.Rows.Clear();
            blueCursors = new XYCursor[caps.Length];
            for (int i = 0; i < caps.Length; ++i)
            {
                object[] values = new object[2];
                values[0] = (i + 1).ToString();
                values[1] = caps[i].ToString();
                blueCursors[i] = new XYCursor
                {
                    HorizontalCrosshairMode = CursorCrosshairMode.None,
                    Plot = scatterPlot1,
                    PointSize = new Size(0, 0),
                    PointStyle = PointStyle.None,
                    SnapMode = CursorSnapMode.NearestPoint,
                    Color = Color.LightBlue,
                    XPosition = caps[i]
                };
                graph1.Cursors.Add(blueCursors[i]);
                dataGridCapPos.Rows.Add(values);
            }
            // Cursors.Clear above also removed the red threshold cursor, so it is added back last,
            // after the blue ones.
            graph1.Cursors.Add(thresCursor);
            dontUpdate = false;
            labStatus.Text = "Capillaries found: " + caps.Length;
        }


        /// <summary>
        /// Sorts positions ascending and rewrites grid row i and blue cursor i to match, so
        /// numbering follows position order after a drag or edit. Requires capLocations, the grid
        /// rows and blueCursors to have the same length, as ShowCapLocations leaves them.
        /// </summary>
        private void GetBlueCapsInOrder()
        {
            // Writing Cells[1].Value below raises CellValueChanged, whose handler calls back into
            // this method; the flag stops that loop.
            dontUpdate = true;
            // Make alignment consisten with muvariate order
            List<ushort> newAlign = capLocations.ToList();
            newAlign.Sort();
            for (int i = 0; i < capLocations.Length; ++i)
            {
                capLocations[i] = newAlign[i];
                dataGridCapPos.Rows[i].Cells[1].Value = newAlign[i];
                blueCursors[i].XPosition = newAlign[i];
            }
            dontUpdate = false;
        }

        private void btnOriginalLocations_Click(object sender, EventArgs e)
        {
            if (clsRawData != null)
            {
                RawFileInfo rfi = clsRawData.RawInfo;
                if (rfi.initCapPoss != null)
                {
                    capLocations = new ushort[rfi.initCapPoss.Length];
                    capCount = rfi.initCapPoss.Length;
                    for (int i = 0; i < rfi.initCapPoss.Length; ++i)
                    {
                        capLocations[i] = rfi.initCapPoss[i];
                    }
                    ShowCapLocations(capLocations);
                }
            }
        }

        private void insertCap(int xLoc)
        {
            List<ushort> newAlign = capLocations != null ? capLocations.ToList() : new List<ushort>();
            // Exact duplicates are refused. The list is re-sorted after the add, so the order
            // invariant holds.
            if (newAlign.Contains((ushort)xLoc))
            {
                MessageBox.Show("There is a capillary at that location");
                return;
            }

            newAlign.Add((ushort)xLoc);
            newAlign.Sort();
            capLocations = newAlign.ToArray();
            ShowCapLocations(capLocations);
        }

        /// <summary>
        /// Removes the capillary nearest xLoc, but only within 5 pixels. On a tie the earlier one
        /// wins, because the test is strict: with caps at 100 and 108, a click at 104 removes 100.
        /// </summary>
        private void deleteCap(int xLoc)
        {
            // Find closest peak
            int MAXDIST = 5;
            int ipos = -1;
            int minimum = MAXDIST + 1;
            int dist;
            List<ushort> newAlign = capLocations != null ? capLocations.ToList() : new List<ushort>();
            for (int i = 0; i < newAlign.Count; ++i)
            {
                dist = Math.Abs(xLoc - newAlign[i]);
                if ((dist <= MAXDIST) && (dist < minimum))
                {
                    minimum = dist;
                    ipos = i;
                }
            }
            if (ipos >= 0)
            {
                newAlign.RemoveAt(ipos);
                capLocations = newAlign.ToArray();
                ShowCapLocations(capLocations);
            } else
            {
                MessageBox.Show("No capillary at that location to remove.");
            }
        }

        /// <summary>
        /// Maps the stored screen position to an x data value using the plot's 0..1 virtual
        /// coordinates. For example, an x range of 0..1024 and a virtual X of 0.25 gives 256.
        /// Returns -1 when the point is outside the plot area.
        /// </summary>
        private int GetGraphMouseXPos()
        {
            Point ClientMousePos = graph1.PointToClient(ContextMousePos);
            PointF virtMousePos = graph1.PointToVirtual(ClientMousePos);
            int xPos = -1;
            double minRange = graph1.XAxes[0].Range.Minimum;
            double maxRange = graph1.XAxes[0].Range.Maximum;
            if (virtMousePos.X > 0 && virtMousePos.X < 1)
            {
                xPos = (int)(minRange + virtMousePos.X*(maxRange - minRange));
            }
            return xPos;
        }


        private void graph1_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e)
        {
            if (!dontUpdate)
            {
                if (e.Cursor == thresCursor)
                {
                    // The threshold is the red cursor's height, truncated to an int; PlotPeaks
                    // passes it to the peak finder.
                    thresholdVal = (int)thresCursor.YPosition;
                }
                else
                {
                    for (int i = 0; i < blueCursors.Length; ++i)
                    {
                        if (e.Cursor == blueCursors[i])
                        {
                            // Only the moved cursor's slot changes; the sort that follows
                            // renumbers it if it was dragged past a neighbour.
                            capLocations[i] = (ushort)blueCursors[i].XPosition;
                        }
                    }
                    GetBlueCapsInOrder();
                }
            }
        }

        private void btnNewLocation_Click(object sender, EventArgs e)
        {
            if (clsRawData == null)
            {
                return;
            }
            // Averaged intensity is used only when averagePixels is set; otherwise
            // baseline-filtered data is used.
            if (clsRawData.AverageIntensity != null && averagePixels)
            {
                PlotPeaks(clsRawData.AverageIntensity);
            }
            else if (clsRawData.BaselineFilteredData != null)
            {
                PlotPeaks(clsRawData.BaselineFilteredData);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // fixedCapCount is positive only when the form was built from bytes; -1 turns this
            // count check off. Bytes that failed to load leave no capillaries.
            if (fixedCapCount > 0 && (capLocations == null || fixedCapCount != capLocations.Length))
            {
                MessageBox.Show("Capillary count must = " + fixedCapCount);
                return;
            }

            // Saving happens only when a file was opened by path as .raw. A .db3 or
            // byte-array source leaves rawFilePath empty: nothing is saved, and the positions are
            // returned through CapLocations.
            if (rawFilePath != string.Empty && clsRawData != null)
            {
                clsRawData.SaveCapillaries(rawFilePath, capLocations);
                DialogResult = DialogResult.OK;
                Close();
            }
            else if (clsRawData != null)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        // ########## Event Handlers ##########

        #region Event Handlers for context menu
        private void menuZoomXY_Click(Object sender, EventArgs e)
        {
            graph1.ZoomOnSelectionAxes = ZoomAxesSelect.ZoomXY;
        }

        private void menuZoomX_Click(Object sender, EventArgs e)
        {
            graph1.ZoomOnSelectionAxes = ZoomAxesSelect.ZoomX;
        }

        private void menuInsertCap_Click(Object sender, EventArgs e)
        {
            int xpos = GetGraphMouseXPos();
            // A result of 0 is treated like -1, so pixel 0 cannot be chosen from the plot menu.
            if (xpos > 0)
            {
                labInfo.Text = " X = " + xpos;
                insertCap(xpos);
            }
        }

        private void menuDeleteCap_Click(Object sender, EventArgs e)
        {
            int xpos = GetGraphMouseXPos();
            if (xpos > 0)
            {
                deleteCap(xpos);
            }
        }

        private void contextMenuStrip1_Opening(Object sender, CancelEventArgs e)
        {
            // Captured when the menu opens, because by the time an item is clicked the mouse is
            // over the menu rather than the plot.
            ContextMousePos.X = Control.MousePosition.X;
            ContextMousePos.Y = Control.MousePosition.Y;
        }
        #endregion

        /// <summary>
        /// Picks a position for a new capillary after the selected row. With a next row, it uses
        /// the midpoint (100 and 140 give 120), or +2 if the next is not larger. On the last row it
        /// repeats the previous spacing (120 then 140 gives 160). A lone row gets +20. The result
        /// is clamped to 0..x-axis maximum.
        /// </summary>
        private void GridMenuInsertClick(object sender, EventArgs e)
        {
            int pos = dataGridCapPos.CurrentRow != null ? dataGridCapPos.CurrentRow.Index : -1;
            int newpos = 0;
            int maxpos = (int)scatterPlot1.XAxis.Range.Maximum;
            if (capLocations != null && pos >= 0 && pos < capLocations.Length)
            {
                if (pos+1 < capLocations.Length)
                {
                    if (capLocations[pos] < capLocations[pos + 1])
                    {
                        newpos = capLocations[pos] + (capLocations[pos + 1] - capLocations[pos]) / 2;
                    }
                    else
                    {
                        newpos = capLocations[pos] + 2;
                    }
                }
                else if (pos > 0)
                {
                    newpos = capLocations[pos] + Math.Abs(capLocations[pos] - capLocations[pos - 1]);
                }
                else
                {
                    newpos = capLocations[pos] + 20;
                }

                if (newpos < 0) newpos = 0;
                if (newpos > maxpos) newpos = maxpos;
                insertCap(newpos);
                // After the sorted insert, the row after the selection normally holds the new
                // capillary.
                if (pos + 1 < dataGridCapPos.Rows.Count)
                {
                    dataGridCapPos.Rows[pos + 1].Selected = true;
                }
            }
            else
            {
                MessageBox.Show("No row selected");
            }

        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            if (numFrameNum.Minimum <= trackBar1.Value && numFrameNum.Maximum >= trackBar1.Value)
            {
                // Stops ValueChanged from writing the same value back to the track bar while the
                // track bar drives the change.
                updateTrack = false;
                numFrameNum.Value = trackBar1.Value;
                updateTrack = true;
            }
        }

        private void numFrameNum_ValueChanged(object sender, EventArgs e)
        {
            if (updateTrack)
            {
                trackBar1.Value = (int)numFrameNum.Value;
            }
            // Replotting needs at least two frames.
            if (clsRawData != null && clsRawData.RawInfo.RawData.GetLength(0) > 1)
            {
                myPlotIntensity(clsRawData.RawInfo.RawData);
            }
        }

        private void GridMenuDeleteClick(object sender, EventArgs e)
        {
            int pos = dataGridCapPos.CurrentRow != null ? dataGridCapPos.CurrentRow.Index : -1;
            if (capLocations != null && pos >= 0 && pos < capLocations.Length)
            {
                // Deletes by the selected row's exact position, so deleteCap's nearest match is
                // that row. The same index is then reselected, which now holds the following
                // capillary.
                deleteCap(capLocations[pos]);
                if (pos < dataGridCapPos.Rows.Count)
                {
                    dataGridCapPos.Rows[pos].Selected = true;
                }
            }
        }

        private void DataGridCapPosCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Set the cell value in the list
            if (!dontUpdate)
            {
                int row = e.RowIndex;
                int value;
                int maxpos = (int) xAxis1.Range.Maximum;
                if (row >= 0 && e.ColumnIndex == 1 && row < capLocations.Length)
                {
                    if (int.TryParse(dataGridCapPos[e.ColumnIndex, e.RowIndex].Value.ToString(), out value))
                    {
                        // Accepts 1 up to the x-axis maximum, so 0 is rejected here as well. A
                        // valid edit triggers a re-sort, which can move the value to another row.
                        if (value > 0 && value <= maxpos)
                        {
                            capLocations[row] = (ushort)value;
                            GetBlueCapsInOrder();
                        } else
                        {
                            MessageBox.Show("Value out of range");
                        }
                    }
                }
            }
        }
    }
}
