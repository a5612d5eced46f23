/*
 * Singleton that owns the one camera device. Connect first disconnects any existing camera, then
 * creates either a simulated camera fed from a raw 2D data file or the hardware camera, connects
 * it and applies the configured exposure. When the simulation file is missing, a file dialog asks
 * for one and the chosen path is saved to C_Config.
 */
using ClassLib_HW.Camera;
using ClassLib_Utilities;
using System;
using System.IO;
using System.Windows.Forms;

namespace FragmentAnalyzer
{
  internal class clsCameraConnect
  {
    private static clsCameraConnect instance
        = new clsCameraConnect();     // create the one-and-only instance

    private ClassLib_HW.Camera.CameraDevice camera;
    public ClassLib_HW.Camera.CameraDevice Camera
    {
      get { return camera; }
      set { camera = value; }
    }

    // Implement a Singleton - this is always the version to use
    public static clsCameraConnect Instance
    {
      get { return instance; }
    }

    // This class is a standard Singleton, so the Instance property
    // should always be used to refrence it.
    private clsCameraConnect() { }

    /// <summary>
    /// Returns true when there is no camera; otherwise reports whether the disconnect took effect.
    /// </summary>
    public bool Disconnect()
    {
      bool ret = true;
      if (camera != null)
      {
        camera.Disconnect();
        ret = !camera.IsConnected;
      }

      return ret;
    }

    public bool Connect()
    {
      bool ret = false;

      try
      {
        Disconnect();

        // if simulating the camera
        if (C_Config.simCamera)
        {
          if (File.Exists(C_Config.simCameraPath))
          {
            camera = new ClassLib_HW.Camera.CameraSimulate(C_Config.simCameraPath);
          }
          else
          {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Title = "Select data file for simulated camera";

            string path = Path.GetDirectoryName(Application.ExecutablePath);

            ofd.InitialDirectory = path;
            ofd.Filter = "Raw 2D data file (*.raw2D)|*.raw2D|All Files (*.*)|*.*";

            // If the dialog is cancelled, camera keeps its previous instance, or stays null. A
            // null camera throws at Connect, which is logged and returns false.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
              C_Config.simCameraPath = ofd.FileName;
              camera = new ClassLib_HW.Camera.CameraSimulate(C_Config.simCameraPath);
            }
          }
        }
        else
        {
          camera = new CameraStarlight();
        }

        ret = camera.Connect();

        // set exposure
        if (camera.IsConnected)
        {
          // Exposure settings are applied only after a successful connection.
          camera.ExposureMilliSec = C_Config._CamExposureMS;
          camera.ExpPerImage = (short)C_Config._ExposuresPerImage;
          ret = true;
        }
        else
        {
          ret = false;
        }

      }
      catch (Exception ee)
      {
        clsLog.ErrorLog("Camera", "Camera connection exception: \n" + ee);
      }

      return ret;
    }
  }
}
