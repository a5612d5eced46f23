/*
 * Zeroes the pressure transducer by averaging raw readings and storing their negated mean as
 * Pressure_Offset, so the baseline is cancelled. For example, raw readings averaging 0.4 PSI give
 * an offset of -0.4.
 */
using System.Threading;

namespace FragmentAnalyzer
{
  internal static class clsOpUtils
  {
    /// <summary>
    /// Opens the waste valve and then the reservoir vent, with one second each to settle, before
    /// taking five readings 100 ms apart. Afterwards only the vent is closed; the waste valve is
    /// left open.
    /// </summary>
    public static void ZeroPressure()
    {
      if (AppInfo.PressureConnected)
      {
        double currP;
        double avgP = 0D;

        AppInfo.ValveWaste.ValveOpen();
        Thread.Sleep(1000);
        AppInfo.ValveResVent.ValveOpen();
        Thread.Sleep(1000);

        for (int i = 0; i < 5; i++)
        {
          AppInfo.PressTrans.ReadPressure(out currP);
          Thread.Sleep(100);
          avgP += AppInfo.PressTrans.Raw_PSI;
        }

        AppInfo.PressTrans.Pressure_Offset = -(avgP / 5.0f);

        AppInfo.ValveResVent.ValveClose();
      }
    }

    /// <summary>
    /// Changes no valves. It takes four raw readings 80 ms apart, each followed by a low-pressure
    /// read.
    /// </summary>
    public static void ZeroOffsets()
    {
      double currP, currP_2 = 0;
      double avgP = 0D;

      if (AppInfo.PressureConnected)
      {
        for (int i = 0; i < 4; i++)
        {
          AppInfo.PressTrans.ReadPressure(out currP);
          Thread.Sleep(80);
          avgP += AppInfo.PressTrans.Raw_PSI;
          AppInfo.PressTrans.ReadLowPress(out currP_2);
          Thread.Sleep(80);
        }

        AppInfo.PressTrans.Pressure_Offset = -(avgP / 4.0f);
      }
    }
  }
}
