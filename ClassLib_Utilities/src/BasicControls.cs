using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Basic controls for use as a template in createing user controls
    /// </summary>
    public class BasicControls : UserControl
    {
        /// <summary>
        /// The image list containing all the images
        /// </summary>
        private System.Windows.Forms.ImageList _ImgLst;

        /// <summary>
        /// The panel that basic controls can be placed on
        /// </summary>
        protected System.Windows.Forms.Panel _panelBasicControl;
        /// <summary>
        /// The Tool bar panel for embedded tools
        /// </summary>
        protected System.Windows.Forms.Panel _panelToolBar;
        /// <summary>
        /// The basic tool strip in the header section
        /// </summary>
        protected System.Windows.Forms.ToolStrip _toolStrip;
        /// <summary>
        /// The label for the header
        /// </summary>
        protected System.Windows.Forms.ToolStripLabel _labelHeader;
        /// <summary>
        /// The resize button to collapse and expand the control
        /// </summary>
        protected System.Windows.Forms.ToolStripButton _ButtonResize;
        /// <summary>
        /// This button works in conjunction with other controls, like acquire
        /// </summary>
        protected System.Windows.Forms.ToolStripButton _ButtonCancel;
        /// <summary>
        /// This button works in conjunction with other controls, like acquire
        /// </summary>
        protected System.Windows.Forms.ToolStripButton _ButtonStop;
        /// <summary>
        /// This button works in conjunction with other controls, like acquire
        /// </summary>
        protected System.Windows.Forms.ToolStripButton _ButtonStart;
        /// <summary>
        /// The state of the control: I.e, the control is either collapsed or expanded
        /// </summary>
        protected bool _Minimized;
        /// <summary>
        /// The size of the control
        /// </summary>
        private Size _CtrlSize;
        /// <summary>
        /// The imagery container
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region #### Properties ####

        /// <summary>
        /// The header is a tool that contains the control name and 4 tools.  Use this property to place
        /// a title in the header of the create control.  User controls can include ToolStripButton controls, for buttons or 
        /// gears, ToolStripTextBox controls for text entries, or ToolStripDropDownButton controls for checkbox controls
        /// </summary>
        [Category("Control Style")]
        [Description("Text to display in the header ")]
        [DefaultValue("Header")]
        public string Header
        {
            get { return this._labelHeader.Text; }
            set { this._labelHeader.Text = value; }
        }

        /// <summary>
        /// This property determines if the control has active resize functionality.
        /// </summary>
        [Category("Control Style")]
        [Description("Determines if the control has a resize control")]
        [DefaultValue(true)]
        public bool ControlResize
        {
            // These settings only show or hide the buttons. Their Click handlers stay attached.
            get { return this._ButtonResize.Visible; }
            set { this._ButtonResize.Visible = value; }
        }
        /// <summary>
        /// This property determines if the control has active cancel functionality
        /// </summary>
        [Category("Control Style")]
        [Description("Determines if the control has a cancel control")]
        [DefaultValue(true)]
        public bool ControlCancel
        {
            get { return this._ButtonCancel.Visible; }
            set { this._ButtonCancel.Visible = value; }
        }
        /// <summary>
        /// This property determines if the control has active stop functionality
        /// </summary>
        [Category("Control Style")]
        [Description("Determines if the control has a stop control")]
        [DefaultValue(true)]
        public bool ControlStop
        {
            get { return this._ButtonStop.Visible; }
            set { this._ButtonStop.Visible = value; }
        }
        /// <summary>
        /// This property determines if the control has active start functionality
        /// </summary>
        [Category("Control Style")]
        [Description("Determines if the control has a start control")]
        [DefaultValue(true)]
        public bool ControlStart
        {
            get { return this._ButtonStart.Visible; }
            set { this._ButtonStart.Visible = value; }
        }
        /// <summary>
        /// Picture to display in the heading bar
        /// </summary>
        [Category("Control Style")]
        [Description("Image displayed in the background of the header")]
        [DefaultValue(null)]
        public System.Drawing.Image HeaderImage
        {
            get { return this._toolStrip.BackgroundImage; }
            set { this._toolStrip.BackgroundImage = value; }
        }
        /// <summary>
        /// Color to display in the heading bar
        /// </summary>
        [Category("Control Style")]
        [Description("Color displayed in the background of the header")]
        [DefaultValue(null)]
        public System.Drawing.Color HeaderBackColor
        {
            get { return this._toolStrip.BackColor; }
            set { this._toolStrip.BackColor = value; }
        }

        /// <summary>
        /// If text if being displayed, this is the
        /// foreclor for the text
        /// </summary>
        [Category("Control Style")]
        [Description("Forecolor of the header text")]
        [DefaultValue(null)]
        public System.Drawing.Color HeaderForeColor
        {
            get { return this._labelHeader.ForeColor; }
            set { this._labelHeader.ForeColor = value; }
        }
        /// <summary>
        /// If text if being displayed, this is the font to use
        /// </summary>
        [Category("Control Style")]
        [Description("Font for the header")]
        public System.Drawing.Font HeaderFont
        {
            get { return this._labelHeader.Font; }
            set { this._labelHeader.Font = value; }
        }
        /// <summary>
        /// Determines if the control is expanded or collapsed.  Setting 
        /// a different value toggles the resize button.
        /// </summary>
        [Category("Control Style")]
        [Description("The collapsed state for the control")]
        [DefaultValue(false)]
        public bool Minimized
        {
            set
            {
                // This calls the resize button's handler so that size, image and tooltip change
                // together, also when the button is hidden. Setting the current value does nothing.
                if (value != _Minimized)
                    OnButtonResizeClick(_ButtonResize, EventArgs.Empty);
            }
            get
            {
                return this._Minimized;
            }
        }

        #endregion // Properties

        /// <summary>
        /// Constructor
        /// </summary>
        public BasicControls()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // _CtrlSize starts as the designer size of 375 by 116. After that it holds the size
            // saved at the last collapse.
            this._Minimized = false;
            this._CtrlSize = this.Size;
        }
        /// <summary>
        /// Collapse the control programmatically
        /// </summary>
        public void MinimizeMe()
        {
            // This calls the handler directly, without raising the button's Click event.
            if( !_Minimized )
                OnButtonResizeClick(this, null);
        }
        /// <summary>
        /// Internal method to copy data from a base user control class 
        /// </summary>
        /// <param name="basic"></param>
        private void Copy(BasicControls basic)
        {
            if (basic != null)
            {
                this._labelHeader.Text = basic._labelHeader.Text;
            }
        }
        /// <summary>
        /// Start the timer to drive the Start methods of the foundation
        /// </summary>
        public virtual void StartTimer()
        {
        }
        /// <summary>
        /// Stop the timer to stop the Start methods of the foundation
        /// </summary>
        public virtual void StopTimer()
        {
        }
        /// <summary>
        /// Reset the control width
        /// </summary>
        public void ResetWidth(int width)
        {
            // The width is saved too, so expanding after a collapse uses this width rather than
            // the one saved earlier.
            this.Width = width;
            this._CtrlSize.Width = width;
        }
        /// <summary>
        /// Resize the control to display more data
        /// </summary>
        protected virtual void OnButtonResizeClick(object sender, EventArgs e)
        {
            // Expanding restores the size saved at the last collapse, or the last ResetWidth.
            if (_Minimized)
            {
                this.Size = _CtrlSize;
                this._Minimized = false;
                // The image keys must match the names set in InitializeComponent. An unknown key
                // gives a null image.
                _ButtonResize.Image = _ImgLst.Images["Collapse2.bmp"];
                this._ButtonResize.ToolTipText = "Collapse";
            }
            else
            {
                // Save the current size before shrinking to the tool strip (375 by 25 by default),
                // so only the header stays visible.
                this._CtrlSize = this.Size;
                this.Size = _toolStrip.Size;
                this._Minimized = true;
                this._ButtonResize.Image = _ImgLst.Images["Expand2.bmp"];
                this._ButtonResize.ToolTipText = "Expand";

            }
        }
        /// <summary>
        /// Remove the control from its parent and release memory
        /// </summary>
        protected virtual void OnButtonCancelClick(object sender, EventArgs e)
        {
            // basic cancel methods -- removes control from a parent flow panel
            // and releases the memory used by the control
            if (this.Parent is FlowLayoutPanel)
            {
                ((FlowLayoutPanel)this.Parent).Controls.Remove(this);
            }
            // The control must not be used after this. Overrides that call the base should do
            // their own work first.
            this.Dispose();
        }
        /// <summary>
        /// This a shell, so replace for activation methods
        /// </summary>
        protected virtual void OnButtonStartClick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// This a shell, so replace for deactivation methods
        /// </summary>
        protected virtual void OnButtonStopClick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null) components.Dispose();
            }

            try
            {
                // From a non-UI thread, the base dispose is queued to the UI thread. It then runs
                // after this method has returned.
                if (this.InvokeRequired)
                    this.BeginInvoke((MethodInvoker)delegate { base.Dispose(disposing); });
                else
                    base.Dispose(disposing);
            }
            catch { }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicControls));
            this._panelBasicControl = new System.Windows.Forms.Panel();
            this._panelToolBar = new System.Windows.Forms.Panel();
            this._ImgLst = new System.Windows.Forms.ImageList(this.components);
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._labelHeader = new System.Windows.Forms.ToolStripLabel();
            this._ButtonResize = new System.Windows.Forms.ToolStripButton();
            this._ButtonCancel = new System.Windows.Forms.ToolStripButton();
            this._ButtonStop = new System.Windows.Forms.ToolStripButton();
            this._ButtonStart = new System.Windows.Forms.ToolStripButton();
            this._panelBasicControl.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelBasicControl
            // 
            this._panelBasicControl.AutoScroll = true;
            this._panelBasicControl.BackColor = System.Drawing.Color.Transparent;
            this._panelBasicControl.Controls.Add(this._panelToolBar);
            this._panelBasicControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelBasicControl.Location = new System.Drawing.Point(0, 25);
            this._panelBasicControl.Name = "_panelBasicControl";
            this._panelBasicControl.Size = new System.Drawing.Size(375, 91);
            this._panelBasicControl.TabIndex = 0;
            // 
            // _panelToolBar
            // 
            this._panelToolBar.AutoSize = true;
            this._panelToolBar.BackColor = System.Drawing.Color.Transparent;
            this._panelToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelToolBar.Location = new System.Drawing.Point(0, 0);
            this._panelToolBar.Name = "_panelToolBar";
            this._panelToolBar.Size = new System.Drawing.Size(375, 0);
            this._panelToolBar.TabIndex = 1;
            // 
            // _ImgLst
            // 
            this._ImgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_ImgLst.ImageStream")));
            this._ImgLst.TransparentColor = System.Drawing.Color.Transparent;
            this._ImgLst.Images.SetKeyName(0, "Cancel2.bmp");
            this._ImgLst.Images.SetKeyName(1, "Collapse2.bmp");
            this._ImgLst.Images.SetKeyName(2, "Expand2.bmp");
            this._ImgLst.Images.SetKeyName(3, "Stop2.bmp");
            this._ImgLst.Images.SetKeyName(4, "Cancel.bmp");
            this._ImgLst.Images.SetKeyName(5, "Collapse.bmp");
            this._ImgLst.Images.SetKeyName(6, "Expand.bmp");
            this._ImgLst.Images.SetKeyName(7, "Stop.bmp");
            this._ImgLst.Images.SetKeyName(8, "Start.bmp");
            this._ImgLst.Images.SetKeyName(9, "Start2.bmp");
            // 
            // _toolStrip
            // 
            this._toolStrip.BackColor = System.Drawing.SystemColors.HotTrack;
            
            this._toolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._toolStrip.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;

            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._labelHeader,
            this._ButtonResize,
            this._ButtonCancel,
            this._ButtonStop,
            this._ButtonStart});
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(375, 25);
            this._toolStrip.TabIndex = 1;
            this._toolStrip.Text = "Header Tools";
            // 
            // _labelHeader
            // 
            this._labelHeader.ForeColor = System.Drawing.Color.White;
            this._labelHeader.Name = "_labelHeader";
            this._labelHeader.Size = new System.Drawing.Size(46, 22);
            this._labelHeader.Text = "Header";
            // 
            // _ButtonResize
            // 
            this._ButtonResize.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonResize.BackColor = System.Drawing.Color.Transparent;
            this._ButtonResize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._ButtonResize.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonResize.Image")));
            this._ButtonResize.ImageTransparentColor = System.Drawing.Color.Black;
            this._ButtonResize.Name = "_ButtonResize";
            this._ButtonResize.Size = new System.Drawing.Size(23, 22);
            this._ButtonResize.Text = "toolStripButton1";
            this._ButtonResize.ToolTipText = "Collapse";
            // 
            // _ButtonCancel
            // 
            this._ButtonCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this._ButtonCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._ButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonCancel.Image")));
            this._ButtonCancel.ImageTransparentColor = System.Drawing.Color.Black;
            this._ButtonCancel.Name = "_ButtonCancel";
            this._ButtonCancel.Size = new System.Drawing.Size(23, 22);
            this._ButtonCancel.Text = "toolStripButton2";
            this._ButtonCancel.ToolTipText = "Cancel";
            // 
            // _ButtonStop
            // 
            this._ButtonStop.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonStop.BackColor = System.Drawing.Color.Transparent;
            this._ButtonStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._ButtonStop.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonStop.Image")));
            this._ButtonStop.ImageTransparentColor = System.Drawing.Color.Black;
            this._ButtonStop.Name = "_ButtonStop";
            this._ButtonStop.Size = new System.Drawing.Size(23, 22);
            this._ButtonStop.Text = "toolStripButton3";
            this._ButtonStop.ToolTipText = "Stop";
            // 
            // _ButtonStart
            // 
            this._ButtonStart.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._ButtonStart.BackColor = System.Drawing.Color.Transparent;
            this._ButtonStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._ButtonStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._ButtonStart.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonStart.Image")));
            this._ButtonStart.ImageTransparentColor = System.Drawing.Color.Black;
            this._ButtonStart.Name = "_ButtonStart";
            this._ButtonStart.Size = new System.Drawing.Size(23, 22);
            this._ButtonStart.Text = "toolStripButton4";
            this._ButtonStart.ToolTipText = "Start";
            // 
            // BasicControls
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.Controls.Add(this._panelBasicControl);
            this.Controls.Add(this._toolStrip);
            this.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(45, 25);
            this.Name = "BasicControls";
            this.Size = new System.Drawing.Size(375, 116);
            this._panelBasicControl.ResumeLayout(false);
            this._panelBasicControl.PerformLayout();
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

            //Register Start Event
            this._ButtonStart.Click += new System.EventHandler(this.OnButtonStartClick);
            //Register Stop Event
            this._ButtonStop.Click += new System.EventHandler(this.OnButtonStopClick);
            //Register Cancel Event
            this._ButtonCancel.Click += new System.EventHandler(this.OnButtonCancelClick);
            //Register REsize Event
            this._ButtonResize.Click += new System.EventHandler(this.OnButtonResizeClick);
        }
        #endregion
    }
}
