/*
 * Drives a camera through the SxCam library and delivers two-channel frames, each averaged over
 * several readouts. Connect opens the camera, sizes the window from the sensor and binning,
 * allocates buffers and starts threadFunc. While running is set, threadFunc latches and reads,
 * sending each readout alternately to channel 0 (blue) or channel 1 (red), then averages them into
 * one of two pixels buffers and flags it in gotOne. OnReadImage takes the next flagged buffer,
 * maps it through the rotation into the 2D arrays and clears the flag. lockCamera guards the
 * camera and the readout buffers, and myLock guards the 2D arrays and the reader's flag handling.
 */
using System;
using System.Drawing;
using System.Threading;
using ClassLib_Utilities;
using SxWinCS;
using Microsoft.Win32.SafeHandles;

namespace ClassLib_HW.Camera
{
  public class Cam2C_Starlight : Cam2C_Device
  {
    const string cName = "CameraStarlight";
    /// <summary>
    /// done ends threadFunc's outer loop; Connect, Disconnect and the finalizer all set it.
    /// </summary>
    bool _Error, done;

    private Thread Cnct;
    private SxCam cam = new SxCam();
    private bool running;
    private ushort iModel;
    private SafeFileHandle sxHandle = null;
    const byte TotalBuffers = 2;
    object lockCamera = new object();
    object myLock = new object();
    /// <summary>
    /// Indexed [buffer][channel][pixel]: two buffers, each holding a blue (0) and a red (1) flat
    /// array of Width × Height values in camera readout order.
    /// </summary>
    ushort[][][] pixels = new ushort[TotalBuffers][][];
    /// <summary>
    /// Buffer that OnReadImage reads next; threadFunc writes its own index ind, and both toggle
    /// with ^= 1.
    /// </summary>
    byte currImage = 0;
    sxModels modelData = new sxModels();
    enum eCOLORS { eBLUE, eRED};
    /// <summary>
    /// gotOne[b] is true while buffer b holds a finished frame that has not yet been read.
    /// </summary>
    bool[] gotOne = new bool[TotalBuffers];
    /// <summary>
    /// Binning factors in CCD axis order, swapped from _binX/_binY when the image is rotated;
    /// GetCCDWindow uses them to scale back to unbinned sensor coordinates.
    /// </summary>
    ushort rbinX, rbinY;
    public int selectedCamera = 0;
    DateTime start;

    #region ICameraDevice Members

    public override bool IsConnected
    {
      get
      {
        return sxHandle != null && !sxHandle.IsClosed;
      }
    }

    public override bool IsImageReady
    {
      get
      {
        return gotOne[0] || gotOne[1];
      }
    }

    public override bool Error
    {
      get { return _Error; }
    }

    #endregion


    #region Constructors
    public Cam2C_Starlight() 
    {
    }

    /// <summary>
    /// Only sets done, so the acquisition thread ends once its outer loop next checks it.
    /// </summary>
    ~Cam2C_Starlight() { done = true; }
    #endregion
    #region ICameraDevice Methods

    public override bool Connect()
    {
      // Result holds the sxGetCameraParams return when a camera opens and the sxOpen result
      // otherwise; Connect returns true when it is nonzero.
      int Result = 0;
      try
      {
        // Stops any earlier acquisition thread and waits for it, so the old thread has finished
        // before the handle is replaced.
        running = false; done = true;
        if (Cnct != null && Cnct.IsAlive) Cnct.Join();
        SafeFileHandle[] camHandles = new SafeFileHandle[1];
        Result = cam.sxOpen(ref camHandles);
        sxHandle = camHandles[0];
        if(Result > 0)
        {
          sxHandle = camHandles[0];
          iModel = cam.sxGetCameraModel(sxHandle);
          t_sxccd_params sp = new t_sxccd_params();
          sxInfoPack info = new sxInfoPack();
          Result = cam.sxGetCameraParams(sxHandle, 0, ref sp);
          // The window is kept in binned image pixels, and rotation swaps the sensor's width and
          // height, e.g. a 1000 × 600 sensor at bin 2 × 2 gives a 300 × 500 window.
          if(rotateImage > 0)
          {
            _Window = new Rectangle(0, 0, sp.height / _binY, sp.width / _binX);
            rbinX = _binY; rbinY = _binX;
          }
          else
          { 
            _Window = new Rectangle(0, 0, sp.width / _binX, sp.height / _binY);
            rbinX = _binX; rbinY = _binY;
          }
          // Records the full window as WindowMax, which OnSetFrame and GetCCDWindow measure
          // against.
          SetWindowMax(_Window);
          _Image2DArr = new ushort[_Window.Width][];
          InitializeImageArrays();
        }
      }
      catch (Exception ex) { clsLog.ErrorLog(cName, "Connect Error: " + ex.Message); }
      // The thread is started even when opening failed; it idles until running and IsConnected
      // both hold.
      Cnct = new Thread(new ThreadStart(threadFunc));
      Cnct.Priority = ThreadPriority.Highest;
      Cnct.IsBackground = true;
      running = false; start = DateTime.Now;
      // done is cleared before Start so the do-while condition keeps the thread looping.
      done = false;
      Cnct.Start();
      return Result != 0;
    }
    
