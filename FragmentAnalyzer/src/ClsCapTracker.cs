/*
 * Keeps per-instrument capillary array records (install time, run count, last reminder time) in an
 * INI file next to the executable. Each record is a section named by the serial number,
 * upper-cased and trimmed, so "ab12 " and "AB12" share one section. Every accessor opens its own
 * CIniFile, logs any exception and returns a default instead of throwing.
 * GetCapillaryReplacementReminder reads the run count, install time and last reminder time,
 * decides whether a replacement message is due, and records the reminder time so that further
 * reminders wait 30 days.
 */
using ClassLib_Utilities.Files;
using System;
using System.IO;

namespace FragmentAnalyzer
{
  public static class ClsCapTracker
  {
    private static readonly string Filename = $"{Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath)}{Path.DirectorySeparatorChar}CapArrayInfo.ini";
    /// <summary>
    /// Times are stored as DateTime.Ticks written as decimal strings and read back as longs.
    /// </summary>
    private static readonly string KeyInstallDate = "InstallDate_Ticks";
    private static readonly string KeyLastReminderDate = "LastReminderDate_Ticks";
    private static readonly string ReminderFileName = AppInfo.AppDir + "MonthlyMaintenanceReminder.txt";

    public static int CapLongevityDays = 365;
    public static int CapLongevityRuns = 1000;
    /// <summary>
    /// Writes the install time only if the section has no install key yet, so later calls never
    /// overwrite it. Returns dateTicks when it wrote the value, or -1 when the key already existed
    /// or the INI access failed.
    /// </summary>
    public static long SetInstallDate(string sn, long dateTicks)
    {
      string sectionName = sn.ToUpper().Trim();
      bool alreadySet = false;

      try
      {
        CIniFile ini = new CIniFile(Filename);
        var keys = ini.GetKeys(sectionName);

        foreach (var k in keys)
        {
          // Exact, case-sensitive comparison against each key name in the section.
          if (KeyInstallDate == k)
          {
            alreadySet = true;
            break;
          }
        }

        if (!alreadySet)
        {
          ini.IniWriteValue(sectionName, KeyInstallDate, dateTicks.ToString());
          return dateTicks;
        }
      }
      catch (Exception e)
      {
        ClassLib_Utilities.clsLog.ErrorLog("Cap Tracking", "SetInstallDate: " + e.Message);
      }

      return -1;
    }
    /// <summary>
    /// A missing key reads as 0 ticks, which is default(DateTime); the reminder logic treats that
    /// value as "install date not set". Errors also return the default.
    /// </summary>
    public static DateTime GetInstallDate(string sn)
    {
      DateTime date = new DateTime();
      long ticks = 0;
      string sectionName = sn.ToUpper().Trim();
      try
      {
        ticks = new CIniFile(Filename).IniReadLong(sectionName, KeyInstallDate, ticks);
        date = new DateTime(ticks);
      }
      catch(Exception e)
      {
        ClassLib_Utilities.clsLog.ErrorLog("Cap Tracking", "GetInstallDate: " + e.Message);
      }

      return date;
    }
    public static int GetRunCount(string sn)
    {
      int runs = 0;
      string sectionName = sn.ToUpper().Trim();

      try
      {
        runs = new CIniFile(Filename).IniReadInt(sectionName, "Runs", 0);
      }
      catch (Exception e)
      {
        ClassLib_Utilities.clsLog.ErrorLog("Cap Tracking", "GetRunCount: " + e.Message);
      } 

      return runs;
    }
    /// <summary>
    /// Read-modify-write of the "Runs" key. A missing key reads as 0, so the first call stores and
    /// returns 1. If the write fails, the returned count is one higher than the stored one.
    /// </summary>
    public static int IncRunCount(string sn)
    {
      int runs = 0;
      string sectionName = sn.ToUpper().Trim();

      try
      {
        CIniFile ini = new CIniFile(Filename);
        runs = ini.IniReadInt(sectionName, "Runs", 0); // if this fails, it's 1st run on cap
        runs++;
        ini.IniWriteValue(sectionName, "Runs", runs.ToString());
      }
      catch (Exception e)
      {
        ClassLib_Utilities.clsLog.ErrorLog("Cap Tracking", "IncRunCount: " + e.Message);
      }

      return runs;
    }

