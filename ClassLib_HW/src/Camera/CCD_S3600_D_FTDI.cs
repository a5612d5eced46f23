/*
 * Drives a line-scan CCD over an FTDI USB link through the CameraDevice interface. StartExposure
 * launches a background thread that sends a streaming command and reads frames of two bytes per
 * pixel. The thread sums ExpPerImage frames, writes their average into one of two alternating
 * buffers and sets that buffer's gotOne flag. OnReadImage waits up to a second for a flagged
 * buffer and copies it into the single-row image array. StopExposure sets done and waits for the
 * thread, whose finally block sends the stop-streaming command.
 */
using System;
using System.Threading;
using System.Drawing;
using ClassLib_Utilities;

namespace ClassLib_HW.Camera {
  public class CCD_S3600_D_FTDI : CameraDevice {
    private const string cName = "CCD_S3600_D_FTDI";

    /// <summary>
    /// Two averaged-image buffers, allocated by threadFunc at the image width. Each one is the lock
    /// shared by the writer thread and OnReadImage.
    /// </summary>
    private ushort[][] pixels = new ushort[TotalBuffers][];
    /// <summary>
    /// gotOne[i] is true once buffer i holds a finished average; the thread clears the next
    /// buffer's flag before it starts filling that buffer.
    /// </summary>
    private bool[] gotOne = new bool[TotalBuffers];

    private Thread Cnct;
    private FormAlert form = new FormAlert();

    private bool _Connected = false;
    protected bool _Error = false;
    /// <summary>
    /// done asks the acquisition loop to stop; running is true while the thread body executes.
    /// </summary>
    private bool done = false;
    private bool running = false;
    private double _FPS = 2.0;

    byte currImage = 0;

    //Command for the Hamamatsu camera... see hamamatsu_comand in CCDServer
    const byte CMD_SET_INTEGRATION_TIME = 193;
    const byte CMD_SET_SCANS_PER_ACQUISITION = 194;
    const byte CMD_SET_CCD_OPERATING_MODE = 195;
    const byte CMD_SET_TRIGOUT_BEFORE_INTEGRATION = 196;
    const byte CMD_SET_HW_DARK_CORRECTION = 197;
    const byte CMD_INITIATE_ACQUISITION_FOR_NUM_OF_SCANS = 198;
    const byte CMD_ACQUISITION_STREAMING = 199;
    const byte CMD_STOP_ACQUISITION_STREAMING = 200;

    const byte CMD_TRIG_OUT_ENABLE  = 225;

    public override bool IsConnected { get { return this._Connected; } }
    /// <summary>
    /// True when either buffer holds a completed image.
    /// </summary>
    public override bool IsImageReady { get { return gotOne[0] | gotOne[1]; } }
    public override bool Error { get { return this._Error; } }
    const int NUMBER_OF_ACTIVE_CCD_PIXELS = 3648;

    const byte TotalBuffers = 2;

    /// <summary>
    /// The device receives whole milliseconds converted to microseconds, but the stored value keeps
    /// the fraction: 12.7 is sent as 12000 while the getter still returns 12.7.
    /// </summary>
    public override double ExposureMilliSec {
      get { return _ExposureSec * 1000.0; }
      set {
        SetExposure_ms((int)value);
        this._ExposureSec = value / 1000.0;
      }
    }

    public override short ExpPerImage {
      get { return expPerImage; }
      set {
        SetExpPerFrame(value);
        expPerImage = value;
      }
    }

    private clsFTDI FTDXX_Usb;


    /// <summary>
    /// The maximum window is 3648 pixels wide and 1 row high.
    /// </summary>
    public CCD_S3600_D_FTDI(clsFTDI usbCon) {
      SetWindowMax(new Rectangle(0, 0, NUMBER_OF_ACTIVE_CCD_PIXELS, 1));
      _Image2DArr = new ushort[_Window.Width][];
      FTDXX_Usb = usbCon;
    }

    /// <summary>
    /// Does not open the link; it only reflects whether the supplied clsFTDI reports connected.
    /// Setting done also ends any running acquisition loop.
    /// </summary>
    public override bool Connect() {
      string txt = "";

      done = true;
      try {
        this._Connected = ((FTDXX_Usb != null) && FTDXX_Usb.Connected);
      } catch (Exception ex) {
        txt = ".\n" + ex.Message;
        form.ShowAlert(txt, "CCD USB Connect Error");
        txt = txt.Replace("\n", ", ");
        clsLog.ErrorLog("CCD DAQ Connect Error", txt);
        _Connected = false;
      }
      return this._Connected;
    }

