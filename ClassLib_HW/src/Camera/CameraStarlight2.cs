/*
 * Drives one of several cameras opened through a shared SxCam instance, selected by DeviceIndex,
 * and delivers single-channel frames averaged over ExpPerImage readouts. Connect reuses or reopens
 * the static handle table, sizes the window from the sensor and binning, and starts threadFunc.
 * While running and connected, threadFunc latches, reads and sums readouts, then publishes the
 * average into one of two pixels buffers flagged in gotOne. OnReadImage takes a flagged buffer,
 * maps it through rotation and flips into _Image2DArr, ranks values for minPix and maxPix, and
 * frees the buffer. lockCamera guards the camera and the readout buffers; myLock guards the
 * display array.
 */
using System;
using ClassLib_Utilities;
using System.Threading;
using SxWinCS;
using System.Drawing;
using Microsoft.Win32.SafeHandles;

namespace ClassLib_HW.Camera
{
  public class CameraStarlight2 : CameraDevice
  {
    const string cName = "CameraStarlight";
    bool _Error, done;

    private Thread Cnct;
    /// <summary>
    /// Static, so every instance shares one SxCam and one handle table filled by a single sxOpen;
    /// each instance uses the entry at DeviceIndex.
    /// </summary>
    static private SxCam cam = new SxCam();
    private bool running;
    private ushort iModel;
    private SafeFileHandle sxHandle = null;
    /// <summary>
    /// Camera count from the last sxOpen; Connect takes a handle only when DeviceIndex is below it.
    /// </summary>
    static int camCount = 0;
    static SafeFileHandle[] camHandles = null;

    const byte TotalBuffers = 2;
    object lockCamera = new object();
    object myLock = new object();
    /// <summary>
    /// Two flat buffers of Width × Height 16-bit values in readout order.
    /// </summary>
    ushort[][] pixels = new ushort[TotalBuffers][];
    byte currImage = 0;
    bool[] gotOne = new bool[TotalBuffers];
    ushort rbinX, rbinY;
    /// <summary>
    /// Hidden by the local of the same name in Connect.
    /// </summary>
    int Result;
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
    public CameraStarlight2()
    {
    }

    /// <summary>
    /// Only sets done; the thread ends once its outer loop next checks it.
    /// </summary>
    ~CameraStarlight2() { done = true; }
    #endregion
    #region ICameraDevice Methods

    public override bool Connect()
    {
      // The return value comes from sxGetCameraParams, so it is false when no camera is at
      // DeviceIndex.
      int Result = 0;
      try
      {
        running = false; done = true;
        if (Cnct != null && Cnct.IsAlive) Cnct.Join();
        // Opens all cameras on first use; later calls reopen only when this instance's handle is
        // closed, and a failure reading that entry, such as an index past the table or a null
        // entry, counts as no cameras.
        if (camHandles == null)
        {
          camHandles = new SafeFileHandle[5];
          camCount = cam.sxOpen(ref camHandles);
        }
        else
        {
          try
          {
            if (camHandles[DeviceIndex].IsClosed)
            {
              camCount = cam.sxOpen(ref camHandles);
            }
          }
          catch
          {
            camCount = 0;
          }
        }
        // Cleared first so IsConnected is false when no camera is at DeviceIndex.
        sxHandle = null;
        if (camCount > DeviceIndex)
        {
          sxHandle = camHandles[DeviceIndex];
          iModel = cam.sxGetCameraModel(sxHandle);
          t_sxccd_params sp = new t_sxccd_params();
          sxInfoPack info = new sxInfoPack();
          Result = cam.sxGetCameraParams(sxHandle, 0, ref sp);
          // The window is kept in binned pixels; rotation swaps the axes and the bin factors, e.g.
          // a rotated 1000 × 600 sensor at bin 2 gives 300 × 500.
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
          SetWindowMax(_Window);
          _Image2DArr = new ushort[_Window.Width][];
          InitializeImageArrays();
        }
      }
      catch (Exception ex) { clsLog.ErrorLog(cName, "Connect Error: " + ex.Message); }
      // Started whether or not a camera was found; it idles until running and IsConnected both
      // hold.
      Cnct = new Thread(new ThreadStart(threadFunc));
      Cnct.Priority = ThreadPriority.Highest;
      Cnct.IsBackground = true;
      running = false; done = false; start = DateTime.Now;
      Cnct.Start();

      return Result != 0;
    }
    
    public override void Disconnect()
    {
      try
      {
        // Allows ten 100 ms waits, about one second, for the thread to stop before aborting it.
        int cnt = 10;
        running = false;
        done = true;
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
        sxHandle.Dispose();
      }
      catch (Exception ex) { clsLog.ErrorLog(cName, "Disconnect Error: " + ex.Message); }
    }

