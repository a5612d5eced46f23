/*
 * Extends the National Instruments scatter graph with mouse-drag zoom, a "gel view" picture mode,
 * and a right-click options menu. A left drag inside the plot area records two points and draws a
 * selection rectangle. On release, a rightward drag zooms to the rectangle and a leftward drag
 * resets the zoom. In gel view mode, one or more plots are rendered as grayscale vertical bars
 * into a bitmap that replaces the plot area image and hides the plots. Zoom, pan, undo, reset,
 * axis-range changes and contrast threshold changes all re-render the visible gel views. Menu
 * items and keys drive the base class zoom, pan, undo and reset actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using ClassLib_Utilities.Charting;
using ClassLib_Utilities;

namespace ClassLib_Utilities.Charting
{
    /// <summary>
    /// Graph control whose mouse overrides share the drag fields below, and whose gel view methods
    /// share _GelViews, _GelViewsVisible and the contrast thresholds.
    /// </summary>
    public class Graph : NationalInstruments.UI.WindowsForms.ScatterGraph
    {
        /// <summary>
        /// Owns both context menus; Dispose only runs Cleanup when this is non-null.
        /// </summary>
        IContainer components;
        #region double-click zoom
        /// <summary>
        /// Client coordinates where the current drag started; set on mouse down or at the first
        /// in-bounds mouse move.
        /// </summary>
        Point _Point1 = Point.Empty;
        /// <summary>
        /// Client coordinates of the latest in-bounds mouse move during a drag.
        /// </summary>
        Point _Point2 = Point.Empty;
        /// <summary>
        /// Location of the last mouse down of any button; the contrast dialog opens here.
        /// </summary>
        Point _MLocAtClick = Point.Empty;
        /// <summary>
        /// Rectangle spanned by _Point1 and _Point2, used both for drawing and for zooming.
        /// </summary>
        Rectangle _SelectionRectangle = Rectangle.Empty;
        /// <summary>
        /// Plot area in client pixels, refreshed after every plot area draw; drag points must fall
        /// strictly inside it.
        /// </summary>
        Rectangle _SelectionRectangleBounds = Rectangle.Empty;
        /// <summary>
        /// True once _Point1 holds the start of the current drag; cleared after the selection is
        /// applied on mouse up.
        /// </summary>
        bool _Point1Set = false;
        /// <summary>
        /// True only when the current drag exceeds SelectionMinThresholdUnit on both axes, which is
        /// required before zoom or reset happens.
        /// </summary>
        bool _RegionSet = false;
        /// <summary>
        /// Effective zoom-on-selection flag; it is forced false while the interaction mode is not
        /// None or while a cursor drag is in progress.
        /// </summary>
        bool _ZoomOnSelection = false;
        /// <summary>
        /// The value last requested through ZoomOnSelection; used to restore _ZoomOnSelection when
        /// the mode returns to None.
        /// </summary>
        bool _ZoomOnSelectionValueSet = false;
        #endregion
        #region gel viewer - picture
        List<AxisMode> _xAxModePrev = new List<AxisMode>();
        List<AxisMode> _yAxModePrev = new List<AxisMode>();
        /// <summary>
        /// Every gel view added so far, in order of addition; _GelViewsVisible holds indexes into
        /// this list.
        /// </summary>
        List<GelView> _GelViews = new List<GelView>();
        /// <summary>
        /// Indexes into _GelViews of the views drawn by the last CreateGelView call; List.IndexOf
        /// returns the first match, so a view added twice maps to its first index.
        /// </summary>
        List<int> _GelViewsVisible = new List<int>();
        bool _OriginalPlotAreaImageSet;
        /// <summary>
        /// Plot area image captured at the first layout, restored when gel views are cleared.
        /// </summary>
        Image _OriginalPlotAreaImage;
        /// <summary>
        /// While true, the axis-range-changed overrides skip their gel view redraw during a zoom or
        /// reset started from a mouse selection.
        /// </summary>
        bool _IsZoomPanOrUndoneInProgress = false;
        bool _AxesModeSaved = false;
        bool isZoomed = false;
        #region gel view contrast control
        /// <summary>
        /// Full output grayscale span; its Interval (255) sets the scale of both the data mapping
        /// and the contrast stretch.
        /// </summary>
        readonly Range _GelViewGrayScaleRange = new Range(0, 255);
        /// <summary>
        /// Lower contrast threshold in gray levels; gray values below it are clamped up to it and
        /// then rendered black.
        /// </summary>
        int _GelViewContrastSelectedThresholdMin = 0;
        /// <summary>
        /// Upper contrast threshold in gray levels; values above it are clamped down to it and then
        /// rendered white.
        /// </summary>
        int _GelViewContrastSelectedThresholdMax = 255;
        /// <summary>
        /// Direction of the current drag: 0 if the two points are the same, 1 for right and up, 4
        /// for right and down, 2 for left and down, and 3 for left and up, in screen coordinates.
        /// </summary>
        int _SelectionVectorQuadrant = 0;
        #endregion gel view contrast control
        #endregion
        #region right mouse right-click contrast control
        /// <summary>
        /// Contrast menu with low and high threshold combo boxes; its handlers are below under the
        /// context menu handlers.
        /// </summary>
        private ContextMenuStrip _contextGraph;
        private ToolStripMenuItem _contextGraphMenuContrastLow;
        private ToolStripMenuItem _contextGraphMenuContrastHigh;
        private ToolStripComboBox _ContextLowCombo;
        private ToolStripComboBox _ContextHighCombo;
        private ToolStripSeparator _contextGraphSeparator1;
        private ToolStripMenuItem _contextGraphMenuExit;
        #endregion right mouse right-click contrast control
        #region right-mouse options
        /// <summary>
        /// Options menu shown on right-click when RightMouseMenuEnabled is true.
        /// </summary>
        private ContextMenuStrip _contextOptions;
        private ToolStripMenuItem MenuItemContrast;
        private ToolStripMenuItem MenuItemUndo;
        private ToolStripMenuItem MenuItemPan;
        private ToolStripMenuItem MenuItemZoom;
        private ToolStripMenuItem MenuItemZoomOut;
        private ToolStripMenuItem MenuItemCopy;
        private ToolStripMenuItem MenuItemHelp;
        #endregion right-mouse options
        /// <summary>
        /// InitializeComponent must run before InitializeComponentValues, because the second method
        /// attaches handlers to the menu items that the first method creates.
        /// </summary>
        public Graph() 
        {
            InitializeComponent();
            InitializeComponentValues();
            RightMouseMenuEnabled = true;
        }
        #region functions
        #region Dispose
        /// <summary>
        /// Unhooks the event handlers and disposes the menus, then runs the base dispose. If it is
        /// called from a thread other than the UI thread, the base dispose is queued onto the
        /// control's thread with BeginInvoke.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    Cleanup();
                    components.Dispose();
                }
            }
            
            if (this.InvokeRequired)
                this.BeginInvoke((MethodInvoker)delegate { base.Dispose(disposing); });
            else
                base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Getter returns the effective flag. The setter keeps a value only when the interaction
        /// mode is None; otherwise it forces the flag false and leaves the remembered request
        /// unchanged.
        /// </summary>
        [CategoryAttribute("Behavior"), DescriptionAttribute("Sets true if GraphInteractionModeDefault == GraphDefaultInteractionMode.None.\nIf set true, automatically zooms to Selection Region and unzooms based on start point and end point of selection"), DefaultValue(true)]
        public bool ZoomOnSelection
        {
            get { return _ZoomOnSelection; }
            set
            {
                #region check if none
                // Zoom-on-selection and the base class's own interaction modes both use left
                // drags, so only one of them can be active at a time.
                if (InteractionModeDefault == GraphDefaultInteractionMode.None)
                {
                    _ZoomOnSelection = value;
                    _ZoomOnSelectionValueSet = value;
                }
                else
                    _ZoomOnSelection = false;
                #endregion
            }
        }

        /// <summary>
        /// Chosen axes for a selection zoom; ZoomOnSelectionMethod widens the unchosen axis to the
        /// full virtual span 0..1.
        /// </summary>
        ZoomAxesSelect _ZoomOnSelectionAxes = ZoomAxesSelect.ZoomXY;
        [CategoryAttribute("Behavior"), DescriptionAttribute("If Zoom on selection is true, selects which axis to zoom on when Selection Region is set"), DefaultValue(typeof(ZoomAxesSelect), "ZoomXY")]
        /// <summary>
        /// If Zoom on selection is true, selects which axis to zoom on when Selection Region is set
        /// </summary>
        public ZoomAxesSelect ZoomOnSelectionAxes
        {
            get { return _ZoomOnSelectionAxes; }
            set
            {
                _ZoomOnSelectionAxes = value;
            }
        }

        /// <summary>
        /// Minimum drag size in virtual units on each axis, where the plot area spans 0 to 1. For
        /// example, with the default 0.02 on a 500 px wide plot area, the drag must cover more than
        /// 10 px horizontally.
        /// </summary>
        double _SelectionMinThresholdUnit = 0.02;
        [CategoryAttribute("Behavior"), DescriptionAttribute("Sets the minimum per unit value on X and Y axes to validate selection"), DefaultValue(0.02d)]
        /// <summary>
        /// Sets the minimum per unit value on X and Y axes to validate selection
        /// </summary>
        public double SelectionMinThresholdUnit
        {
            get { return _SelectionMinThresholdUnit; }
            set 
            {
                #region check param
                // Values outside the range (0, 1] are ignored, and the previous threshold is kept.
                if (value > 0 && value <= 1)
                {
                    _SelectionMinThresholdUnit = value;
                }
                #endregion
            }
        }
        #region Right Mouse Options
        
        /// <summary>
        /// Set true by the constructor; when false, OnMouseDown does not show the options menu on
        /// right-click.
        /// </summary>
        public bool RightMouseMenuEnabled { get; set; } 
            

        /// <summary>
        /// Exposes the options menu shown on right-click; OnMouseDown still toggles the original
        /// Contrast item, whichever menu is assigned.
        /// </summary>
        public ContextMenuStrip contextMenuOpts
        {
            get { return _contextOptions; }
            set { _contextOptions = value; }
        }

        /// <summary>
        /// Set by OnZoom and cleared by OnZoomPanUndone or OnZoomPanReset, so a single undo clears
        /// it even after several zooms.
        /// </summary>
        public bool IsZoomed { get { return isZoomed; } }  // turned on when a zoom is done, turned off when reset
        #endregion

        #region functions

        /// <summary>
        /// Initializes components; this method is called from the constructor
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._contextGraph = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._contextGraphMenuContrastLow = new System.Windows.Forms.ToolStripMenuItem();
            this._ContextLowCombo = new System.Windows.Forms.ToolStripComboBox();
            this._contextGraphMenuContrastHigh = new System.Windows.Forms.ToolStripMenuItem();
            this._ContextHighCombo = new System.Windows.Forms.ToolStripComboBox();
            this._contextGraphSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._contextGraphMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this._contextOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemPan = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemContrast = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom = new System.Windows.Forms.ToolStripMenuItem();
            this._contextGraph.SuspendLayout();
            this._contextOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // _contextGraph
            // 
            this._contextGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._contextGraphMenuContrastLow,
            this._contextGraphMenuContrastHigh,
            this._contextGraphSeparator1,
            this._contextGraphMenuExit});
            this._contextGraph.Name = "_contextGraph";
            this._contextGraph.Size = new System.Drawing.Size(171, 76);
            this._contextGraph.Closed += new ToolStripDropDownClosedEventHandler(ContextMenu_Closed);
            this._contextGraph.Opening += new System.ComponentModel.CancelEventHandler(_contextGraph_Opening);
            // 
            // _contextGraphMenuContrastLow
            // 
            this._contextGraphMenuContrastLow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._ContextLowCombo});
            this._contextGraphMenuContrastLow.Name = "_contextGraphMenuContrastLow";
            this._contextGraphMenuContrastLow.Size = new System.Drawing.Size(170, 22);
            this._contextGraphMenuContrastLow.Text = "Set Contrast Low";
            this._contextGraphMenuContrastLow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ContextLowCombo
            // 
            this._ContextLowCombo.BackColor = System.Drawing.SystemColors.Control;
            this._ContextLowCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._ContextLowCombo.Name = "_ContextLowCombo";
            this._ContextLowCombo.Size = new System.Drawing.Size(121, 23);
            // 
            // _contextGraphMenuContrastHigh
            // 
            this._contextGraphMenuContrastHigh.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._ContextHighCombo});
            this._contextGraphMenuContrastHigh.Name = "_contextGraphMenuContrastHigh";
            this._contextGraphMenuContrastHigh.Size = new System.Drawing.Size(170, 22);
            this._contextGraphMenuContrastHigh.Text = "Set Contrast High";
            this._contextGraphMenuContrastHigh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ContextHighCombo
            // 
            this._ContextHighCombo.BackColor = System.Drawing.SystemColors.Control;
            this._ContextHighCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._ContextHighCombo.Name = "_ContextHighCombo";
            this._ContextHighCombo.Size = new System.Drawing.Size(121, 23);
            // 
            // _contextGraphSeparator1
            // 
            this._contextGraphSeparator1.Name = "_contextGraphSeparator1";
            this._contextGraphSeparator1.Size = new System.Drawing.Size(167, 6);
            // 
            // _contextGraphMenuExit
            // 
            this._contextGraphMenuExit.Name = "_contextGraphMenuExit";
            this._contextGraphMenuExit.Size = new System.Drawing.Size(170, 22);
            this._contextGraphMenuExit.Text = "Done";
            // 
            // MenuItemCopy
            // 
            this.MenuItemCopy.AutoToolTip = true;
            this.MenuItemCopy.Name = "MenuItemCopy";
            this.MenuItemCopy.Size = new System.Drawing.Size(138, 22);
            this.MenuItemCopy.Text = "Copy Chart";
            // 
            // _contextOptions
            // 
            this._contextOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemUndo,
            this.MenuItemPan,
            this.MenuItemZoom,
            this.MenuItemZoomOut,
            this.MenuItemCopy,
            this.MenuItemContrast,
            this.MenuItemHelp});
            this._contextOptions.Name = "_contextOptions";
            this._contextOptions.Size = new System.Drawing.Size(139, 114);
            // 
            // MenuItemUndo
            // 
            this.MenuItemUndo.Name = "MenuItemUndo";
            this.MenuItemUndo.Size = new System.Drawing.Size(138, 22);
            this.MenuItemUndo.Text = "Undo";
            this.MenuItemUndo.ToolTipText = "Undo zoom or pan";
            // 
            // MenuItemHelp
            // 
            this.MenuItemHelp.Name = "MenuItemHelp";
            this.MenuItemHelp.Size = new System.Drawing.Size(138, 22);
            this.MenuItemHelp.Text = "Help";
            this.MenuItemHelp.ToolTipText = "How to use this graph";
            // 
            // MenuItemContrast
            // 
            this.MenuItemContrast.Name = "MenuItemContrast";
            this.MenuItemContrast.Size = new System.Drawing.Size(138, 22);
            this.MenuItemContrast.Text = "Set Contrast";
            // 
            // MenuItemPan
            // 
            this.MenuItemPan.CheckOnClick = true;
            this.MenuItemPan.Name = "MenuItemPan";
            this.MenuItemPan.Size = new System.Drawing.Size(138, 22);
            this.MenuItemPan.Text = "&Pan";
            this.MenuItemPan.ToolTipText = "Toggle pan mode";
            // 
            // MenuItemZoomOut
            // 
            this.MenuItemZoomOut.Name = "MenuItemZoomOut";
            this.MenuItemZoomOut.Size = new System.Drawing.Size(138, 22);
            this.MenuItemZoomOut.Text = "Zoom Out";
            // 
            // MenuItemZoom
            // 
            this.MenuItemZoom.CheckOnClick = true;
            this.MenuItemZoom.Name = "MenuItemZoom";
            this.MenuItemZoom.Size = new System.Drawing.Size(138, 22);
            this.MenuItemZoom.Text = "Zoom";
            this._contextGraph.ResumeLayout(false);
            this._contextOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Cleans up events
        /// </summary>
        private void Cleanup()
        {
            // Detaches the handlers attached in InitializeComponentValues, plus the Closed and
            // Opening handlers attached in InitializeComponent.
            _contextGraph.Closed -= new ToolStripDropDownClosedEventHandler(ContextMenu_Closed);
            _contextGraph.Opening -= new System.ComponentModel.CancelEventHandler(_contextGraph_Opening);
            _contextGraphMenuContrastLow.DropDownClosed -= new EventHandler(_contextGraphMenuContrastLow_DropDownClosed);
            _contextGraphMenuContrastHigh.DropDownClosed -= new EventHandler(_contextGraphMenuContrastHigh_DropDownClosed);
            _contextGraphMenuContrastLow.DropDownOpening -= new EventHandler(_contextGraphMenuContrastLow_DropDownOpening);
            _contextGraphMenuContrastHigh.DropDownOpening -= new EventHandler(_contextGraphMenuContrastHigh_DropDownOpening);
            _contextGraphMenuExit.Click -= new System.EventHandler(this._contextGraphMenuExit_Click);
            MenuItemZoomOut.Click -= new System.EventHandler(MenuItemZoomOut_Click);
            MenuItemZoomOut.Click -= new System.EventHandler(MenuItemZoomOut_Click);
            MenuItemZoomOut.Click -= new System.EventHandler(MenuItemZoomOut_Click);
            MenuItemCopy.Click -= new System.EventHandler(MenuItemCopy_Click);
            MenuItemContrast.Click -= new System.EventHandler(this.MenuItemContrast_Click);
            MenuItemZoom.Click -= new System.EventHandler(MenuItemZoom_Click);
            MenuItemPan.Click -= new System.EventHandler(MenuItemPan_Click);
            MenuItemUndo.Click -= new System.EventHandler(MenuItemUndo_Click);
            MenuItemHelp.Click -= new System.EventHandler(this.MenuItemHelp_Click);
            this.KeyDown -= new System.Windows.Forms.KeyEventHandler(Graph_KeyDown);
        }

        /// <summary>
        /// Sets Component (Event Handlers) after initializestrings have been loaded
        /// </summary>
        private void InitializeComponentValues()
        {
            // Hooks the contrast menu, options menu and keyboard handlers; Cleanup removes the
            // same set during disposal.
            _contextGraphMenuContrastLow.DropDownClosed += new EventHandler(_contextGraphMenuContrastLow_DropDownClosed);
            _contextGraphMenuContrastHigh.DropDownClosed += new EventHandler(_contextGraphMenuContrastHigh_DropDownClosed);
            _contextGraphMenuContrastLow.DropDownOpening += new EventHandler(_contextGraphMenuContrastLow_DropDownOpening);
            _contextGraphMenuContrastHigh.DropDownOpening += new EventHandler(_contextGraphMenuContrastHigh_DropDownOpening);
            _contextGraphMenuExit.Click += new System.EventHandler(this._contextGraphMenuExit_Click);
            MenuItemZoomOut.Click += new System.EventHandler(MenuItemZoomOut_Click);
            MenuItemCopy.Click += new System.EventHandler(MenuItemCopy_Click);
            MenuItemContrast.Click += new System.EventHandler(this.MenuItemContrast_Click);
            MenuItemZoom.Click += new System.EventHandler(MenuItemZoom_Click);
            MenuItemPan.Click += new System.EventHandler(MenuItemPan_Click);
            MenuItemUndo.Click += new System.EventHandler(MenuItemUndo_Click);
            MenuItemHelp.Click += new System.EventHandler(this.MenuItemHelp_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(Graph_KeyDown);
        }

        /// <summary>
        /// Returns true if Axes' are set to the original size and false if they have been altered
        /// </summary>
        /// <returns></returns>
        public bool isGraphOrigSize()
        {
            // Reports the original size as long as _AxesModeSaved is false.
            return !(_AxesModeSaved);
        }

        /// <summary>
        /// Checks if plot's visible area is fully auto-scaled with a given tolerance
        /// </summary>
        public bool IsScatterPlotAutoScaledExact(ScatterPlot plot, double tolerance)
        {
            // Compares each axis end with the plot's data minimum or maximum and stops at the
            // first gap larger than |tolerance|. For example, X range 0..10 with data 0.05..10 and
            // tolerance 0.1 gives true. Empty data makes the LINQ Min or Max call throw.
            bool IsAutoScaled = true;
            if (Math.Abs(plot.XAxis.Range.Minimum - plot.GetXData().Min()) > Math.Abs(tolerance))
                IsAutoScaled = false;
            else if (Math.Abs(plot.XAxis.Range.Maximum - plot.GetXData().Max()) > Math.Abs(tolerance))
                IsAutoScaled = false;
            else if (Math.Abs(plot.YAxis.Range.Minimum - plot.GetYData().Min()) > Math.Abs(tolerance))
                IsAutoScaled = false;
            else if (Math.Abs(plot.YAxis.Range.Maximum - plot.GetYData().Max()) > Math.Abs(tolerance))
                IsAutoScaled = false;
            return IsAutoScaled;
        }

        /// <summary>
        /// Sets _RegionSet to true of selection is in _SelectionRectangleBounds and false if not;
        /// This is useful to setting selection to non-null in case the selected point is
        /// outside of the plot's area
        /// </summary>
        /// <param name="PointLocation">Point to be checked to see if it is within _SelectionRectangleBounds</param>
        /// <returns></returns>
        protected bool IsSelectedPointWithinBounds(Point PointLocation)
        {
            // Strict comparisons count a point on the plot area edge as outside. Before the first
            // plot area draw the bounds are empty, so no point is inside.
            bool IsWithinSixRectangleBounds = false;   //plot area bounds
            try
            {
                if (PointLocation.X > _SelectionRectangleBounds.Left &&
                    PointLocation.X < _SelectionRectangleBounds.Right &&
                    PointLocation.Y > _SelectionRectangleBounds.Top &&
                    PointLocation.Y < _SelectionRectangleBounds.Bottom)
                {
                    IsWithinSixRectangleBounds = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("IsSelectedPointWithinInnerPlotRegion Error: " + ex.Message, ex);
            }
            return IsWithinSixRectangleBounds;
        }

        /// <summary>
        /// Sets a rectangle from either 2 given points or the mouse's and the last recorded selection's point and sets the mouse's last recorded
        /// selection point at pt2 or the last selection point
        /// </summary>
        /// <param name="pt1">Optional: Used to specify the first point from which the rectangle is generated; contains X and Y</param>
        /// <param name="pt2">Optional: Used to specify the first point from which the rectangle is generated; contains X and Y</param>
        /// <return>Union rectangle</return>
        public void SetSelectionRectangle(Point pt1, Point pt2)
        {
            // The rectangle is built from the _Point1 and _Point2 fields, which OnMouseMove
            // updates just before calling. Its top-left is the smaller X and the smaller Y of the
            // two points. For example, (100,50) to (200,120) gives location (100,50), size 100x70,
            // and quadrant 4.
            int r_width = Math.Abs(_Point1.X - _Point2.X);
            int r_height = Math.Abs(_Point1.Y - _Point2.Y);
            Point _SelectionLocation;
            _SelectionLocation = new Point(0, 0);
            bool _firstIsRight = false;
            bool _firstIsDown = false;
            // Virtual coordinates make the size test independent of the control's pixel size.
            PointF _virtualPoint1 = PointToVirtual(_Point1), _virtualPoint2 = PointToVirtual(_Point2);

            #region check order
            if (_Point1.X < _Point2.X)
            {
                _SelectionLocation.X = _Point1.X;
                _firstIsRight = true;
            }
            else
                _SelectionLocation.X = _Point2.X;
            if (_Point1.Y < _Point2.Y)
            {
                _SelectionLocation.Y = _Point1.Y;
                _firstIsDown = true;
            }
            else
                _SelectionLocation.Y = _Point2.Y;

            // In screen coordinates Y grows downward, so _firstIsDown means the drag went down;
            // only the horizontal direction decides between zoom and reset.
            if (_Point2 == _Point1)
            {
                _SelectionVectorQuadrant = 0;
            }
            else if (_firstIsRight)
            {
                if (_firstIsDown)
                    _SelectionVectorQuadrant = 4;
                else
                    _SelectionVectorQuadrant = 1;
            }
            else
            {
                if (_firstIsDown)
                    _SelectionVectorQuadrant = 2;
                else
                    _SelectionVectorQuadrant = 3;
            }
            #endregion checkorder
            #region create rectangles
            _SelectionRectangle = new Rectangle(_SelectionLocation, new Size(r_width, r_height));
            #endregion create rectangles
            #region threshold constraint
            // The region is only marked set here; it is cleared in ZoomOnSelectionMethod once the
            // selection has been applied.
            if (Math.Abs(_virtualPoint1.X - _virtualPoint2.X) > _SelectionMinThresholdUnit && Math.Abs(_virtualPoint1.Y - _virtualPoint2.Y) > _SelectionMinThresholdUnit)
            {
                _RegionSet = true;
            }
            #endregion
        }

        /// <summary>
        /// Accurate conversion of a NationalInstruments.UI.Range X and Y to System.Drawing.Rectangle; @returns Rectangle
        /// </summary>
        /// <param name="AxisXRange">(NationalInstruments.UI.Range) X axis range</param>
        /// <param name="AxisYRange">(NationalInstruments.UI.Range) Y axis Range</param>
        /// <param name="XRangeView">(System.Drawing.Point) Current X period</param>
        /// <param name="YRangeView">(System.Drawing.Point) Current Y period</param>
        /// <returns></returns>
        public Rectangle GetSelectionRectangle(NationalInstruments.UI.Range AxisXRange, NationalInstruments.UI.Range AxisYRange, NationalInstruments.UI.Range XRangeView, NationalInstruments.UI.Range YRangeView)
        {
            Rectangle rect = Rectangle.Empty;
            float x;
			float y;
            // Expresses the view range as fractions of the axis range: axis 0..100 with view
            // 20..60 gives x = 0.2 and width = 0.4. These fractions are passed directly as a
            // virtual rectangle.
            x = Convert.ToSingle((XRangeView.Minimum - AxisXRange.Minimum) / AxisXRange.Interval);
			y = Convert.ToSingle((YRangeView.Minimum - AxisYRange.Minimum) / AxisYRange.Interval);
			float width = Convert.ToSingle(XRangeView.Interval / AxisXRange.Interval);
			float height = Convert.ToSingle(YRangeView.Interval / AxisYRange.Interval);
			
			return VirtualToRectangle(new RectangleF((float)x, (float)y, (float)width, (float)height));
		}

		/// <summary>
		/// Accurate conversion of a NationalInstruments.UI.Range X and Y to System.Drawing.Rectangle; @returns Rectangle
		/// </summary>
		/// <param name="AxisXRange">(NationalInstruments.UI.Range) X axis range</param>
		/// <param name="AxisYRange">(NationalInstruments.UI.Range) Y axis Range</param>
		/// <param name="XRangeView">(System.Drawing.Point) Current X period</param>
		/// <param name="YRangeView">(System.Drawing.Point) Current Y period</param>
		/// <returns></returns>
		public Rectangle GetSubPlotArea(NationalInstruments.UI.Range AxisXRange, NationalInstruments.UI.Range AxisYRange, NationalInstruments.UI.Range XRangeView, NationalInstruments.UI.Range YRangeView)
		{
			Rectangle Area = Rectangle.Empty;
			float x;
			float y;
			// Converts the view ranges to fractions of the axis ranges, then maps them onto
			// PlotAreaBounds pixels. For example, axis X 0..100 with view 20..60, and plot area
			// X=50 and Width=500, gives Area.X = ceil(150) = 150 and Width = floor(200) = 200.
			x = Convert.ToSingle((XRangeView.Minimum - AxisXRange.Minimum) / AxisXRange.Interval);
			y = Convert.ToSingle((YRangeView.Minimum - AxisYRange.Minimum) / AxisYRange.Interval);
			float width = Convert.ToSingle(XRangeView.Interval / AxisXRange.Interval);
			float height = Convert.ToSingle(YRangeView.Interval / AxisYRange.Interval);
			Area.X = Convert.ToInt32(Math.Ceiling(PlotAreaBounds.X + x * PlotAreaBounds.Width));
			// Screen Y grows downward, so the top edge sits at (1 - y - height). For example, Y
			// axis 0..10 with view 2..5 gives y = 0.2 and height = 0.3; with plot area Y=20 and
			// Height=300, Area.Y = ceil(20 + 0.5*300) = 170 and Height = 90.
			Area.Y = Convert.ToInt32(Math.Ceiling(PlotAreaBounds.Y + (1 - y - height) * PlotAreaBounds.Height));
			Area.Width = Convert.ToInt32(Math.Floor(width * PlotAreaBounds.Width));
			Area.Height = Convert.ToInt32(Math.Floor(height * PlotAreaBounds.Height));
			return Area;
		}

		/// <summary>
		/// ZoomOnSelectionMethod Method - called by OnMouseUp
		/// </summary>
		protected void ZoomOnSelectionMethod()
		{
			try
			{
				#region double-click zoom
				// Nothing happens for drags that did not pass the size threshold, and _Point1Set
				// then stays as it was.
				if (_RegionSet)
				{
					if (_ZoomOnSelection == true)
					{
						// A rightward drag (quadrant 1 or 4) zooms into the selection, and a
						// leftward drag (quadrant 2 or 3) resets all zoom and pan; a zero-length
						// drag does neither.
						if (_SelectionVectorQuadrant == 1 || _SelectionVectorQuadrant == 4)
						{
							RectangleF rect = RectangleToVirtual(_SelectionRectangle);
							switch (_ZoomOnSelectionAxes)
							{
								case ZoomAxesSelect.ZoomXY:
									break;
								case ZoomAxesSelect.ZoomX:
									rect.Y = 0;
									rect.Height = 1;
									break;
								case ZoomAxesSelect.ZoomY:
									rect.X = 0;
									rect.Width = 1;
									break;
								default:
									break;
							}
							// Raised so that the axis-range overrides skip per-axis gel redraws
							// while the base class changes ranges; the zoom and reset overrides
							// redraw the gel views themselves.
							_IsZoomPanOrUndoneInProgress = true;
							base.ZoomXY(rect);
						}
						else if (_SelectionVectorQuadrant == 2 || _SelectionVectorQuadrant == 3)
						{
							_IsZoomPanOrUndoneInProgress = true;
							base.ResetZoomPan();
							UncheckPanZoom();
						}
						_IsZoomPanOrUndoneInProgress = false;
					}

					// Ends the drag, so the next mouse down or in-bounds move starts a new
					// selection.
					_Point1Set = false;
					_RegionSet = false;
				}
				#endregion
			}
			catch (Exception ex)
			{
				throw new Exception("ZoomOnSelectionMethod Error: " + ex.Message, ex);
			}
		}

		/// <summary>
		/// With zoom-on-selection active, simulates a left drag from virtual (0.9, 0.9) to (0.1,
		/// 0.1). The drag is leftward and spans 0.8 units on both axes, which passes the threshold,
		/// so it ends in a reset. Otherwise it calls the base reset directly.
		/// </summary>
		public void ZoomOut()
		{
			// hide selection rectangle
			Color tempSelectionColor = base.SelectionColor;
			// Makes the rectangle that the simulated OnMouseMove draws invisible; the original
			// color is restored at the end.
			base.SelectionColor = Color.Transparent;
			// get the zoom out points
			Point zoomOutPt1 = base.VirtualToPoint(new PointF(0.9F, 0.9F));
			// Both points lie strictly inside the virtual 0..1 span, so they pass the in-bounds
			// test of the simulated mouse events.
			Point zoomOutPt2 = base.VirtualToPoint(new PointF(0.1F, 0.1F));
			// if zoomOnSelection, zoom by simulate "zoom in"
			if (ZoomOnSelection == true)
			{
				// simulate mouse down
				this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, zoomOutPt1.X, zoomOutPt1.Y, 0));
				// simulate mouse move
				this.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 1, zoomOutPt2.X, zoomOutPt2.Y, 0));
				// simulate mouse up
				this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, zoomOutPt2.X, zoomOutPt2.Y, 0));
			}
			else // zoom && pan method
			{
				// The reset also clears the Pan and Zoom check marks, so the menu matches the
				// restored None mode.
				base.ResetZoomPan();
				this.UncheckPanZoom();
			}
			// restore selection rectangle
			base.SelectionColor = tempSelectionColor;
		}

		/// <summary>
		/// Adds a new GelView (PlotGelView appends to GelViews and creates a new GelView)
		/// </summary>
		/// <param name="Plot">Plot to put on the gel view</param>
		/// <param name="XRange">X Range to show on Gel; Vector between XRange.minimum and XRange.maximum</param>
		/// <param name="YRange">Y Range to show on Gel; Vector between YRange.minimum and YRange.maximum</param>
		public void PlotGelViewAppend(ScatterPlot Plot, Range XRange, Range YRange)
		{
			#region add new GelView to _GelViews
			// The new view is always drawn alongside the views drawn last time; earlier views that
			// are not currently visible stay hidden.
			_GelViews.Add(new GelView(Plot, XRange, YRange));
			#endregion
			#region create tmp GelViews for use
            List<GelView> tmpGelViews = new List<GelView>();
			foreach (GelView g in _GelViews)
			{
				if (_GelViewsVisible.Contains(_GelViews.IndexOf(g)))
					tmpGelViews.Add(g);
			}
			tmpGelViews.Add(_GelViews.Last());
			#endregion
			#region plot GelViews
			CreateGelView(tmpGelViews);
			#endregion
		}

		/// <summary>
		/// Creates a Gel View of the plot (picture mode - sets plot area image to a gel view)
		/// </summary>
		/// <param name="Plot">Plot to put on the gel view</param>
		/// <param name="XRange">X Range to show on Gel; Vector between XRange.minimum and XRange.maximum</param>
		/// <param name="YRange">Y Range to show on Gel; Vector between YRange.minimum and YRange.maximum</param>
		public void PlotGelView(ScatterPlot Plot, Range XRange, Range YRange)
		{
			#region add new GelView to _GelViews
			// The view is kept in _GelViews, but only this one is drawn, so afterwards it is the
			// only visible view.
			_GelViews.Add(new GelView(Plot, XRange, YRange));
			#endregion
			#region create tmp GelViews for use
            List<GelView> tmpGelViews = new List<GelView>();
			tmpGelViews.Add(_GelViews.Last());
			#endregion
			#region plot GelViews
			CreateGelView(tmpGelViews);
			#endregion
		}

		/// <summary>
		/// Creates a Gel View of the plots (picture mode - sets plot area image to a gel view)
		/// </summary>
		/// <param name="GelViews">Gel views to add and show</param>
		public void PlotGelView(List<GelView> GelViews)
		{
			#region add new GelView to _GelViews
			// Adding the views first lets CreateGelView find their indexes in _GelViews when it
			// records them as visible.
			foreach (GelView n in GelViews)
				_GelViews.Add(n);
			#endregion
			#region plot GelViews
			CreateGelView(GelViews);
			#endregion
		}

		

		/// <summary>
		/// Creates a Gel View of the plot (picture mode - sets plot area image to a gel view)
		/// </summary>
		protected void CreateGelView(List<GelView> GelViews)
		{
			try
			{
				// An empty list leaves the current image, the plots and _GelViewsVisible
				// untouched.
				if(GelViews.Count > 0)
				{
					Range AxisXRange = new Range(0, 1);
					double widthMax = 0;
					if (XAxes.Count > 0)
						AxisXRange = base.XAxes[0].Range;
					else
					{
						for(int i = 0; i < GelViews.Count; i++)
                        {
							if(GelViews[i].Plot.XAxis.Range.Interval > widthMax)
                            {
								AxisXRange = GelViews[i].Plot.XAxis.Range;
							}
						}
					}
					// The bitmap gets one pixel column per X axis unit plus one, so an axis of
					// 0..100 gives 101 columns; its height matches the plot area.
					widthMax = AxisXRange.Interval;
					// Rebuilt below from the views drawn in this call.
					_GelViewsVisible.Clear();
					Bitmap Image = new Bitmap(Convert.ToInt32(widthMax + 1), this.PlotAreaBounds.Height);
					Graphics g = Graphics.FromImage(Image);
					Pen pen = new Pen(Color.Black, 1);
					for (int i = 0; i < GelViews.Count; i++)
                    {
						GelView tmp = GelViews[i];
						bool negative = tmp.Negative;
						double[] yData = tmp.Plot.GetYData();
						double[] xData = tmp.Plot.GetXData();
						// Flat data gets a span of 1, which avoids division by zero in the scale
						// factors below.
						double xMax = xData.Max(), xMin = xData.Min();
						if (xMax == xMin)
							xMax = xMin + 1;
						double yMax = yData.Max(), yMin = yData.Min();
						if (yMax == yMin)
							yMax = yMin + 1;
						// Scales the data's Y span to 0..255. For example, yMin 0 and yMax 10 give
						// 25.5 gray levels per data unit.
						double rangeY = _GelViewGrayScaleRange.Interval / (yMax - yMin);
						// Stretches the contrast window to the full 0..255 range. For example,
						// thresholds 50..150 give 2.55.
						double rangeYThreshold = _GelViewGrayScaleRange.Interval / (_GelViewContrastSelectedThresholdMax - _GelViewContrastSelectedThresholdMin);
						// The vertical band for this view, from its Y range within its plot's Y
						// axis; lines run from its bottom to its top, offset to the bitmap's top.
						Rectangle x = GetSubPlotArea(tmp.Plot.XAxis.Range, tmp.Plot.YAxis.Range, tmp.XRange, tmp.YRange);
						// Spreads the data's X span across the view's X range. For example, data x
						// 0..100 shown over XRange 10..30 gives 0.2 axis units per data unit.
						float rangeX = Convert.ToSingle(tmp.XRange.Interval / (xMax - xMin));
						float localX = Convert.ToSingle(tmp.XRange.Interval / AxisXRange.Interval);
						int xDataIndex = 0;
						byte colorTemp = 0;
						PointF point1 = new PointF(Convert.ToSingle(tmp.XRange.Minimum), (float)(x.Bottom - this.PlotAreaBounds.Top));
						PointF point2 = new PointF(Convert.ToSingle(tmp.XRange.Minimum), (float)(x.Top - this.PlotAreaBounds.Top));
						// Columns outside the data are drawn black, the minimum of the gray range.
						pen.Color = Color.FromArgb((int)_GelViewGrayScaleRange.Minimum, (int)_GelViewGrayScaleRange.Minimum, (int)_GelViewGrayScaleRange.Minimum);

						// draw blackspace space before data
						for (int j = 0; j < tmp.XRange.Minimum - AxisXRange.Minimum; j++)
						{
							// Fills columns 0 up to the gap between the axis minimum and the
							// view's X range minimum.
							point1.X = (float)j;
							point2.X = (float)j;
							g.DrawLine(pen, point1, point2);
						}

						// Gray value is 0 + rangeY * (y - yMin), or 255 minus that when the view
						// is Negative. For example, y = 4 with span 0..10 gives 102, or 153 if
						// Negative.
						double gdiFormattedByte = 0;
						// Print out data
						for (int j = 0; j < xData.Length; j++)
						{
							// Set Point position for first part of data line
							if (!negative)
								gdiFormattedByte = _GelViewGrayScaleRange.Minimum + rangeY * (yData[xDataIndex] - yMin);
							else
								gdiFormattedByte = _GelViewGrayScaleRange.Maximum - rangeY * (yData[xDataIndex] - yMin);

							// make sure drawing data is within given constraints of color
							colorTemp = Convert.ToByte(Math.Floor(gdiFormattedByte));
							// Clamps to the contrast window, then stretches. With thresholds
							// 50..150: 30 clamps to 50 and becomes 0, 100 becomes floor(127.5) =
							// 127, and 200 clamps to 150 and becomes 255.
							if (colorTemp < _GelViewContrastSelectedThresholdMin)
								colorTemp = Convert.ToByte(_GelViewContrastSelectedThresholdMin);
							else if (colorTemp > _GelViewContrastSelectedThresholdMax)
								colorTemp = Convert.ToByte(_GelViewContrastSelectedThresholdMax);
							// bring from 0 to 255 grayscale
							colorTemp = Convert.ToByte(Math.Floor(_GelViewGrayScaleRange.Minimum + rangeYThreshold * (colorTemp - _GelViewContrastSelectedThresholdMin)));
							pen.Color = Color.FromArgb((int)colorTemp, (int)colorTemp, (int)colorTemp);
							// Column for the point. For example, with xMin 0, rangeX 0.2, XRange
							// minimum 10 and axis minimum 0, a point at x = 50 lands in column 20.
							point1.X = Convert.ToSingle((xData[xDataIndex] - xMin) * rangeX + tmp.XRange.Minimum - AxisXRange.Minimum);
							point2.X = point1.X;
							g.DrawLine(pen, point1, point2);
							xDataIndex++;
						}

						// draw blackspace space after data
						pen.Color = Color.FromArgb((int)_GelViewGrayScaleRange.Minimum, (int)_GelViewGrayScaleRange.Minimum, (int)_GelViewGrayScaleRange.Minimum);
						// Fills from just right of the last data column to the last bitmap column.
						for (int j = Convert.ToInt32(point1.X + 1); j < widthMax + 1; j++)
						{
							point1.X = (float)j;
							point2.X = (float)j;
							g.DrawLine(pen, point1, point2);
						}
						// Records the view by its first index in _GelViews; a view that is not in
						// the list records -1.
						_GelViewsVisible.Add(_GelViews.IndexOf(tmp));
					}
					// The image replaces the plot area image only after every view has been drawn.
					this.ShowGelView(Image);
				}
			}
			catch (Exception ex)
			{
				throw new Exception("PlotGelView Error: " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Call this when a new GELView is needed 
		/// (addition / subtraction / deletion / zoom)
		/// </summary>
		public void PlotGelViews()
		{
			// Redraws every stored view, including ones not currently visible.
			CreateGelView(_GelViews);
		}

		/// <summary>
		/// Used to plot GelViews when Zooming / Panning
		/// </summary>
		protected void PlotVisibleGelViews()
		{
            // Redraws only the last drawn views, so they follow new axis ranges or contrast
            // thresholds.
            List<GelView> tmpGelViews = new List<GelView>();
			foreach (GelView g in _GelViews)
			{
				if (_GelViewsVisible.Contains(_GelViews.IndexOf(g)))
					tmpGelViews.Add(g);
			}
			CreateGelView(tmpGelViews);
		}

		/// <summary>
		/// Shows Gel View by making the plots disappear and replacing the plot area image with a gelview image
		/// </summary>
		/// <param name="GelViewImage">Image to be shown instead of plot</param>
		protected void ShowGelView(Image GelViewImage)
		{
			// Hide all plots
			foreach (ScatterPlot scatterPlot in Plots)
				scatterPlot.Visible = false;
			// Show Gel View
            PlotAreaImage = GelViewImage;
		}

		/// <summary>
		/// Clears all gel views
		/// </summary>
		public void ClearAllGelViews()
		{
			// Empties both lists, so later redraws triggered by zoom, pan, range or contrast
			// events have nothing to draw.
			_GelViewsVisible.Clear();
			_GelViews.Clear();
			// Restore Original Image
			RestorePlotAreaImage();
			// Show all plots
			foreach (ScatterPlot scatterPlot in Plots)
				scatterPlot.Visible = true;
		}

		/// <summary>
		/// Restores Plot Area Image to Original Plot
		/// </summary>
		protected void RestorePlotAreaImage()
		{
			// Uses the image captured by OnLayout at the first layout.
			PlotAreaImage = this._OriginalPlotAreaImage;
		}

		/// <summary>
		/// Unchecks pan and zoom context menu checkboxes
		/// </summary>
		public void UncheckPanZoom()
		{
			// The mode is set back to None only when one of the two items was checked; the cursor
			// is reset in every case.
			if (MenuItemPan.Checked == true || MenuItemZoom.Checked == true) // if checked, uncheck
			{
				MenuItemPan.Checked = false;
				MenuItemZoom.Checked = false;
				base.InteractionModeDefault = GraphDefaultInteractionMode.None;
			}
			this.Cursor = System.Windows.Forms.Cursors.Default; // reset cursor to normal arrow
		}
		#region overridden methods
		/// <summary>
		/// For left releases outside pan mode, the selection is applied first. Then the
		/// zoom-on-selection flag is recomputed, which undoes the temporary disable that
		/// OnMouseDown sets for cursor drags. Exceptions from the base handler are swallowed.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && MenuItemPan.Checked == false)
			{
				// double-click zoom
				ZoomOnSelectionMethod();
				// Uses the remembered request and the current mode, rather than the value before
				// the drag.
				_ZoomOnSelection = _ZoomOnSelectionValueSet && InteractionModeDefault == GraphDefaultInteractionMode.None;
				this.Cursor = System.Windows.Forms.Cursors.Default; // reset cursor to normal arrow
			}
			try
			{
				base.OnMouseUp(e);
			}
			catch(Exception ex) {} // not a serious exception; don't do anything
		}

		/// <summary>
		/// While zoom-on-selection is active, each in-bounds left-drag move updates the end point,
		/// recomputes the rectangle and direction, and redraws it. A drag that started outside the
		/// bounds takes its first in-bounds point as the start.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && MenuItemPan.Checked == false)
			{
				if (_ZoomOnSelection && IsSelectedPointWithinBounds(e.Location))
				{
					// Set Point 1
					if (!_Point1Set)
					{
						_Point1 = e.Location;
						_Point1Set = true;
					}
					_Point2 = e.Location;
					// Sets Point 1 and 2 and creates Selection Rectangle
					SetSelectionRectangle(_Point1, _Point2);

					// The cursor shows the result the release will have: the zoom cursor for a
					// rightward drag and the point cursor for a leftward drag or no movement.
					if (_SelectionVectorQuadrant == 1 || _SelectionVectorQuadrant == 4)
						this.Cursor = InteractionMouseCursors.ZoomXY;
					else
						this.Cursor = InteractionMouseCursors.ZoomPoint;

					#region create/draw rectangle
					// Re-draw Plot Area and Selection Rectangle to avoid drawing over rectangle when adjusting
					this.Invalidate();
					// Forces the pending repaint to finish now, so the previous rectangle is
					// erased before the new one is drawn directly on the screen; the rectangle is
					// not kept across later repaints.
					this.Update();
					(this).CreateGraphics().DrawRectangle(new Pen(this.SelectionColor), this._SelectionRectangle);
					#endregion create/draw rectangle
				}
			}
			try
			{
				base.OnMouseMove(e);
			}
			catch (Exception ex) { } // not a serious exception; don't do anything
		}

		/// <summary>
		/// On left press outside pan mode, either disables zoom-on-selection while a cursor drag is
		/// starting or records the start point if it lies inside the plot area. On right press, it
		/// shows the options menu. The base handler runs afterwards for every button, and its
		/// exceptions are swallowed.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			#region right-click menu
			_MLocAtClick = e.Location;
			// left-click
			if (e.Button == MouseButtons.Left && MenuItemPan.Checked == false)
			{
				// One of these drag cursors shows that the base graph is about to move a cursor,
				// so selection is switched off until the mouse is released.
				if (this.Cursor == InteractionMouseCursors.DragCursorX ||
					this.Cursor == InteractionMouseCursors.DragCursorY ||
					this.Cursor == InteractionMouseCursors.DragCursorXY)
				{
					_ZoomOnSelection = false;
				}
				else if (IsSelectedPointWithinBounds(e.Location))
				{
					_Point1 = e.Location;
					_Point1Set = true;
				}
			}
			// right-click
			else if (e.Button == System.Windows.Forms.MouseButtons.Right && RightMouseMenuEnabled == true)
			{
				// show the contrast option only while gel views are visible
                this.MenuItemContrast.Enabled = this.MenuItemContrast.Visible = _GelViewsVisible.Count > 0;
				// Shown at the click location in client coordinates of this control.
				_contextOptions.Show(this, e.Location);
			}
			#endregion

			try
			{
				base.OnMouseDown(e);
			}
			catch (Exception ex) { } // not a serious exception; don't do anything
		}

		/// <summary>
		/// The gel views are redrawn before the base handler runs; each of these three overrides
		/// then sets IsZoomed to match the action.
		/// </summary>
		protected override void OnZoom(ActionEventArgs e)
		{
			PlotVisibleGelViews();
			base.OnZoom(e);
			isZoomed = true;  // turned on when a zoom is done, turned off when reset
		}

		protected override void OnZoomPanUndone(ActionEventArgs e)
		{
			PlotVisibleGelViews();
			base.OnZoomPanUndone(e);
			isZoomed = false; // turned on when a zoom is done, turned off when reset
		}

		protected override void OnZoomPanReset(ActionEventArgs e)
		{
			PlotVisibleGelViews();
			base.OnZoomPanReset(e);
			isZoomed = false; // turned on when a zoom is done, turned off when reset
        }

		/// <summary>
		/// During a zoom or reset started from a selection, the redraw here is skipped.
		/// </summary>
		protected override void OnXAxisRangeChanged(XAxisEventArgs e)
		{
			if (!_IsZoomPanOrUndoneInProgress)
				PlotVisibleGelViews();
			base.OnXAxisRangeChanged(e);
		}

		protected override void OnYAxisRangeChanged(YAxisEventArgs e)
		{
			if (!_IsZoomPanOrUndoneInProgress)
				PlotVisibleGelViews();
			base.OnYAxisRangeChanged(e);
		}

		/// <summary>
		/// Forwards directly to the base class.
		/// </summary>
		protected override void OnBeforeMoveCursor(BeforeMoveXYCursorEventArgs e)
		{
			base.OnBeforeMoveCursor(e);
		}

		#endregion

		/// <summary>
		/// Keeps zoom-on-selection off while any other default interaction mode is active, and
		/// restores the requested value when the mode returns to None.
		/// </summary>
		protected override void OnInteractionModeDefaultChanged(EventArgs e)
		{
			base.OnInteractionModeDefaultChanged(e);
			#region ZoomOnSelection check
			if (InteractionModeDefault != GraphDefaultInteractionMode.None) // not default - turn off
				_ZoomOnSelection = false;
			else
				_ZoomOnSelection = _ZoomOnSelectionValueSet; // revert back to original
			#endregion
		}

		/// <summary>
		/// The image is captured once, at the first layout, before any gel view can replace
		/// PlotAreaImage.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (!_OriginalPlotAreaImageSet)
			{
				_OriginalPlotAreaImage = PlotAreaImage;
				_OriginalPlotAreaImageSet = true;
			}
		}

		protected override void OnAfterDrawPlotArea(AfterDrawEventArgs e)
		{
			// The virtual unit square maps to the plot area, so bounds follow resizes and layout
			// changes on every draw.
			_SelectionRectangleBounds = VirtualToRectangle(new RectangleF(0, 0, 1, 1));
			base.OnAfterDrawPlotArea(e);
		}

		#region right-click event handlers
		/// <summary>
		/// Undoes one zoom or pan step; Space in Graph_KeyDown does the same.
		/// </summary>
		private void MenuItemUndo_Click(object sender, EventArgs e)
		{
			base.UndoZoomPan();
		}

		private void MenuItemHelp_Click(object sender, EventArgs e)
		{
			ShowHelpDialog();
		}

		private void MenuItemZoomOut_Click(object sender, EventArgs e)
		{
			ZoomOut();
		}

		/// <summary>
		/// CheckOnClick has already toggled Checked when Click runs, so Checked holds the new
		/// state. Checking Zoom enters ZoomXY mode, which in turn disables zoom-on-selection.
		/// </summary>
		private void MenuItemZoom_Click(object sender, EventArgs e)
		{
			MenuItemPan.Checked = false; // turn off pan
			if (MenuItemZoom.Checked == true) // if it is being checked on
			{
				MenuItemPan.Checked = false;
				base.InteractionModeDefault = GraphDefaultInteractionMode.ZoomXY;
			}
			else
			{
				base.InteractionModeDefault = GraphDefaultInteractionMode.None;
			}
		}

		/// <summary>
		/// Builds the text shown by the Help menu item; both this method and ShowHelpDialog are
		/// public, so callers can reuse the text.
		/// </summary>
		public StringBuilder GetHelpMessage()
		{
			StringBuilder message = new StringBuilder();
			message.Append( "GRAPH HELP\n\n");
			message.Append("Left-click and drag a vertical color locator (looks like a vertical line)\n");
			message.Append("to MOVE it.\n\n");
			message.Append("Hold the Shift key, left-click and drag to ZOOM to the shaded rectangle.\n\n");
			message.Append("Hold the Ctrl key, left-click and drag to PAN.\n\n");
			message.Append("Press Space or right-click and choose \"Undo\"\n");
			message.Append("to UNDO one pan or zoom operation.\n\n");
			message.Append("You can UNDO multiple operations in a sequence.\n\n");
			message.Append("Press the Backspace key to RESET the view.\n\n");
			return message;
		}

		public void ShowHelpDialog()
		{
			MessageBox.Show(this.GetHelpMessage().ToString());
		}

		/// <summary>
		/// Checking Pan enters PanX mode and unchecks Zoom; unchecking Pan returns the mode to
		/// None. While Pan is checked, the mouse overrides skip all selection handling.
		/// </summary>
		private void MenuItemPan_Click(object sender, EventArgs e)
		{
			if(MenuItemPan.Checked == true) // if it is being checked on
			{
				MenuItemZoom.Checked = false;
				base.InteractionModeDefault = GraphDefaultInteractionMode.PanX;
			}
			else
			{
				base.InteractionModeDefault = GraphDefaultInteractionMode.None;
			}
		}

		/// <summary>
		/// Opens a modal contrast dialog at the last click position, seeded with the current
		/// thresholds; each ContrastChanged event applies new thresholds while the dialog is open.
		/// </summary>
		private void MenuItemContrast_Click(object sender, EventArgs e)
		{
			// Create Form & show dialog
			FormContrastControl frm = new FormContrastControl(_GelViewContrastSelectedThresholdMin, _GelViewContrastSelectedThresholdMax);
            frm.ContrastChanged += new ContrastControlEvent(frm_ContrastChanged);
            frm.Location = this.PointToScreen(_MLocAtClick);
            frm.ShowDialog();
    }

		private void MenuItemCopy_Click(object sender, EventArgs e)
		{
			ToClipboard();
		}
		#endregion

		#region context menu handlers

		/// <summary>
		/// Context menu opening method for right-click menu
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">CancelEventArgs event</param>
		private void _contextGraph_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Seeds both combo boxes with the current thresholds every time the contrast menu
			// opens.
			_ContextLowCombo.Text = _GelViewContrastSelectedThresholdMin.ToString();
			_ContextHighCombo.Text = _GelViewContrastSelectedThresholdMax.ToString();
		}

		private void _contextGraphMenuContrastLow_DropDownOpening(object sender, EventArgs e)
		{
			_ContextLowCombo.Items.Clear();

			// Only values from 0 up to one less than the current high threshold are offered, so
			// low stays below high. For example, with high 200 the list is 0..199.
			int currentHighValue = int.Parse(_ContextHighCombo.Text);
            for (int i = (int)_GelViewGrayScaleRange.Minimum; i < currentHighValue; i++)
				_ContextLowCombo.Items.Add(i);
		}

		private void _contextGraphMenuContrastHigh_DropDownOpening(object sender, EventArgs e)
		{
			_ContextHighCombo.Items.Clear();

			int currentLowValue = int.Parse(_ContextLowCombo.Text);
            // Offers values from 255 down to one above the current low threshold. For example,
            // with low 50 the list is 255..51.
            for (int i = (int)_GelViewGrayScaleRange.Maximum; i > currentLowValue; i--)
				_ContextHighCombo.Items.Add(i);
		}

		private void _contextGraphMenuContrastLow_DropDownClosed(object sender, EventArgs e)
		{
			int x;
			// Text that does not parse, or that is not one of the offered values, reverts to the
			// current threshold.
			if (int.TryParse(_ContextLowCombo.Text, out x))
			{
				if (!_ContextLowCombo.Items.Contains(x))
					_ContextLowCombo.Text = _GelViewContrastSelectedThresholdMin.ToString();
			}
			else
				_ContextLowCombo.Text = _GelViewContrastSelectedThresholdMin.ToString();
		}

		private void _contextGraphMenuContrastHigh_DropDownClosed(object sender, EventArgs e)
		{
			int x;
			// Same rule as the low combo, reverting to the current high threshold.
			if (int.TryParse(_ContextHighCombo.Text, out x))
			{
				if (!_ContextHighCombo.Items.Contains(x))
					_ContextHighCombo.Text = _GelViewContrastSelectedThresholdMax.ToString();
			}
			else
				_ContextHighCombo.Text = _GelViewContrastSelectedThresholdMax.ToString();
		}

		private void ContextMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			try
			{
				// Applies both combo values when the contrast menu closes and redraws the visible
				// views; a parse failure is rethrown with context.
				_GelViewContrastSelectedThresholdMin = int.Parse(_ContextLowCombo.Text);
				_GelViewContrastSelectedThresholdMax = int.Parse(_ContextHighCombo.Text);
				PlotVisibleGelViews();
			}
			catch (Exception ex)
			{
				throw new Exception("ContextMenu_Closed Error: " + ex.Message, ex);
			}
		}

		private void _contextGraphMenuExit_Click(object sender, EventArgs e)
		{
			// Closing the menu runs ContextMenu_Closed, which applies the chosen thresholds.
			_contextGraph.Close();
		}
        #endregion
        #region ContrastControlForm Event Handler

        /// <summary>
        /// The dialog's low and high values replace the thresholds directly, and the visible gel
        /// views are redrawn at once.
        /// </summary>
        private void frm_ContrastChanged(object sender, ContrastControlEventArguments e)
        {
            this._GelViewContrastSelectedThresholdMin = e.ValueLow;
            this._GelViewContrastSelectedThresholdMax = e.ValueHigh;
            this.PlotVisibleGelViews();
        }

		/// <summary>
		/// Space undoes one zoom or pan step and Backspace resets all of them; other keys are
		/// ignored.
		/// </summary>
		private void Graph_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            #region options
            if (Keys.Space == e.KeyCode)
                UndoZoomPan();
            else if (Keys.Back == e.KeyCode)
                ResetZoomPan();
            else
            {
                return;
            }
            #endregion options
        }

        #endregion ContrastControlForm Event Handler
        #endregion functions
    }
}
#endregion

#region enum
/// <summary>
/// Axes that a selection zoom changes; the unchosen axis keeps its full span.
/// </summary>
public enum ZoomAxesSelect
{
    ZoomX = 0, ZoomY = 1, ZoomXY = 2
}
#endregion enum