    /// <summary>
    /// One array per column, each Height long; OnReadImage fills only element 0 of each column.
    /// </summary>
    protected virtual void InitializeImageArrays() {
      lock (this._Image2DArr) {
        try {
          this._Image2DArr = new ushort[this._Window.Width][];
          for (int i = 0; i < this._Window.Width; i++) { this._Image2DArr[i] = new ushort[this._Window.Height]; }
        } catch (Exception e) { clsLog.ErrorLog(cName, "InitializeImageArrays Error: " + e.Message); }
      }
    }

    /// <summary>
    /// Closes the USB link, and any exception is ignored.
    /// </summary>
    public override void Disconnect() {
      try {
        if (this.IsConnected) {
          if (_Connected)
            FTDXX_Usb.CloseConnection();
          this._Connected = false;
        }
      } catch (Exception) { }
    }

    public override bool StartExposure() {
      bool rtn = false;

      try {
        if (this.IsConnected) {
          // Both flags are cleared before the thread starts, so an image from a previous run is
          // not read.
          gotOne[0] = false; gotOne[1] = false;
          Cnct = new Thread(new ThreadStart(threadFunc));
          Cnct.Priority = ThreadPriority.Highest;
          running = false;
          done = false;
          Cnct.Start();
          rtn = true;
        }
      } catch (Exception e) { clsLog.ErrorLog(cName, "StartExposure Error: " + e.Message); }

      return rtn;
    }

    public override void StopExposure() {
      try {
        if (this.IsConnected) {   //Wait until current exposure is done...
          done = true;
          Thread.Sleep(1);
          // The thread checks done only after its current GetBuffer call returns, which can take
          // up to its 1000 timeout, so this wait can last about that long.
          while ((Cnct != null) && Cnct.IsAlive) { done = true; Thread.Sleep(1); }
        }
      } catch (Exception e) { clsLog.ErrorLog(cName, "StopExposure Error: " + e.Message); }
    }

    protected override void OnReadImage() {
      bool err = false;

      try {
        if (_Connected) {
          DateTime timeout = DateTime.Now;
          int i;

          i = 0;
          // Checks the two buffers alternately every millisecond and gives up after one second. A
          // break leaves i on the buffer that was just checked.
          while (!gotOne[i]) {
            Thread.Sleep(1);
            if (timeout.AddMilliseconds(1000) <= DateTime.Now) { break; }
            i ^= 1;  //toggle bt 1 and 0...
          }
          if (gotOne[i]) {
            lock (pixels[i]) {
              int cnt, j;
              // Copies one value per column; pixels was sized from the same width when the thread
              // started.
              cnt = this._Image2DArr.GetLength(0);
              for (j = 0; j < cnt; j++) {
                this._Image2DArr[j][0] = pixels[i][j];
              }
            }
          } else {
            clsLog.ErrorLog(cName, "CCD no image data error.");
            err = true;  //Not getting data...
          }
        } else {
          clsLog.ErrorLog(cName, "CCD has not been initialized.");
        }
      } catch (Exception e) { clsLog.ErrorLog(cName, "OnReadImage Error: " + e.Message); } finally { this._Error = err; }
    }

    protected override void OnSetFrame(Rectangle Frame) {
      // Frames outside WindowMax are ignored, and the image arrays are reallocated for an accepted
      // frame.
      if (IsConnected && CameraDevice.IsSubframe(WindowMax, Frame)) {
        _Window = Frame;
        InitializeImageArrays();
      }
    }

    protected override void OnSetSubframe(Rectangle Subframe) {
      if (this.IsConnected) {
        // Subframe coordinates are relative to the current window, so they are shifted into
        // absolute sensor coordinates.
        Subframe.X += _Window.X;
        Subframe.Y += _Window.Y;  //offset subframe
        OnSetFrame(Subframe);
      }
    }

    #region Support Functions

    /// <summary>
    /// Writes val big-endian into four bytes starting at startidx; for example, 5000 (0x1388)
    /// becomes 0x00, 0x00, 0x13, 0x88.
    /// </summary>
    private void bytesToArray4(int val, byte[] ary, int startidx) {
      int shft = 24;

      ary[startidx++] = (byte)((val >> shft) & ((1 << 8) - 1)); shft -= 8;
      ary[startidx++] = (byte)((val >> shft) & ((1 << 8) - 1)); shft -= 8;
      ary[startidx++] = (byte)((val >> shft) & ((1 << 8) - 1));
      ary[startidx++] = (byte)((val) & ((1 << 8) - 1));
    }

    private void SetExposure_ms(int ms) {
      SendCmd32(CMD_SET_INTEGRATION_TIME, ms * 1000);
    }