    public override void Disconnect()
    {
      try
      {
        // Gives the thread ten 100 ms waits, about one second, to exit before it is aborted.
        int cnt = 10;
        running = false;
        done = false;
        // Closing the handle makes IsConnected false, which stops threadFunc from starting new
        // readouts.
        if (IsConnected)
        {
          cam.sxClose(sxHandle);
          if (!sxHandle.IsClosed)
            sxHandle.Close();
        }
        done = true;
        while (Cnct.IsAlive)
        {
          cnt--;
          Thread.Sleep(100);
          if (cnt < 1)
          {
            Cnct.Abort();
            break;
          }
        }
        if (sxHandle != null)
          sxHandle.Dispose();
      }
      catch (Exception ex) { clsLog.ErrorLog(cName, "Disconnect Error: " + ex.Message); }
    }

    /// <summary>
    /// Allocates [x][y] display arrays and flat readout buffers for the current _Window, so _Window
    /// must be set first; the readout buffers are replaced under lockCamera, which threadFunc holds
    /// around its initial readout and its averaging step.
    /// </summary>
    protected virtual void InitializeImageArrays()
    {
      lock (myLock)
      lock ((object)_Image2DArr)
      {
        try
        {
          _Image2DArr = new ushort[_Window.Width][];
          Image2DArrBlue = new ushort[_Window.Width][];
          Image2DArrRed = new ushort[_Window.Width][];
          for (int i = 0; i < _Window.Width; i++)
          {
            _Image2DArr[i] = new ushort[_Window.Height];
            Image2DArrBlue[i] = new ushort[_Window.Height];
            Image2DArrRed[i] = new ushort[_Window.Height];
          }
        }
        catch (Exception ex) { clsLog.ErrorLog(cName, "Initialize _Image2DArr: " + ex.Message); }
      }
      lock (lockCamera)
      {
        try
        {
          for (byte j = 0; j < TotalBuffers; j++)
          {
            pixels[j] = new ushort[2][];
            for(int k = 0; k < 2; k++)
              pixels[j][k] = new ushort[_Window.Width * _Window.Height];
            // Clears both ready flags, dropping frames sized for the old window.
            gotOne[j] = false;
          }
        }
        catch (Exception ex) { clsLog.ErrorLog(cName, "Initialize pixels: " + ex.Message); }
      }
    }

    /// <summary>
    /// Clears the sensor only when acquisition is not already running, restarts the exposure timer
    /// that threadFunc waits on, and sets running so the thread begins acquiring.
    /// </summary>
    public override bool StartExposure()
    {
      bool took = false;
      lock (lockCamera)
      {
        try
        {
          if(IsConnected)
          {
            if (!running)
            { 
              cam.sxClearPixels(sxHandle, 3, 0);
              cam.sxClearPixels(sxHandle, 3, 0);
            }
            start = DateTime.Now;
            running = true;
          }
        }
        catch (Exception ex) { clsLog.ErrorLog(cName, "StartExposure Error: " + ex.Message); }
      }
      return took;
    }

    /// <summary>
    /// threadFunc still finishes and publishes the frame it is averaging before its inner loop sees
    /// this.
    /// </summary>
    public override void StopExposure()
    {
        running = false;
    }

