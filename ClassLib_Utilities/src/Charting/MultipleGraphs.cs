/*
 * Keeps every item's points in _items under its 1-based number and shows one page of twelve items
 * at a time. Plotting calls store the data first, then draw only into the graphs that GraphsOf
 * says show that item now; items on other pages appear once their page is chosen. ShowPage redraws
 * the grid graphs and the single graph from that store, with names and colours, whenever the page,
 * the selected graph, the names or the colours change. Every navigation path (graph clicks, both
 * combos, the arrow buttons, Pages) goes through CycleGraphs, which clamps the indices and then
 * calls ShowPage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI;

namespace ClassLib_Utilities.Charting
{
    /// <summary>
    /// Plots many items (capillaries), twelve graphs a page, one page per tray row. Items are
    /// numbered from 1: item i is shown on page (i - 1) / 12 in graph (i - 1) % 12. The single
    /// tab shows the selected graph of the selected page on its own.
    /// </summary>
    public partial class MultipleGraphs : UserControl
    {
        /// <summary>
        /// The 3-by-4 placement in LayoutGraphs and all the page and graph index arithmetic rest on
        /// this count.
        /// </summary>
        private const int GraphsPerPage = 12;
        private readonly Graph[] _graphs = new Graph[GraphsPerPage];
        /// <summary>
        /// Item number to a pair of lists, x first and y second, always the same length. Data for
        /// items on every page is kept, so ShowPage can redraw any page.
        /// </summary>
        private readonly Dictionary<int, List<double>[]> _items = new Dictionary<int, List<double>[]>();
        /// <summary>
        /// SetupGraph copies this into each new x axis; later changes reach existing graphs only
        /// through the DefaultRange setter.
        /// </summary>
        private Range _defaultRange = new Range(0, 3600);
        private string[] _pageNames = new string[0];
        private string[] _graphNames = Enumerable.Range(1, GraphsPerPage).Select(i => i.ToString()).ToArray();
        /// <summary>
        /// Chosen per page as page index modulo length; with 3 colours, page 4 uses entry 1.
        /// </summary>
        private Color[] _lineColors = { Color.Blue };
        private Color[] _selectionColors = { Color.Red };
        private Color _headerSelectionColor = Color.White;
        private bool _graphNameVisible = true;
        private bool _orientateLR = true;
        private int _pages = 1;
        private int _historyCapacity = 1000;
        /// <summary>
        /// Both selection indices are 0-based, unlike item numbers.
        /// </summary>
        private int _selectedPageIdx;
        private int _selectedGraphIdx;

        public MultipleGraphs()
        {
            // The graphs must exist before LayoutGraphs places them in the table and before the
            // Pages setter reaches ShowPage, which does nothing while _graphs[0] is null.
            InitializeComponent();
            for (int i = 0; i < GraphsPerPage; i++)
            {
                _graphs[i] = CreateGraph();
                _graphs[i].MouseDown += Graph_MouseDown;
                _graphs[i].DoubleClick += Graph_DoubleClick;
            }
            // _single comes from the designer already docked, so it only needs its axes and plot
            // here.
            SetupGraph(_single);
            LayoutGraphs();
            Pages = 1;
        }

        #region properties
        /// <summary>The twelve graphs of the multiple tab.</summary>
        public Graph[] Graphs { get { return _graphs; } }
        /// <summary>The graph of the single tab.</summary>
        public Graph Single { get { return _single; } }
        public int SelectedPageIdx { get { return _selectedPageIdx; } }
        public int SelectedGraphIdx { get { return _selectedGraphIdx; } }
        /// <summary>True while any graph is zoomed.</summary>
        public bool ZoomMult { get { return _single.IsZoomed || _graphs.Any(g => g.IsZoomed); } }

        /// <summary>The x range every graph shows.</summary>
        public Range DefaultRange
        {
            get { return _defaultRange; }
            set
            {
                _defaultRange = value;
                // New graphs take the range in SetupGraph; this loop updates the existing ones,
                // the single graph included.
                foreach (Graph g in AllGraphs())
                    g.XAxes[0].Range = value;
            }
        }

        public int Pages
        {
            get { return _pages; }
            set
            {
                // Values below 1 become 1. The page combo is rebuilt from PageNames, falling back
                // to 1-based numbers, and the selected page is clamped into the new count; with
                // page 4 selected and Pages set to 3, page 2 is shown.
                _pages = Math.Max(1, value);
                _comboPage.Items.Clear();
                for (int i = 0; i < _pages; i++)
                    _comboPage.Items.Add(i < _pageNames.Length ? _pageNames[i] : (i + 1).ToString());
                CycleGraphs(Math.Min(_selectedPageIdx, _pages - 1), _selectedGraphIdx);
            }
        }

        public string[] PageNames
        {
            get { return _pageNames; }
            // Assigning Pages to itself rebuilds the page combo with the new labels.
            set { _pageNames = value ?? new string[0]; Pages = _pages; }
        }

        public string[] GraphNames
        {
            get { return _graphNames; }
            set { _graphNames = value ?? new string[0]; ShowPage(); }
        }

        public bool GraphNameVisible
        {
            get { return _graphNameVisible; }
            set { _graphNameVisible = value; ShowPage(); }
        }

        public bool GraphSelectorVisible { get { return _comboGraph.Visible; } set { _comboGraph.Visible = value; } }
        public bool PageSelectorVisible { get { return _comboPage.Visible; } set { _comboPage.Visible = value; } }

        public bool ShowGraphNavigators
        {
            get { return _btnGraphNext.Visible; }
            set { _btnGraphPrev.Visible = _btnGraphNext.Visible = value; }
        }

        public bool ShowPageNavigators
        {
            get { return _btnPageNext.Visible; }
            set { _btnPagePrev.Visible = _btnPageNext.Visible = value; }
        }

        public string Header { get { return _labHeader.Text; } set { _labHeader.Text = value; } }
        public bool HeaderVisible { get { return _panelHeader.Visible; } set { _panelHeader.Visible = value; } }
        public Image HeaderImage { get { return _pictureHeader.Image; } set { _pictureHeader.Image = value; } }
        /// <summary>
        /// ShowPage is needed because unselected graph captions take the panel's back colour.
        /// </summary>
        public Color HeaderBackColor { get { return _panelHeader.BackColor; } set { _panelHeader.BackColor = value; ShowPage(); } }
        public Color HeaderForeColor { get { return _labHeader.ForeColor; } set { _labHeader.ForeColor = value; ShowPage(); } }
        public Color HeaderSelectionColor { get { return _headerSelectionColor; } set { _headerSelectionColor = value; ShowPage(); } }

        /// <summary>Line colour of each page's plots.</summary>
        public Color[] LineColors
        {
            get { return _lineColors; }
            // An empty or null array is replaced with one colour so the modulo in ShowPage never
            // divides by zero.
            set { _lineColors = value != null && value.Length > 0 ? value : new[] { Color.Blue }; ShowPage(); }
        }

        /// <summary>Zoom selection colour of each page's graphs.</summary>
        public Color[] SelectionColors
        {
            get { return _selectionColors; }
            set { _selectionColors = value != null && value.Length > 0 ? value : new[] { Color.Red }; ShowPage(); }
        }

        /// <summary>Points kept for each item by PlotItemAppend.</summary>
        public int HistoryCapacity
        {
            get { return _historyCapacity; }
            set
            {
                // Limits both the plots' own history and the stored list that PlotItemAppend
                // trims.
                _historyCapacity = value;
                foreach (Graph g in AllGraphs())
                    g.Plots[0].HistoryCapacity = value;
            }
        }

        /// <summary>Graphs in rows, left to right, when true; in columns otherwise.</summary>
        public bool OrientateLR
        {
            get { return _orientateLR; }
            set { _orientateLR = value; LayoutGraphs(); }
        }
        #endregion

        #region plotting
        /// <summary>Plots y against 0, 1, 2, ... as item idx (from 1).</summary>
        public void PlotItem(int idx, double[] y)
        {
            PlotItem(idx, Enumerable.Range(0, y.Length).Select(i => (double)i).ToArray(), y);
        }

        public void PlotItem(int idx, double[] x, double[] y)
        {
            // Copies x and y into new lists, replacing any earlier data for idx; nothing is drawn
            // if the item is not on the current page.
            _items[idx] = new[] { new List<double>(x), new List<double>(y) };
            foreach (Graph g in GraphsOf(idx))
                g.Plots[0].PlotXY(x, y);
        }

        public void PlotItemAppend(int idx, double x, double y)
        {
            List<double>[] data;
            // The first append for an item creates its empty pair of lists.
            if (!_items.TryGetValue(idx, out data))
                _items[idx] = data = new[] { new List<double>(), new List<double>() };
            data[0].Add(x);
            data[1].Add(y);
            // Once the count exceeds the capacity the oldest point is dropped; with capacity 1000,
            // the 1001st point removes the first.
            if (data[0].Count > _historyCapacity)
            {
                data[0].RemoveAt(0);
                data[1].RemoveAt(0);
            }
            foreach (Graph g in GraphsOf(idx))
                g.Plots[0].PlotXYAppend(x, y);
        }

        /// <summary>Shows the given page (from 0) and selects the given graph (from 0) on it.</summary>
        public void CycleGraphs(int page, int graph)
        {
            // Out-of-range indices are clamped, not rejected: page 7 with 5 pages becomes 4, and
            // graph -1 becomes 0.
            _selectedPageIdx = Math.Max(0, Math.Min(page, _pages - 1));
            _selectedGraphIdx = Math.Max(0, Math.Min(graph, GraphsPerPage - 1));
            // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so this
            // does not re-enter CycleGraphs.
            if (_comboPage.Items.Count > _selectedPageIdx)
                _comboPage.SelectedIndex = _selectedPageIdx;
            ShowPage();
        }
        #endregion

        #region helpers
        private Graph CreateGraph()
        {
            Graph g = new Graph();
            SetupGraph(g);
            g.Dock = DockStyle.Fill;
            g.Margin = new Padding(1);
            return g;
        }

        private void SetupGraph(Graph g)
        {
            XAxis x = new XAxis();
            YAxis y = new YAxis();
            // Fixed mode keeps the x axis on the set range instead of following the data.
            x.Mode = AxisMode.Fixed;
            x.Range = _defaultRange;
            ScatterPlot p = new ScatterPlot(x, y);
            // Lets the LineColor that ShowItem sets for each page be the colour drawn.
            p.LineColorPrecedence = ColorPrecedence.UserDefinedColor;
            p.HistoryCapacity = _historyCapacity;
            g.XAxes.Add(x);
            g.YAxes.Add(y);
            g.Plots.Add(p);
            g.PlotAreaColor = Color.White;
        }

        private IEnumerable<Graph> AllGraphs()
        {
            return _graphs.Concat(new[] { _single });
        }

        /// <summary>The graphs that show item idx now.</summary>
        private IEnumerable<Graph> GraphsOf(int idx)
        {
            // Item numbers are 1-based: item 14 is page 1, graph 1, and it also goes to the single
            // graph only while graph 1 is selected.
            if ((idx - 1) / GraphsPerPage != _selectedPageIdx) yield break;
            yield return _graphs[(idx - 1) % GraphsPerPage];
            if ((idx - 1) % GraphsPerPage == _selectedGraphIdx) yield return _single;
        }

        private void LayoutGraphs()
        {
            _tableGraphs.SuspendLayout();
            _tableGraphs.Controls.Clear();
            for (int i = 0; i < GraphsPerPage; i++)
            {
                // Row-wise layout puts graph 5 at column 2, row 1; column-wise layout puts it at
                // column 1, row 1.
                int col = _orientateLR ? i % 3 : i / 4, row = _orientateLR ? i / 3 : i % 4;
                _tableGraphs.Controls.Add(_graphs[i], col, row);
            }
            _tableGraphs.ResumeLayout();
        }

        /// <summary>Puts the selected page's items, names and colours on the graphs.</summary>
        private void ShowPage()
        {
            // Returns while the graph array is still unfilled.
            if (_graphs[0] == null) return;
            Color line = _lineColors[_selectedPageIdx % _lineColors.Length];
            Color selection = _selectionColors[_selectedPageIdx % _selectionColors.Length];
            // The trimmed page name prefixes each caption and combo entry, so page name "A" with
            // graph name "3" gives "A3".
            string pageName = _selectedPageIdx < _pageNames.Length ? _pageNames[_selectedPageIdx].Trim() : "";
            for (int i = 0; i < GraphsPerPage; i++)
                ShowItem(_graphs[i], _selectedPageIdx * GraphsPerPage + i + 1, pageName, i, line, selection);
            ShowItem(_single, _selectedPageIdx * GraphsPerPage + _selectedGraphIdx + 1, pageName, _selectedGraphIdx, line, selection);
            for (int i = 0; i < GraphsPerPage; i++)
                _graphs[i].CaptionBackColor = i == _selectedGraphIdx ? _headerSelectionColor : _panelHeader.BackColor;
            // Rebuilt on every call so its entries match the captions of the page now shown.
            _comboGraph.Items.Clear();
            for (int i = 0; i < GraphsPerPage; i++)
                _comboGraph.Items.Add(pageName + (i < _graphNames.Length ? _graphNames[i] : (i + 1).ToString()));
            _comboGraph.SelectedIndex = _selectedGraphIdx;
        }

        private void ShowItem(Graph g, int idx, string pageName, int graph, Color line, Color selection)
        {
            List<double>[] data;
            if (_items.TryGetValue(idx, out data))
                g.Plots[0].PlotXY(data[0].ToArray(), data[1].ToArray());
            else
                g.Plots[0].ClearData();
            g.Plots[0].LineColor = line;
            g.SelectionColor = selection;
            g.CaptionForeColor = _labHeader.ForeColor;
            g.CaptionVisible = _graphNameVisible;
            g.Caption = pageName + (graph < _graphNames.Length ? _graphNames[graph] : (graph + 1).ToString());
        }
        #endregion

        #region event handlers
        private void Graph_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicking a graph selects it on the current page and updates the single tab to match.
            CycleGraphs(_selectedPageIdx, Array.IndexOf(_graphs, (Graph)sender));
        }

        private void Graph_DoubleClick(object sender, EventArgs e)
        {
            _tabControl.SelectedTab = _tabPageSingle;
        }

        private void _comboPage_SelectionChangeCommitted(object sender, EventArgs e)
        {
            CycleGraphs(_comboPage.SelectedIndex, _selectedGraphIdx);
        }

        private void _comboGraph_SelectionChangeCommitted(object sender, EventArgs e)
        {
            CycleGraphs(_selectedPageIdx, _comboGraph.SelectedIndex);
        }

        private void _btnPagePrev_Click(object sender, EventArgs e)
        {
            // Adding _pages before the modulo keeps the index non-negative, so page 0 wraps to the
            // last page.
            CycleGraphs((_selectedPageIdx + _pages - 1) % _pages, _selectedGraphIdx);
        }

        private void _btnPageNext_Click(object sender, EventArgs e)
        {
            CycleGraphs((_selectedPageIdx + 1) % _pages, _selectedGraphIdx);
        }

        /// <summary>Steps through every graph of every page.</summary>
        private void _btnGraphPrev_Click(object sender, EventArgs e)
        {
            // Works on the linear index page * 12 + graph across all pages; with 3 pages, page 0
            // graph 0 steps back to n = 35, page 2 graph 11.
            int n = (_selectedPageIdx * GraphsPerPage + _selectedGraphIdx + _pages * GraphsPerPage - 1) % (_pages * GraphsPerPage);
            CycleGraphs(n / GraphsPerPage, n % GraphsPerPage);
        }

        private void _btnGraphNext_Click(object sender, EventArgs e)
        {
            // With 3 pages, page 2 graph 11 gives n = 36 % 36 = 0 and wraps to page 0 graph 0.
            int n = (_selectedPageIdx * GraphsPerPage + _selectedGraphIdx + 1) % (_pages * GraphsPerPage);
            CycleGraphs(n / GraphsPerPage, n % GraphsPerPage);
        }
        #endregion
    }
}