    /// <summary>
    /// Allocates _Image2DArr as [x][y] for the current _Window, which must be set first.
    /// </summary>
    protected virtual void InitializeImageArrays()
    {
      // Locks myLock, which OnReadImage also takes, and the old _Image2DArr instance, which
      // is replaced inside the lock.
      lock (myLock)
      lock ((object)_Image2DArr)
      {
        try
        {
          _Image2DArr = new ushort[_Window.Width][];
          for (int i = 0; i < _Window.Width; i++)
          {
            _Image2DArr[i] = new ushort[_Window.Height];
          }
        }
        catch (Exception ex) { clsLog.ErrorLog(cName, "Initialize _Image2DArr: " + ex.Message); }
      }
      // The readout buffers are replaced and their flags cleared under lockCamera, dropping frames
      // sized for the old window.
      lock (lockCamera)
      {
        try
        {
          for (byte j = 0; j < TotalBuffers; j++)
          {
            pixels[j] = new ushort[_Window.Width * _Window.Height];
            gotOne[j] = false;
          }
        }
        catch (Exception ex) { clsLog.ErrorLog(cName, "Initialize pixels: " + ex.Message); }
      }
    }

    /// <summary>
    /// Clears the sensor only when acquisition was not already running, restarts the exposure timer
    /// and sets running, which lets threadFunc start reading.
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
    /// threadFunc finishes and publishes the frame it is averaging before its inner loop sees this.
    /// </summary>
    public override void StopExposure()
    {
        running = false;
    }