    /// <summary>
    /// Waits up to one second for a finished frame, switching to the other buffer if that one
    /// finishes first, then copies it into the display arrays.
    /// </summary>
    protected override void OnReadImage()
    {
      // Ranking tables: ToUshorts keeps the six largest blue values in descending order and
      // ToUshortsLo the six smallest in ascending order; each new value is swapped down through
      // the slots.
      ushort[] ToUshorts = new ushort[] { 0, 0, 0, 0, 0, 0 };
      ushort[] ToUshortsLo = new ushort[] { 65535, 65535, 65535, 65535, 65535, 65535 };
      bool good = false;
      if (_Image2DArr == null)
      {
        _Error = true;
        return;
      }
      lock (myLock)
      lock (_Image2DArr)
      {
        try
        {
          DateTime tlock = DateTime.Now;
          while (!gotOne[currImage])
          {
            if (tlock.AddMilliseconds(1000) <= DateTime.Now)
              break;
            if (gotOne[currImage ^ 1])
              currImage ^= 1;
          }
          if (gotOne[currImage])
          {
            int row_bytes = _Window.Width;
            int height = _Window.Height;
            int indx = 0;
            maxPix = 0; minPix = ushort.MaxValue;
            for (int j = 0; j < height; j++)
            {
              for (int i = 0; i < row_bytes; i++)
              {
                // Maps display pixel (i, j) to its readout index: row-major when unrotated;
                // rotateImage 1 gives (W−1−i)·H + j, e.g. W 3, H 2, (0,0) → 4; rotateImage 2 gives
                // H·i + H−1−j.
                if (rotateImage == 1)
                  indx = (row_bytes - i - 1) * height + j;
                else if (rotateImage == 2)
                  indx = height * (i + 1) - (j + 1);
                else
                  indx = row_bytes * j + i;
                // Channel 0 fills both _Image2DArr and the blue array and feeds the ranking;
                // channel 1 fills only the red array.
                for (int k = 0; k < 2; k++)
                {
                    if (k == 0)
                    {
                      _Image2DArr[i][j] = pixels[currImage][k][indx];
                      Image2DArrBlue[i][j] = pixels[currImage][k][indx];
                      ushort tmp = _Image2DArr[i][j];
                      ushort tmp1 = _Image2DArr[i][j];
                      for (int n = 0; n < 6; n++)
                      {
                        if (ToUshorts[n] < tmp)
                        {
                          ushort tmpi = ToUshorts[n];
                          ToUshorts[n] = tmp;
                          tmp = tmpi;
                        }
                        if (ToUshortsLo[n] > tmp1)
                        {
                          ushort tmpi = ToUshortsLo[n];
                          ToUshortsLo[n] = tmp1;
                          tmp1 = tmpi;
                        }
                      }
                    }
                    else
                    {
                      Image2DArrRed[i][j] = pixels[currImage][k][indx];
                    }
                }//End 1 Color
              }
              // maxPix and minPix take the sixth-largest and sixth-smallest blue values, so up to
              // five extremes at each end are ignored, e.g. values 9 down to 3 give maxPix 4 and
              // minPix 8; with fewer than six pixels they stay 0 and 65535.
              maxPix = ToUshorts[5];
              minPix = ToUshortsLo[5];
            }
            // Frees the buffer for threadFunc and points currImage at the other buffer, which
            // holds the next frame.
            gotOne[currImage] = false;
            currImage ^= 1;
            good = true;
          }
        }
        catch (Exception ex) { clsLog.ErrorLog(cName, "StartExposure Error: " + ex.Message); }
        finally
        {
          // _Error is true when no frame arrived within the wait or the copy threw.
          _Error = !good;
        }
      }
    }

    /// <summary>
    /// Accepts the new window only if it lies within WindowMax, then reallocates all buffers;
    /// threadFunc picks up the new size on its next outer pass.
    /// </summary>
    protected override void OnSetFrame(System.Drawing.Rectangle Frame)
    {
      if (IsConnected && CameraDevice.IsSubframe(WindowMax, Frame))
      {
        _Window = Frame;
        InitializeImageArrays();
      }
    }

    /// <summary>
    /// The subframe is relative to the current window and is made absolute before the WindowMax
    /// check, e.g. window X 100 plus subframe X 20 gives X 120.
    /// </summary>
    protected override void OnSetSubframe(System.Drawing.Rectangle Subframe)
    {
      if (IsConnected)
      {
        Subframe.X += _Window.X;
        Subframe.Y += _Window.Y;
        OnSetFrame(Subframe);
      }
    }

    #endregion