    /// <summary>
    /// Returns the requested count even when the write failed; only the log shows the failure.
    /// </summary>
    public static int SetRunCount(string sn, int runs)
    {
      string sectionName = sn.ToUpper().Trim();

      try
      {
        CIniFile ini = new CIniFile(Filename);
        ini.IniWriteValue(sectionName, "Runs", runs.ToString());
      }
      catch (Exception e)
      {
        ClassLib_Utilities.clsLog.ErrorLog("Cap Tracking", "SetRunCount: " + e.Message);
      }

      return runs;
    }

    /// <summary>
    /// Returns an empty string unless a reminder is due. Example: 1001 runs against a limit of 1000
    /// with the last reminder 40 days ago gives the message; the same case with the last reminder
    /// 10 days ago gives "". With no reminder ever recorded, the message is returned at once.
    /// </summary>
    public static string GetCapillaryReplacementReminder(string sn, int capLongevityDays, int capLongevityRuns)
    {
      string message = "";
      bool generateRunCapReminder = false;
      var capArrayInstall = GetInstallDate(sn);
      var lastReminderDate = GetLastReminderDate(sn);

      TimeSpan timeSinceLastReminder = DateTime.Now - lastReminderDate;
      TimeSpan timeSinceArrayInstall = DateTime.Now - capArrayInstall;

      // Without this guard, an unset install date would look like an array in use since year 1. In
      // that case only the run count can trigger the reminder.
      bool arrayInstallDateNotSet = capArrayInstall == default(DateTime);

      if(GetRunCount(sn) > capLongevityRuns ||(!arrayInstallDateNotSet && timeSinceArrayInstall.TotalDays > capLongevityDays))
      {
        // 0 ticks means no reminder has been recorded yet.
        if (lastReminderDate > default(DateTime))
        {
          if(timeSinceLastReminder.TotalDays > 30)
          {
            generateRunCapReminder = true;
          };
         }
         else
        {
          generateRunCapReminder = true;
        }   
      }
      
      if (generateRunCapReminder)
      {
        message = "The typical lifetime of an array is up to 1000 injections or 1 year.  Please consider replacing the capillary array.";
        // Recording the time here is what holds back the next reminder for 30 days.
        SetLastReminderDate(sn);
      }

      return message;
    }

    /// <summary>
    /// Returns DateTime(0) when no reminder was recorded or the read failed.
    /// </summary>
    private static DateTime GetLastReminderDate(string sn)
    {
      long ticks = 0;
      string sectionName = sn.ToUpper().Trim();

      try
      {
        ticks = new CIniFile(Filename).IniReadLong(sectionName, KeyLastReminderDate, 0);
      }
      catch (Exception e)
      {
        ClassLib_Utilities.clsLog.ErrorLog("Cap Tracking", "GetLastReminderDate: " + e.Message);
      }

      return new DateTime(ticks);
    }
    /// <summary>
    /// Stores local DateTime.Now ticks, which the reminder logic compares against DateTime.Now.
    /// </summary>
    private static DateTime SetLastReminderDate(string sn)
    {
      string sectionName = sn.ToUpper().Trim();
      DateTime now = DateTime.Now;

      try
      {
        CIniFile ini = new CIniFile(Filename);
        ini.IniWriteValue(sectionName, KeyLastReminderDate, now.Ticks.ToString());
      }
      catch (Exception e)
      {
        ClassLib_Utilities.clsLog.ErrorLog("Cap Tracking", "SetLastReminderDate: " + e.Message);
      }

      return now;
    }
  }
}