    /// <summary>
    /// Polls every 1 ms for up to one second for a finished frame, moving to the other buffer if
    /// that one finishes first.
    /// </summary>
    protected override void OnReadImage()
    {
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
            Thread.Sleep(1);
            if (tlock.AddMilliseconds(1000) <= DateTime.Now)
              break;
            if (gotOne[currImage ^ 1])
              currImage ^= 1;
          }
          // lockCamera is held during the copy so the thread's writes into this buffer cannot
          // interleave with it.
          lock (lockCamera)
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
                // Display (i, j) to readout index: row-major when unrotated; rotateImage 1 gives
                // (W−1−i)·H + j, e.g. W 3, H 2, (0,0) → 4; rotateImage 2 gives H·i + H−1−j.
                if (rotateImage == 1)
                  indx = (row_bytes - i - 1) * height + j;
                else if (rotateImage == 2)
                  indx = height * (i + 1) - (j + 1);
                else
                  indx = row_bytes * j + i;
                // FlipX mirrors the column and FlipY the row in the display array, e.g. with width
                // 100, column 0 lands in column 99.
                if (FlipX && FlipY)
                  _Image2DArr[row_bytes - i - 1][height - j - 1] = pixels[currImage][indx];
                else if (FlipX)
                  _Image2DArr[row_bytes - i - 1][j] = pixels[currImage][indx];
                else if (FlipY)
                  _Image2DArr[i][height - j - 1] = pixels[currImage][indx];
                else
                  _Image2DArr[i][j] = pixels[currImage][indx];
                // The ranking tables keep the six largest values in descending order and the six
                // smallest in ascending order, swapping each new value down; maxPix and minPix
                // become the sixth of each, e.g. values 9 down to 3 give maxPix 4 and minPix 8.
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
            }
            maxPix = ToUshorts[5];
            minPix = ToUshortsLo[5];
            gotOne[currImage] = false;
            currImage ^= 1;
            good = true;
          }
        }
        catch (Exception ex) { clsLog.ErrorLog(cName, "StartExposure Error: " + ex.Message); }
        finally
        {
          // _Error is true when no frame came within a second or the copy threw.
          _Error = !good;
        }
      }
    }

    /// <summary>
    /// Applies the frame only if it fits within WindowMax, then reallocates the buffers; threadFunc
    /// notices the size change and restarts its outer pass.
    /// </summary>
    protected override void OnSetFrame(System.Drawing.Rectangle Frame)
    {
      if (IsConnected && IsSubframe(WindowMax, Frame))
      {
        _Window = Frame;
        InitializeImageArrays();
      }
    }

    /// <summary>
    /// The relative subframe is made absolute by adding the window origin, e.g. window Y 40 plus
    /// subframe Y 10 gives Y 50.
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
    /// Acquisition loop: an outer pass with a free buffer takes one readout under lockCamera and
    /// sizes the sum; the inner loop then builds averaged frames until running clears, the camera
    /// disconnects or the window size changes.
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
      uint[] bigpixels = null;
      // Pixel count, Width × Height; byte buffers are twice this because each pixel is 16 bits.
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
                // start is reset after latching, so the first exposure in the loop is timed from
                // here.
                cam.sxLatchPixels(sxHandle, (int)3, (ushort)0, xOffSet, yOffSet, winWidth, winHeight, _binX, _binY);
                start = DateTime.Now;
                byte[] temp = new byte[bytesPerPic * 2];
                cntRead = (long)cam.sxReadPixels(sxHandle, ref temp, bytesPerPic);                  
                if ((bytesPerPic <= pixels[ind].Length))
                {
                  Buffer.BlockCopy(temp, 0, pixels[ind], 0, (int)(bytesPerPic * 2));
                }
              }
              catch (Exception ex)
              {
                clsLog.ErrorLog(cName, "sxUSBcam Error1: " + ex);
              }
              bigpixels = new uint[bytesPerPic];
            }
            while (running && IsConnected)
            {
              // A mismatch means the window was resized; breaking returns to the outer loop, which
              // reallocates bigpixels.
              if (bigpixels == null || bigpixels.Length != bytesPerPic)
                break;
              loc = "3";
              Now = System.DateTime.Now;
              str = "";
              Overflow = 0;
              // Divisor for the average; it starts at the full readout count and drops for each
              // late readout left out.
              maxEx[0] = ExpPerImage;
              Array.Clear(bigpixels, 0, (int)bytesPerPic);
              loc = "4";
              for (int i = 0; i < ExpPerImage && IsConnected; i++)
              {
                // Waits until ExposureMilliSec after the previous latch, sleeping 1 ms while more
                // than 20 ms remain and spinning for the rest.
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
                  if (bytesPerPic <= pixels[ind].Length)
                  {
                    // Under lockCamera so OnReadImage never copies this buffer while it is being
                    // overwritten.
                    lock (lockCamera)
                      Buffer.BlockCopy(temp, 0, pixels[ind], 0, (int)bytesPerPic * 2);
                  }
                }
                catch (Exception ex)
                {
                  if (running)
                    clsLog.ErrorLog(cName, "sxUSBcam Error2: " + ex.ToString());
                }
                loc = "6";
                // After a resize, reloads the CCD window and pixel count so the check at the top
                // of the inner loop breaks out.
                if ((uint)bytesPerPic != pixels[ind].Length)
                {

                  GetCCDWindow(out winHeight, out winWidth, out xOffSet, out yOffSet);
                  bytesPerPic = (uint)(_Window.Height * _Window.Width);
                }
                loc = "7";
                // The fifth zero-length read in a row closes the handle, which makes IsConnected
                // false and ends the inner loops.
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
                str += ", " + expTook;
                loc = "8";
                try
                {
                  // A readout more than 1 ms late is dropped and the divisor reduced while it is
                  // above 2; e.g. ExpPerImage 4 with one late readout averages 3, and once the
                  // divisor reaches 2, late readouts are summed anyway.
                  if (expTook > (ExposureMilliSec + 1) && maxEx[0] > 2)
                  {
                    maxEx[0]--;
                    Overflow++;
                  }
                  else
                  {
                    for (int j = 0; j < pixels[ind].Length && j < bigpixels.Length; j++)
                    {
                      bigpixels[j]+= (uint)pixels[ind][j];
                    }
                  }
                }
                catch (Exception ex)
                {
                  clsLog.ErrorLog(cName, "TLock1, Loc(" + loc + "): " + ex.Message);
                }
                loc = "9";
                System.Threading.Thread.Sleep(1);
              }
              lock (lockCamera)
              {
                try
                {
                  // Divides the sum back into the buffer as 16-bit values; with ExpPerImage 0 the
                  // division throws, the empty catch swallows it, and the buffer keeps its current
                  // contents.
                  for (int j = 0; j < pixels[ind].Length && j < bigpixels.Length; j++)
                  {
                    pixels[ind][j] = (ushort)(bigpixels[j] / maxEx[0]);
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
              // A disconnect during the frame skips publishing, so a partial average is not marked
              // ready.
              if (!IsConnected)
                break;
              // Publishes the frame, switches to the other buffer and marks it empty, giving up
              // any unread older frame there.
              gotOne[ind] = true;
              ind ^= 1;
              gotOne[ind] = false;

              loc = "11";
              Thread.Sleep(1);
            }
            Thread.Sleep(1);
          }
          else
            Thread.Sleep(50);
        } while (!done);
      }
      catch (Exception ex)
      {
        // On an unhandled error the thread logs it and calls Disconnect to close the camera.
        clsLog.ErrorLog(cName, "Thread, Loc(" + loc + "): " + ex.Message);
        clsLog.TxtLog(cName, ex.ToString());
        Disconnect();
      }
    }

    /// <summary>
    /// Converts _Window from binned display pixels to unbinned CCD height, width and offsets,
    /// swapping axes when rotated; flips mirror the offset across the full sensor, e.g. unrotated
    /// with WindowMax width 300, rbinX 2, width 200 and wX 20, FlipX gives 600 − 220 = 380.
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
        if (FlipX)
          wY = (ushort)(WindowMax.Width * rbinX - (wht + wY));
        if (FlipY)
          wX = (ushort)(WindowMax.Height * rbinY - (wdt + wX));
      }
      else
      {
        wht = (ushort)(_Window.Height * rbinY);
        wdt = (ushort)(_Window.Width * rbinX);
        wX = (ushort)(_Window.X * rbinX);
        wY = (ushort)(_Window.Y * rbinY);
        if (FlipX)
          wX = (ushort)(WindowMax.Width * rbinX - (wdt + wX));
        if (FlipY)
          wY = (ushort)(WindowMax.Height * rbinY - (wht + wY));
      }
    }
  }
}