    /// <summary>
    /// Acquisition loop: each outer pass with a free buffer reads once under lockCamera, then the
    /// inner loop builds averaged frames until running clears or the window size changes.
    /// </summary>
    void threadFunc()
    {
      int errCount = 0;
      int Overflow = 0;
      int[] maxEx = new int[2];
      ushort winHeight, winWidth, xOffSet, yOffSet;
      DateTime TotCam, Now;
      int expTook;
      byte ind = 0;
      long cntRead = 0;
      string str = "", loc = "0";
      uint[][] bigpixels = null;
      // bytesPerPic holds Width × Height, one entry per 16-bit pixel, so byte buffers are twice
      // this size.
      uint bytesPerPic = (uint)(_Window.Height * _Window.Width);
      GetCCDWindow(out winHeight, out winWidth, out xOffSet, out yOffSet);
      try
      {
        do
        {
          if (running && IsConnected && gotOne[ind] == false)
          {
            lock (lockCamera)
            {
              try
              {
                loc = "1";
                GetCCDWindow(out winHeight, out winWidth, out xOffSet, out yOffSet);
                loc = "2";
                bytesPerPic = (uint)(_Window.Height * _Window.Width);
                // Two latch-and-read cycles, with start reset between them, so the first exposure
                // in the loop is timed from the second readout.
                cam.sxLatchPixels(sxHandle, (int)3, (ushort)0, xOffSet, yOffSet, winWidth, winHeight, _binX, _binY);
                byte[] temp = new byte[bytesPerPic * 2];
                cntRead = (long)cam.sxReadPixels(sxHandle, ref temp, bytesPerPic);
                cam.sxLatchPixels(sxHandle, (int)3, (ushort)0, xOffSet, yOffSet, winWidth, winHeight, _binX, _binY);
                start = DateTime.Now;
                cntRead = (long)cam.sxReadPixels(sxHandle, ref temp, bytesPerPic);
                // Copies only if the buffer is large enough, so a window enlarged in the meantime
                // does not overflow the copy.
                if ((bytesPerPic <= pixels[ind][0].Length))
                  Buffer.BlockCopy(temp, 0, pixels[ind][0], 0, (int)(bytesPerPic * 2));

              }
              catch (Exception ex)
              {
                clsLog.ErrorLog(cName, "sxUSBcam Error1: " + ex.ToString());
              }
              // One sum buffer per channel; uint holds the sum of up to 65537 full-scale 16-bit
              // readouts without wrapping.
              bigpixels = new uint[2][];
              for(int j = 0; j < 2; j++)
                bigpixels[j] = new uint[bytesPerPic];
            }
            while (running)
            {
              // A size mismatch means the window changed; breaking here returns to the outer loop,
              // which reallocates bigpixels.
              if (bigpixels == null || bigpixels[0].Length != bytesPerPic || bigpixels[1].Length != bytesPerPic)
                break;
              loc = "3";
              Now = DateTime.Now;
              str = "";
              Overflow = 0;
              // Blue gets the larger half of ExpPerImage, so an odd count gives blue one extra
              // exposure, and an ExpPerImage below 2 makes the red divisor 0.
              // The exception from that division is swallowed and the frame keeps its raw data.
              maxEx[0] = (ExpPerImage + 1) / 2;
              maxEx[1] = ExpPerImage / 2;
              Array.Clear(bigpixels[0], 0, (int)bytesPerPic);
              Array.Clear(bigpixels[1], 0, (int)bytesPerPic);
              loc = "4";
              int k = 0;
              for (int i = 0; i < ExpPerImage; i++)
              {
                // Waits until ExposureMilliSec after the previous latch, sleeping 1 ms while more
                // than 20 ms remain and spinning for the rest to keep the timing tight.
                DateTime endTime = start.AddMilliseconds(ExposureMilliSec);
                while (endTime > DateTime.Now)
                {
                  if ((endTime - DateTime.Now).TotalMilliseconds > 20)
                    System.Threading.Thread.Sleep(1);
                }
                loc = "5";
                expTook = (int)(DateTime.Now - start).TotalMilliseconds;
                try
                {
                  cam.sxLatchPixels(sxHandle, (int)3, (ushort)0, xOffSet, yOffSet, winWidth, winHeight, _binX, _binY);
                  start = DateTime.Now;
                  byte[] temp = new byte[bytesPerPic * 2];
                  cntRead = (long)cam.sxReadPixels(sxHandle, ref temp, bytesPerPic);
                  if (bytesPerPic <= pixels[ind][k].Length)
                    Buffer.BlockCopy(temp, 0, pixels[ind][k], 0, (int)bytesPerPic * 2);
                }
                catch (Exception ex)
                {
                  if (running)
                    clsLog.ErrorLog(cName, "sxUSBcam Error2: " + ex.ToString());
                }
                loc = "6";
                // After a resize, reloads the CCD window and pixel count so the size check at the
                // top of the inner loop breaks out.
                if ((uint)bytesPerPic != pixels[ind][k].Length)
                {
                  GetCCDWindow(out winHeight, out winWidth, out xOffSet, out yOffSet);
                  bytesPerPic = (uint)(_Window.Height * _Window.Width);
                }
                loc = "7";
                // Five zero-length reads in a row close the handle: the first four raise errCount
                // to 4 and the fifth closes it, which makes IsConnected false.
                if (cntRead == 0)
                {
                  if (errCount >= 4)
                  {
                    sxHandle.Close();
                  }
                  else
                    errCount++;
                }
                else
                  errCount = 0;
                str += ", " + expTook.ToString();
                loc = "8";
                try
                {
                  // A readout more than 1 ms late is left out of the sum and lowers its channel's
                  // divisor, but only while that divisor is above 2; e.g. ExpPerImage 5 gives blue
                  // 3 and red 2 readouts, and one late blue readout leaves blue averaged over 2.
                  if (expTook > (ExposureMilliSec + 1) && maxEx[k] > 2)
                  {
                    maxEx[k]--;
                    Overflow++;
                  }
                  else
                  {
                    for (int j = 0; j < pixels[ind][k].Length && j < bigpixels[0].Length; j++)
                    {
                      bigpixels[k][j] += (uint)pixels[ind][k][j];
                    }
                  }
                }
                catch (Exception ex)
                {
                  clsLog.ErrorLog(cName, "TLock1, Loc(" + loc + "): " + ex.Message);
                }
                loc = "9";
                // Alternates channels: even readouts go to blue, odd ones to red.
                k ^= 1;
              }
              lock (lockCamera)
              {
                try
                {
                  for (k = 0; k < 2; k++)
                  {
                    for (int j = 0; j < pixels[ind][k].Length && j < bigpixels[0].Length; j++)
                    {
                      // Writes each channel's average back over its last raw readout as 16-bit
                      // values.
                      pixels[ind][k][j] = (ushort)(bigpixels[k][j] / maxEx[k]);
                    }
                  }
                  loc = "10";
                }
                catch { ; }
              }
              if (timeLog != null)
              {
                TotCam = DateTime.Now;
                expTook = (int)(TotCam - Now).TotalMilliseconds;
                timeLog.Log(expTook + "ms" + str + ", " + Overflow + "vLong exp.");
              }
              // Publishes the frame, moves to the other buffer and marks it empty, giving up any
              // unread older frame there; myLock makes the flag change wait for an OnReadImage
              // copy in progress.
              gotOne[ind] = true;
              ind ^= 1;
              lock (myLock)
                gotOne[ind] = false;

              loc = "11";
            }
          }
          else
            Thread.Sleep(50);
        } while (!done);
      }
      catch (Exception ex)
      {
        clsLog.ErrorLog(cName, "Thread, Loc(" + loc + "): " + ex.Message);
      }
    }

