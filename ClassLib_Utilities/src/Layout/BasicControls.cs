/*
 * A header-bar user control: a navy tool strip with a header label and right-aligned resize,
 * cancel, stop and start buttons, docked at the top of a panel that fills the control. The public
 * properties read and write the strip and its items directly, so they keep no state of their own.
 * The resize button toggles between a collapsed size equal to the strip and an expanded size saved
 * in _CtrlSize, and the Minimized setter goes through that same handler. The cancel, stop and
 * start handlers are empty virtual hooks, and ResetWidth keeps the saved size in step with width
 * changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClassLib_Utilities.Layout
{
    /// <summary>
    /// Meant to be derived from: the controls are protected fields and each button's Click is wired
    /// to a protected virtual handler that a subclass can override.
    /// </summary>
    public class BasicControls : UserControl
    {
        // private variables
        private bool _Minimized;

        private Size _CtrlSize;

        /// <summary>
        /// Owns the ImageList so Dispose can release it along with the container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its current size becomes the whole control's size when collapsed.
        /// </summary>
        protected System.Windows.Forms.ToolStrip _toolStrip;
        protected System.Windows.Forms.ToolStripLabel _labelHeader;
        /// <summary>
        /// Holds the button icons under file-name keys, which the resize handler uses to swap the
        /// collapse and expand images.
        /// </summary>
        private System.Windows.Forms.ImageList _ImgLst;
        protected System.Windows.Forms.Panel _panelBasicControl;
        protected System.Windows.Forms.Panel _panelToolBar;
        /// <summary>
        /// The four buttons are protected so derived classes can change them; their Visible flags
        /// back the ControlResize, ControlCancel, ControlStop and ControlStart properties.
        /// </summary>
        protected System.Windows.Forms.ToolStripButton _ButtonResize;
        protected System.Windows.Forms.ToolStripButton _ButtonCancel;
        protected System.Windows.Forms.ToolStripButton _ButtonStop;
        protected System.Windows.Forms.ToolStripButton _ButtonStart;

        /// <summary>
        /// Gets or sets the text for the header
        /// </summary>
        [CategoryAttribute("Control Style"),
        DescriptionAttribute("Text to display in the header "),
        DefaultValueAttribute("Header")]
        public string Header
        {
            // Forwards to the label with no backing field, so the text set in the designer or at
            // runtime is the only copy.
            get { return _labelHeader.Text; }
            set { _labelHeader.Text = value; }
        }

        /// <summary>
        /// Gets or sets if the control has a resize button
        /// </summary>
        [CategoryAttribute("Control Style"),
        DescriptionAttribute("Determines if the control has a resize control"),
        DefaultValueAttribute(true)]
        public bool ControlResize
        {
            // Hiding the button only removes it from the strip; Minimized can still collapse or
            // expand the control.
            get { return _ButtonResize.Visible; }
            set
            {
                _ButtonResize.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets if the control has a cancel button
        /// </summary>
        [CategoryAttribute("Control Style"),
        DescriptionAttribute("Determines if the control has a cancel control"),
        DefaultValueAttribute(true)]
        public bool ControlCancel
        {
            get { return _ButtonCancel.Visible; }
            set { _ButtonCancel.Visible = value; }
        }

        /// <summary>
        /// Gets or sets if the control has a stop button
        /// </summary>
        [CategoryAttribute("Control Style"),
        DescriptionAttribute("Determines if the control has a stop control"),
        DefaultValueAttribute(true)]
        public bool ControlStop
        {
            get { return _ButtonStop.Visible; }
            set { _ButtonStop.Visible = value; }
        }

        /// <summary>
        /// Gets or sets if the control has a start button
        /// </summary>
        [CategoryAttribute("Control Style"),
        DescriptionAttribute("Determines if the control has a start control"),
        DefaultValueAttribute(true)]
        public bool ControlStart
        {
            get { return _ButtonStart.Visible; }
            set { _ButtonStart.Visible = value; }
        }

        /// <summary>
        /// Gets or sets the header image
        /// </summary>
        [CategoryAttribute("Control Style"),
        DescriptionAttribute("Image displayed in the background of the header"),
        DefaultValueAttribute(null)]
        public Image HeaderImage
        {
            // The strip stretches this image across the header, because its BackgroundImageLayout
            // is Stretch.
            get { return _toolStrip.BackgroundImage; }
            set { _toolStrip.BackgroundImage = value; }
        }

        /// <summary>
        /// Gets or sets the header backcolor
        /// </summary>
        [CategoryAttribute("Control Style"),
        DescriptionAttribute("Color displayed in the background of the header"),
        DefaultValueAttribute(null)]
        public Color HeaderBackColor
        {
            get { return _toolStrip.BackColor; }
            set { _toolStrip.BackColor = value; }
        }

        /// <summary>
        /// Gets or sets the header forecolor
        /// </summary>
        [CategoryAttribute("Control Style"),
        DescriptionAttribute("Forecolor of the header text"),
        DefaultValueAttribute(null)]
        public Color HeaderForeColor
        {
            get { return _labelHeader.ForeColor; }
            set { _labelHeader.ForeColor = value; }
        }

        /// <summary>
        /// Gets or sets the header font
        /// </summary>
        [CategoryAttribute("Control Style"),
        DescriptionAttribute("Font for the header")]
        public Font HeaderFont
        {
            // No DefaultValue is given, so the designer compares against the label's own font when
            // deciding whether to serialize it.
            get { return _labelHeader.Font; }
            set { _labelHeader.Font = value; }
        }

        /// <summary>
        /// Gets or sets if the control is minimized
        /// </summary>
        [CategoryAttribute("Control Style"),
        DescriptionAttribute("The collapsed state for the control"),
        DefaultValueAttribute(false)]
        public bool Minimized
        {
            get { return _Minimized; }
            set
            {
                // The handler toggles rather than sets, so this check is what makes assigning the
                // current value a no-op; without it, Minimized = true on a collapsed control would
                // expand it.
                if (value != _Minimized)
                {
                    // Calling the button's click handler keeps the size, image and tooltip changes
                    // in OnButtonResizeClick, lets derived overrides of it run as well, and works
                    // when the button is hidden.
                    OnButtonResizeClick(_ButtonResize, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Creates the control.
        /// </summary>
        public BasicControls()
        {
            InitializeComponent();
            _Minimized = false;
            // Only a starting value: the collapse step overwrites _CtrlSize before any expand
            // reads it.
            _CtrlSize = Size;
        }

        /// <summary>
        /// Copies the header text from another control.
        /// </summary>
        /// <param name="basic"></param>
        private void Copy(BasicControls basic)
        {
            // A null source leaves the header text unchanged.
            if (basic != null)
            {
                _labelHeader.Text = basic._labelHeader.Text;
            }
        }

        /// <summary>
        /// Sets the width of the control and of its expanded size.
        /// </summary>
        /// <param name="width"></param>
        public void ResetWidth(int width)
        {
            Width = width;
            // Restoring writes the whole saved size, so a width set only on the control while it
            // is collapsed would be lost on expand. For example, with the control collapsed to
            // 200x25 and _CtrlSize 200x89, ResetWidth(300) gives 300x25 now and 300x89 after
            // expanding.
            _CtrlSize.Width = width;
        }

        /// <summary>
        /// When the resize button is clicked this function is called.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnButtonResizeClick(object sender, EventArgs e)
        {
            // _Minimized decides the direction, so every call flips the state and the icon.
            if (_Minimized)
            {
                // The saved size replaces the current one completely, so any height change made
                // while collapsed is discarded.
                Size = _CtrlSize;
                _Minimized = false;

                _ButtonResize.Image = _ImgLst.Images["Collapse2.bmp"];
                _ButtonResize.ToolTipText = "Collapse";
            }
            else
            {
                // Saves the current size first so that a resize made while expanded is the size
                // restored later.
                _CtrlSize = Size;
                // With the designer defaults, the control shrinks from 200x89 to the strip's
                // 200x25; MinimumSize of 45x25 allows that height.
                Size = _toolStrip.Size;
                _Minimized = true;

                _ButtonResize.Image = _ImgLst.Images["Expand2.bmp"];
                _ButtonResize.ToolTipText = "Expand";
            }
        }

        /// <summary>
        /// When the cancel button is clicked this function is called.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnButtonCancelClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the start button is clicked this function is called.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnButtonStartClick(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// When the stop button is clicked this function is called.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnButtonStopClick(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Overrides the dispose function.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the explicit disposing path releases the container; base.Dispose then handles
            // the control and its children.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicControls));
            this._panelBasicControl = new System.Windows.Forms.Panel();
            this._panelToolBar = new System.Windows.Forms.Panel();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._labelHeader = new System.Windows.Forms.ToolStripLabel();
            this._ButtonResize = new System.Windows.Forms.ToolStripButton();
            this._ButtonCancel = new System.Windows.Forms.ToolStripButton();
            this._ButtonStop = new System.Windows.Forms.ToolStripButton();
            this._ButtonStart = new System.Windows.Forms.ToolStripButton();
            this._ImgLst = new System.Windows.Forms.ImageList(this.components);
            this._panelBasicControl.SuspendLayout();
            this._panelToolBar.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelBasicControl
            // 
            this._panelBasicControl.BackColor = System.Drawing.Color.Transparent;
            this._panelBasicControl.Controls.Add(this._panelToolBar);
            this._panelBasicControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelBasicControl.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._panelBasicControl.Location = new System.Drawing.Point(0, 0);
            this._panelBasicControl.Name = "_panelBasicControl";
            this._panelBasicControl.Size = new System.Drawing.Size(200, 89);
            this._panelBasicControl.TabIndex = 0;
            // 
            // _panelToolBar
            // 
            this._panelToolBar.AutoSize = true;
            this._panelToolBar.BackColor = System.Drawing.Color.Transparent;
            this._panelToolBar.Controls.Add(this._toolStrip);
            this._panelToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelToolBar.Location = new System.Drawing.Point(0, 0);
            this._panelToolBar.Name = "_panelToolBar";
            this._panelToolBar.Size = new System.Drawing.Size(200, 25);
            this._panelToolBar.TabIndex = 1;
            // 
            // _toolStrip
            // 
            this._toolStrip.BackColor = System.Drawing.Color.Navy;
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
            this._toolStrip.Size = new System.Drawing.Size(200, 25);
            this._toolStrip.TabIndex = 0;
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
            this._ButtonResize.Click += OnButtonResizeClick;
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
            this._ButtonCancel.Click += OnButtonCancelClick;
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
            this._ButtonStop.Click += OnButtonStopClick;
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
            this._ButtonStart.Click += OnButtonStartClick;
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
            // BasicControls
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.Controls.Add(this._panelBasicControl);
            this.MinimumSize = new System.Drawing.Size(45, 25);
            this.Name = "BasicControls";
            this.Size = new System.Drawing.Size(200, 89);
            this._panelBasicControl.ResumeLayout(false);
            this._panelBasicControl.PerformLayout();
            this._panelToolBar.ResumeLayout(false);
            this._panelToolBar.PerformLayout();
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