    private void SetExpPerFrame(int exposures) {
      SendCmd32(CMD_SET_SCANS_PER_ACQUISITION, exposures);
    }

    /// <summary>
    /// Sends a five-byte command: the command byte followed by the 32-bit value. A failed send is
    /// logged with all five bytes.
    /// </summary>
    private void SendCmd32(byte cmd, int val) {
      byte[] cmdData = new byte[5];
      string txt = "";

      try {
        txt += cName + ".PDA_SendCmd32()";
        if (_Connected) {
          cmdData[0] = cmd;
          bytesToArray4(val, cmdData, 1);
          if (!FTDXX_Usb.SendCommand(cmdData, true)) clsLog.ErrorLog(cName, "PDA error sending " + cmdData[0] + "," + cmdData[1] + "," + cmdData[2] + "," + cmdData[3] + "," + cmdData[4]);
        } else {
          clsLog.ErrorLog(cName, "PDA has not been initialized.");
        }
      } catch (Exception e) { clsLog.ErrorLog(cName, "OnReadImage Error: " + e.Message); }
    }
    #endregion

    #region Thread
    private void threadFunc() {
      byte[] cmdCCDAcquisition = { CMD_ACQUISITION_STREAMING };
      byte[] cmdCCDStopAcquisition = { CMD_STOP_ACQUISITION_STREAMING };

      int imgCounter = 0;
      // The width is captured once, so a frame change during streaming does not resize the
      // buffers.
      int numPixels = this._Image2DArr.GetLength(0);  //image width
      int[] sumPixels = new int[numPixels];
      running = true;
      done = false;
      string txt = "";

      for (byte i = 0; i < TotalBuffers; i++) { pixels[i] = new ushort[numPixels]; gotOne[i] = false; }  //end for i...
      currImage = 0;
      DateTime expTime = DateTime.Now;
      try {
        if (_Connected)
          FTDXX_Usb.ClearBuf();
        if (!FTDXX_Usb.SendCommand(cmdCCDAcquisition, false)) { throw new Exception("Sending streaming command failed."); }

        do {
          int j;
          byte[] buff;
          // Two bytes per pixel; 3648 pixels need 7296 bytes per frame.
          uint len = (uint)(numPixels * 2);

          if (!_Connected) { throw new Exception("No CCD connection"); }
          buff = FTDXX_Usb.GetBuffer(1000, len);
          j = 0;
          if ((buff != null) && (buff.Length >= len)) {
            // Frames are summed until expPerImage have been added. The next complete frame only
            // triggers publication of the average and is not added.
            if (imgCounter < expPerImage) {
              for (int i = 0; i < numPixels; i++) {
                sumPixels[i] += (ushort)(buff[j] * 256 + buff[j + 1]);//swap the order from hi/low to low/hi
                j += 2;
              }
              imgCounter++;
            } else {
              // The sums are ints, so they hold several 16-bit frames. Three frames of 1000, 1002
              // and 1004 sum to 3006 and publish 1002; the sum is then reset for the next image.
              lock (pixels[currImage]) { for (int i = 0; i < numPixels; i++) { pixels[currImage][i] = (ushort)(sumPixels[i] / this.ExpPerImage); sumPixels[i] = 0; } }
              if (timeLog != null) {
                int ms = (int)(DateTime.Now - expTime).TotalMilliseconds;
                timeLog.Log("Exposures: " + imgCounter + " in " + ms + "ms");
                if (txt.Length > 0) { timeLog.Log(txt); txt = ""; }
              }
              expTime = DateTime.Now;
              imgCounter = 0;
              // Publishes the buffer, moves to the other one and clears its flag. After the first
              // pass only the newest finished buffer stays flagged.
              gotOne[currImage] = true;  //flag the first image taken
              currImage++;
              if (currImage >= TotalBuffers) { currImage = 0; }
              gotOne[currImage] = false;
            }
          } else { Thread.Sleep(1); }
        } while (!done);
      } catch (Exception e) {
        done = true;
        clsLog.ErrorLog(cName, "Thread Error: " + e.ToString());
        if (timeLog != null) { timeLog.Log("Time thread exception: " + e.Message); }
      }
      finally {
        // On any exit, normal or by exception, streaming is stopped and data that arrived
        // afterward is drained before running is cleared.
        if (_Connected) {
          FTDXX_Usb.SendCommand(cmdCCDStopAcquisition, false);  //Hamamatsu 3600 sits streaming room temperature spectra if it does not receive this command
          Thread.Sleep(50);
          FTDXX_Usb.ClearBuf();
          Thread.Sleep(50);
        }
        running = false;
      }
    }
    #endregion
  }
}