    /// <summary>
    /// Converts _Window from binned display pixels to unbinned CCD height, width and offsets; e.g.
    /// unrotated X 10, Y 5, 100 × 50 at bin 2 gives wX 20, wY 10, width 200, height 100; rotated,
    /// the axes swap and one offset is measured from the far edge, e.g. rotateImage 1, WindowMax
    /// width 300, X 10, width 100, rbinX 2 gives wY (300 − 110) × 2 = 380.
    /// </summary>
    void GetCCDWindow(out ushort wht, out ushort wdt, out ushort wX, out ushort wY)
    {
      if (rotateImage > 0)
      {
        wht = (ushort)(_Window.Width * rbinX);
        wdt = (ushort)(_Window.Height * rbinY);
        if (rotateImage == 1)
        {
          wY = (ushort)((WindowMax.Width - (_Window.X + _Window.Width)) * rbinX);
          wX = (ushort)((_Window.Y) * rbinY);
        }
        else
        {
          wY = (ushort)((_Window.X) * rbinX);
          wX = (ushort)((WindowMax.Height - (_Window.Y + _Window.Height)) * rbinY);
        }
      }
      else
      {
        wht = (ushort)(_Window.Height * rbinY);
        wdt = (ushort)(_Window.Width * rbinX);
        wX = (ushort)(_Window.X * rbinX);
        wY = (ushort)(_Window.Y * rbinY);
      }
    }
  }
}
