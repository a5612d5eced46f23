/*
 * Defines two kinds of instrument method that persist as INI-style .mthd files, plus a WinForms
 * control that shows one method in a list. clsMethodCond holds three parallel conditioning steps.
 * clsMethodSep holds a fixed sequence of separation stages (gel prime, pre-run, water dip 1,
 * marker, water dip 2, sample injection, separation). Each Write creates the folder, deletes any
 * existing file, writes its own sections through CIniFile and then calls WriteGeneral. Each Read
 * clears tasks, requires a name under the summary heading, reads its sections with defaults and
 * then calls ReadGeneral; both return false and log on any exception. ctrlMethod builds header and
 * summary text from a clsMethod, recolors its toolbar by tray, and opens the viewer/editor dialog,
 * restoring the run-specific row and sample data after an edit.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using ClassLib_Utilities.Files;
using ClassLib_Utilities;


namespace FragmentAnalyzer.MethodClasses
{

#region clsMethodCond
/// <summary>
/// Conditioning method with three independent steps; index i of every per-step array belongs to the
/// INI section SecPump[i].
/// </summary>
public class clsMethodCond : clsMethod
{
    /// <summary>
    /// One section name per step; the copy constructor, Read and Write loop to DoStep.Length, so
    /// this array and every per-step array must hold at least that many entries.
    /// </summary>
    static readonly string[] SecPump = { "Step1", "Step2", "Step3" };

    // These are the key names used in the *.mthd files (The external config file)
    const string KeyEnabled = "Enabled";
    /// <summary>
    /// Each key is written once inside every step section, so the same key name appears three times
    /// in a file under different sections.
    /// </summary>
    const string KeyTimeSec = "Time seconds";
    const string KeyPress = "Pressure";
    const string KeyFlow = "Flow rate";
    const string KeyGel = "Gel Sel";
    const string KeyTray = "Tray";
    const string KeyRow = "Row";

    /// <summary>
    /// DoStep.Length is the loop bound for copying, reading and writing, so all seven per-step
    /// arrays must stay the same length (3).
    /// </summary>
    public bool[] DoStep = new bool[3];
    public int[] gelPressTimeS = new int[3];
    /// <summary>
    /// Saved with the "##0.00" format in en-US, so 200 is stored as "200.00" and 1.5 as "1.50" with
    /// a '.' on any machine.
    /// </summary>
    public double[] gelPress = new double[3];
    public int[] gelFlowRate = new int[3];
    /// <summary>
    /// One-based gel choice; UpdateText subtracts 1 to index GelNames, so 1 shows "Conditioning", 2
    /// "Gel 1" and 3 "Gel 2", and any other value is not shown.
    /// </summary>
    public int[] gelSelect = new int[3];
    public int[] pumpToTray = { 2, 2, 2 };  //Default is all pumps to tray 2 
    public char[] pumpToRow = { 'A', 'A', 'A' }; //Default is row A

    //0= conditioning
    //1 = gel1
    //2 = Gel2
    static string[] gelNames = { "Conditioning", "Gel 1", "Gel 2" };
    /// <summary>
    /// This array runs in parallel with gelNames, so the same index gives the name and the
    /// syringe valve port.
    /// </summary>
    static int[] gelPositions = { (int)AppInfo.KloehnValvePositions.Conditioning,
                                  (int)AppInfo.KloehnValvePositions.Gel1,
                                  (int)AppInfo.KloehnValvePositions.Gel2,
                                  };
    /// <summary>
    /// Returns the static array itself rather than a copy, so every caller and instance sees the
    /// same contents.
    /// </summary>
    public static string[] GelNames { get { return gelNames; } }
    public static int[] GelPositions { get { return gelPositions; } }

    /// <summary>
    /// Starts a conditioning method whose per-step values come from the field initializers until
    /// Read or the copy constructor replaces them.
    /// </summary>
    public clsMethodCond() : base(methodTypes.CONDITIONING) { }
    public clsMethodCond(string fname) : base(fname) { }
    /// <summary>
    /// The base copies the common method data; the loop then copies element by element into this
    /// instance's own arrays, so later edits to the copy leave the source's arrays untouched.
    /// </summary>
    public clsMethodCond(clsMethodCond cls) : base((clsMethod)cls)
    {
        for (int i = 0; i < DoStep.Length; i++)
        {
            DoStep[i] = cls.DoStep[i];
            gelPressTimeS[i] = cls.gelPressTimeS[i];
            gelPress[i] = cls.gelPress[i];
            gelFlowRate[i] = cls.gelFlowRate[i];
            gelSelect[i] = cls.gelSelect[i];
            pumpToTray[i] = cls.pumpToTray[i];
            pumpToRow[i] = cls.pumpToRow[i];
        }
    }

    /// <summary>
    /// Rebuilds the file from scratch: deleting it first means the file holds only what is written
    /// in this call. The result is WriteGeneral's, and any exception is logged and gives false.
    /// </summary>
    public override bool Write(string fname)
    {
        bool rv = false;
        // A fixed en-US culture keeps a '.' decimal separator in the pressure text whatever the
        // machine's regional settings are.
        CultureInfo newCulture = CultureInfo.CreateSpecificCulture("en-US");

        try
        {
            // Check that the Method folder exsists, if not make it.
            string dname = Path.GetDirectoryName(fname);
            // If fname has no folder part, dname is empty, CreateDirectory throws, and Write logs
            // the error and returns false.
            if (Directory.Exists(dname) == false)
            {
                Directory.CreateDirectory(dname);
            }

            if (File.Exists(fname)) { File.Delete(fname); }
            // methodFile points to the new path as soon as the old file is gone, even if a later
            // write step fails.
            methodFile = fname;

            var p = new CIniFile(fname);

            for (int i = 0; i < DoStep.Length; i++)
            {
                // bool.ToString writes "True" or "False".
                p.IniWriteValue(SecPump[i], KeyEnabled, DoStep[i].ToString());
                p.IniWriteValue(SecPump[i], KeyPress, gelPress[i].ToString("##0.00", newCulture));
                p.IniWriteValue(SecPump[i], KeyFlow, gelFlowRate[i].ToString());
                p.IniWriteValue(SecPump[i], KeyTimeSec, gelPressTimeS[i].ToString());
                p.IniWriteValue(SecPump[i], KeyGel, gelSelect[i].ToString());
                p.IniWriteValue(SecPump[i], KeyTray, pumpToTray[i].ToString());
                p.IniWriteValue(SecPump[i], KeyRow, pumpToRow[i].ToString());
            }

            // The step sections are already on disk here, so a false from WriteGeneral still
            // leaves them in the file.
            rv = WriteGeneral(p);

        }
        catch (Exception ex)
        {
            clsLog.ErrorLog("Cond. Method", "Error writing: " + ex.Message);
        }
        return rv;
    }

    /// <summary>
    /// methodFile is set before anything can fail, and tasks is cleared first, so a failed read
    /// leaves this object with the new path and no tasks. Missing keys fall back to enabled, 200
    /// pressure, 200 flow rate, 180 s, gel 1, tray 2 and row A.
    /// </summary>
    public override bool Read(string fname)
    {
        bool rv = false;
        methodFile = fname;

        try
        {
            tasks.Clear();
            var p = new CIniFile(fname);

            name = p.IniReadStr(HeadingSummary, KeyName, "");

            // A file without a name under the summary heading is rejected; the throw skips every
            // step read, so the arrays keep their earlier values and Read returns false.
            if (name.Length < 1)
            {
                throw new Exception("Invalid method file, Name not found in Method Summary");
            }

            for (int i = 0; i < DoStep.Length; i++)
            {
                DoStep[i] = p.IniReadBool(SecPump[i], KeyEnabled, true);
                gelPress[i] = p.IniReadDouble(SecPump[i], KeyPress, 200);
                gelFlowRate[i] = p.IniReadInt(SecPump[i], KeyFlow, 200);
                gelPressTimeS[i] = p.IniReadInt(SecPump[i], KeyTimeSec, 180);
                gelSelect[i] = p.IniReadInt(SecPump[i], KeyGel, 1);
                pumpToTray[i] = p.IniReadInt(SecPump[i], KeyTray, 2);
                string temp = p.IniReadStr(SecPump[i], KeyRow, "A");
                // Only the first character is kept ("B2" becomes 'B'); an empty value leaves the
                // row as it was before this read.
                if (temp.Length > 0) { pumpToRow[i] = temp[0]; }
            }

            // The method counts as read only if the shared general data also reads successfully.
            rv = ReadGeneral(p);
        }
        catch (Exception ex)
        {
            clsLog.ErrorLog("Cond. Method", "Error reading: " + ex.Message);
        }
        return rv;
    }


}
#endregion clsMethodCond

#region clsMethodSep
/// <summary>
/// Separation method made of a fixed sequence of stages, each with an Enabled flag and its own INI
/// section. Every field here must be handled in the copy constructor, Write and Read to survive a
/// copy or a save.
/// </summary>
public class clsMethodSep : clsMethod
{
    /// <summary>
    /// Section names in the .mthd file, listed in the order Write emits them.
    /// </summary>
    private const string SecGelPrime = "GelPrime";
    private const string SecPreRun = "Pre-Run";
    private const string SecWaterDip1 = "Water Dip 1";
    private const string SecMarker1 = "Marker 1";
    private const string SecWaterDip2 = "Water Dip 2";
    private const string SecSampleInj = "Sample Injection";
    private const string SecSepInfo = "Separation";

    // These are the key names used in the *.mthd files (The external config file)
    private const string KeyEnabled = "Enabled";
    private const string KeyConditioning = "Conditioning";
    private const string KeyCondPress = "Cond Pressure";
    private const string KeyCondTime = "Cond Time";
     private const string KeyGelPress = "Gel Pressure";
    private const string KeyGelTime = "Gel Time";
    private const string KeyPrimeToBuf = "Prime to Buffer";
    private const string KeyGel = "Gel";
    private const string KeyGelBarcode = "Gel Barcode";

    private const string KeyInjType = "Inj. Type";
    private const string KeyKVolts = "KV";
    private const string KeyVacPress = "Vacuum Pressure";
    private const string KeyTimeSec = "Time seconds";
    private const string KeyTimeMin = "Time minutes";
    private const string KeyTray = "Tray";
    private const string KeyRow = "Row";
    private const string KeyDipCount = "Dip count";

    /// <summary>
    /// Injection-type text stored under "Inj. Type"; Read treats any value that contains "Voltage"
    /// as a voltage injection and anything else as vacuum.
    /// </summary>
    public const string INJ_VAC = "Vacuum";
    public const string INJ_KV = "Voltage";
    public const string INJ_DIP = "Water dip";

    public bool gelPrime;

    public bool conditioning;
    public bool primeToBuf;
    public bool preRun;
    public double preRunKV;
    public int preRunTimeS;
    public bool waterDip1;
    public bool marker;
    public bool markerVoltageInj;
    public double markerKV;
    public double marker1Press;
    public int markerTimeS;
    public bool waterDip2;
    public bool sample;
    public bool sampleVoltageInj;
    public double sampleKV;
    public double samplePress;
    public int sampleTimeS;
    public bool separation;
    public double separationKV;
    public int separationTimeS;

    /// <summary>
    /// 1 selects the Gel 1 barcode field for saving and any other value selects Gel 2.
    /// </summary>
    public int gelSelect = 1;
    /// <summary>
    /// These defaults are taken from C_Config at the moment each object is constructed.
    /// </summary>
    public string getGel1Barcode = C_Config.gel1Barcode;
    public string getGel2Barcode = C_Config.gel2Barcode;
    public int fillCondTime = C_Config.condTime;
    public int fillGelTime = C_Config.fillCapTime;
    public double fillCondPress = C_Config.fillCapPress;
    public double fillGelPress = C_Config.fillCapPress;


    public int waterDip1tray = 1;
    public char waterDip1Row = 'A';
    public int waterDip1Count = 1;
    /// <summary>
    /// Dip time in seconds, saved under the "Time seconds" key of the dip section.
    /// </summary>
    public int waterDip1Time = C_Config.dipDelay;

    /// <summary>
    /// The marker stage saves a row but no tray.
    /// </summary>
    public char markerRow = 'A';

    public int waterDip2tray = 1;
    public char waterDip2Row = 'A';
    public int waterDip2Count = 1;
    public int waterDip2Time = C_Config.dipDelay;



    public clsMethodSep() : base(methodTypes.SEPARATION) { }
    public clsMethodSep(string fname) : base(fname) { }
    /// <summary>
    /// Copies every stage field one by one after the base copies the common data; a new field must
    /// be added here as well or copies lose it.
    /// </summary>
    public clsMethodSep(clsMethodSep cls) : base((clsMethod)cls)
    {
        this.gelPrime = cls.gelPrime;
        this.conditioning = cls.conditioning;

        this.gelSelect = cls.gelSelect;
        this.getGel1Barcode = cls.getGel1Barcode;
        this.getGel2Barcode=cls.getGel2Barcode;

        this.primeToBuf = cls.primeToBuf;
        this.fillCondTime = cls.fillCondTime;
        this.fillGelTime = cls.fillGelTime;
        this.fillCondPress = cls.fillCondPress;
        this.fillGelPress = cls.fillGelPress;

        this.preRun = cls.preRun;
        this.preRunKV = cls.preRunKV;
        this.preRunTimeS = cls.preRunTimeS;

        this.waterDip1 = cls.waterDip1;
        this.waterDip1tray = cls.waterDip1tray;
        this.waterDip1Row = cls.waterDip1Row;
        this.waterDip1Count = cls.waterDip1Count;
        this.waterDip1Time = cls.waterDip1Time;

        this.marker = cls.marker;
        this.markerVoltageInj = cls.markerVoltageInj;
        this.markerKV = cls.markerKV;
        this.marker1Press = cls.marker1Press;
        this.markerRow = cls.markerRow;
        this.markerTimeS = cls.markerTimeS;

        this.waterDip2 = cls.waterDip2;
        this.waterDip2tray = cls.waterDip2tray;
        this.waterDip2Row = cls.waterDip2Row;
        this.waterDip2Count = cls.waterDip2Count;
        this.waterDip2Time = cls.waterDip2Time;

        this.sample = cls.sample;
        this.sampleVoltageInj = cls.sampleVoltageInj;
        this.sampleKV = cls.sampleKV;
        this.samplePress = cls.samplePress;
        this.sampleTimeS = cls.sampleTimeS;

        this.separation = cls.separation;
        this.separationKV = cls.separationKV;
        this.separationTimeS = cls.separationTimeS;

        // Assigned after the base copy, so the copy carries the source's MethodID.
        MethodID = cls.MethodID;
    }


    /// <summary>
    /// Same delete-and-rewrite pattern as the conditioning method, with one section per stage in
    /// run order. Returns WriteGeneral's result, or false after logging any exception.
    /// </summary>
    public override bool Write(string fname)
    {
        bool rv = false;
        string temp;
        CultureInfo newCulture = CultureInfo.CreateSpecificCulture("en-US");


        try
        {
            // Check that the Method folder exsists, if not make it.
            string dname = Path.GetDirectoryName(fname);
            if (Directory.Exists(dname) == false)
            {
                Directory.CreateDirectory(dname);
            }

            if (File.Exists(fname)) { File.Delete(fname); }

            var p = new CIniFile(fname);

            p.IniWriteValue(SecGelPrime, KeyEnabled, gelPrime.ToString());
            p.IniWriteValue(SecGelPrime, KeyConditioning, conditioning.ToString());

            p.IniWriteValue(SecGelPrime, KeyGel, gelSelect.ToString());
            // Only the selected gel's barcode goes into the single barcode key; Read puts it back
            // into the matching field and sets the other one to "Not set".
            if (gelSelect == 1)
                p.IniWriteValue(SecGelPrime, KeyGelBarcode, getGel1Barcode);
            else
                p.IniWriteValue(SecGelPrime, KeyGelBarcode, getGel2Barcode);

            p.IniWriteValue(SecGelPrime, KeyPrimeToBuf, primeToBuf.ToString());
            // Default double formatting in en-US with no fixed decimals, so 12.5 is stored as
            // "12.5".
            p.IniWriteValue(SecGelPrime, KeyCondPress, fillCondPress.ToString(newCulture));
            p.IniWriteValue(SecGelPrime, KeyCondTime, fillCondTime.ToString());
            p.IniWriteValue(SecGelPrime, KeyGelPress, fillGelPress.ToString(newCulture));
            p.IniWriteValue(SecGelPrime, KeyGelTime, fillGelTime.ToString());


            // Pre-run time is saved in seconds.
            p.IniWriteValue(SecPreRun, KeyEnabled, preRun.ToString());
            p.IniWriteValue(SecPreRun, KeyKVolts, preRunKV.ToString("##0.00", newCulture));
            p.IniWriteValue(SecPreRun, KeyTimeSec, preRunTimeS.ToString());



            p.IniWriteValue(SecWaterDip1, KeyEnabled, waterDip1.ToString());
            p.IniWriteValue(SecWaterDip1, KeyTray, waterDip1tray.ToString());
            p.IniWriteValue(SecWaterDip1, KeyRow, waterDip1Row.ToString());
            p.IniWriteValue(SecWaterDip1, KeyDipCount, waterDip1Count.ToString());
            p.IniWriteValue(SecWaterDip1, KeyTimeSec, waterDip1Time.ToString());


            p.IniWriteValue(SecMarker1, KeyEnabled, marker.ToString());
            // The flag is stored as text: true writes "Voltage", false writes "Vacuum".
            if (markerVoltageInj == true) temp = INJ_KV;
            else temp = INJ_VAC;
            p.IniWriteValue(SecMarker1, KeyInjType, temp);

            p.IniWriteValue(SecMarker1, KeyRow, markerRow.ToString());

            p.IniWriteValue(SecMarker1, KeyKVolts, markerKV.ToString("##0.00", newCulture));
            // Vacuum pressure keeps one decimal, for example -1 becomes "-1.0".
            p.IniWriteValue(SecMarker1, KeyVacPress, marker1Press.ToString("##0.0", newCulture));
            p.IniWriteValue(SecMarker1, KeyTimeSec, markerTimeS.ToString());



            p.IniWriteValue(SecWaterDip2, KeyEnabled, waterDip2.ToString());
            p.IniWriteValue(SecWaterDip2, KeyTray, waterDip2tray.ToString());
            p.IniWriteValue(SecWaterDip2, KeyRow, waterDip2Row.ToString());
            p.IniWriteValue(SecWaterDip2, KeyDipCount, waterDip2Count.ToString());
            p.IniWriteValue(SecWaterDip2, KeyTimeSec, waterDip2Time.ToString());



            p.IniWriteValue(SecSampleInj, KeyEnabled, sample.ToString());
            if (sampleVoltageInj == true) temp = INJ_KV;
            else temp = INJ_VAC;
            p.IniWriteValue(SecSampleInj, KeyInjType, temp);

            p.IniWriteValue(SecSampleInj, KeyKVolts, sampleKV.ToString("##0.00", newCulture));
            p.IniWriteValue(SecSampleInj, KeyVacPress, samplePress.ToString("##0.0", newCulture));
            p.IniWriteValue(SecSampleInj, KeyTimeSec, sampleTimeS.ToString());


            p.IniWriteValue(SecSepInfo, KeyEnabled, separation.ToString());
            p.IniWriteValue(SecSepInfo, KeyKVolts, separationKV.ToString("##0.00", newCulture));
            // Separation time is stored in minutes with two decimals, so 1200 s is saved as
            // "20.00" and 90 s as "1.50"; Read multiplies by 60 to get seconds back.
            p.IniWriteValue(SecSepInfo, KeyTimeMin, ((double)separationTimeS / 60.0).ToString("##0.00", newCulture));



            rv = WriteGeneral(p);
        }
        catch (Exception ex)
        {
            clsLog.ErrorLog("Sep. Method", "Error writing: " + ex.Message);
        }
        return rv;
    }

    /// <summary>
    /// Same read pattern as the conditioning method: methodFile is set first, tasks are cleared,
    /// and a name is required. Missing keys mostly fall back to enabled stages, 1 kV, 20 s, row A,
    /// -1 vacuum pressure and C_Config timings.
    /// </summary>
    public override bool Read(string fname)
    {
        bool rv = false;
        methodFile = fname;

        try
        {
            tasks.Clear();
            var p = new CIniFile(fname);

            name = p.IniReadStr(HeadingSummary, KeyName, "");

            if (name.Length < 1)
            {
                throw new Exception("Invalid method file, Name not found in Method Summary");
            }

            gelPrime = p.IniReadBool(SecGelPrime, KeyEnabled, true);
            conditioning = p.IniReadBool(SecGelPrime, KeyConditioning, true);

             // Decides which barcode field receives the stored barcode; the other field is reset
             // so no barcode from an earlier read lingers.
             gelSelect = p.IniReadInt(SecGelPrime, KeyGel, 1);
            if (gelSelect == 1)
            {
                getGel1Barcode = p.IniReadStr(SecGelPrime, KeyGelBarcode, "Not set");
                getGel2Barcode = "Not set";
            }
            else
            {
                getGel2Barcode = p.IniReadStr(SecGelPrime, KeyGelBarcode, "Not set");
                getGel1Barcode = "Not set";
            }

            primeToBuf = p.IniReadBool(SecGelPrime, KeyPrimeToBuf, true);
            fillCondPress = p.IniReadDouble(SecGelPrime, KeyCondPress, C_Config.fillCapPress);
            // The default comes from C_Config.fillCapTime, not from condTime, the value the field
            // initializer uses.
            fillCondTime = p.IniReadInt(SecGelPrime, KeyCondTime, C_Config.fillCapTime);
            fillGelPress = p.IniReadDouble(SecGelPrime, KeyGelPress, C_Config.fillCapPress);
            fillGelTime = p.IniReadInt(SecGelPrime, KeyGelTime, C_Config.fillCapTime);

            preRun = p.IniReadBool(SecPreRun, KeyEnabled, true);
            preRunKV = p.IniReadDouble(SecPreRun, KeyKVolts, 1.0);
            preRunTimeS = p.IniReadInt(SecPreRun, KeyTimeSec, 20);

            waterDip1 = p.IniReadBool(SecWaterDip1, KeyEnabled, true);
            waterDip1tray = p.IniReadInt(SecWaterDip1, KeyTray, 1);
            string temp = p.IniReadStr(SecWaterDip1, KeyRow, "A");
            if (temp.Length > 0) { waterDip1Row = temp[0]; }
            waterDip1Count = p.IniReadInt(SecWaterDip1, KeyDipCount, 1);
            waterDip1Time = p.IniReadInt(SecWaterDip1, KeyTimeSec, C_Config.dipDelay);

            marker = p.IniReadBool(SecMarker1, KeyEnabled, true);
            temp = p.IniReadStr(SecMarker1, KeyInjType, INJ_KV);
            // A missing key yields the INJ_KV default and so a voltage injection; "Vacuum" or any
            // text without "Voltage" selects vacuum.
            if (temp.Contains(INJ_KV) == true) { markerVoltageInj = true; }
            else { markerVoltageInj = false; }

            temp = p.IniReadStr(SecMarker1, KeyRow, "A");
            // Unlike the dip rows, an empty marker row is reset to 'A' rather than left as it was.
            if (temp.Length > 0) { markerRow = temp[0]; }
            else { markerRow = 'A'; }

            markerKV = p.IniReadDouble(SecMarker1, KeyKVolts, 1);
            // A missing vacuum pressure reads as -1.
            marker1Press = p.IniReadDouble(SecMarker1, KeyVacPress, -1);
            markerTimeS = p.IniReadInt(SecMarker1, KeyTimeSec, 20);

            waterDip2 = p.IniReadBool(SecWaterDip2, KeyEnabled, true);
            waterDip2tray = p.IniReadInt(SecWaterDip2, KeyTray, 1);
            temp = p.IniReadStr(SecWaterDip2, KeyRow, "A");
            if (temp.Length > 0) { waterDip2Row = temp[0]; }
            waterDip2Count = p.IniReadInt(SecWaterDip2, KeyDipCount, 1);
            waterDip2Time = p.IniReadInt(SecWaterDip2, KeyTimeSec, C_Config.dipDelay);

            sample = p.IniReadBool(SecSampleInj, KeyEnabled, true);
            temp = p.IniReadStr(SecSampleInj, KeyInjType, INJ_KV);
            if (temp.Contains(INJ_KV) == true) { sampleVoltageInj = true; }
            else { sampleVoltageInj = false; }

            sampleKV = p.IniReadDouble(SecSampleInj, KeyKVolts, 1);
            samplePress = p.IniReadDouble(SecSampleInj, KeyVacPress, -1);
            sampleTimeS = p.IniReadInt(SecSampleInj, KeyTimeSec, 20);

            separation = p.IniReadBool(SecSepInfo, KeyEnabled, true);
            separationKV = p.IniReadDouble(SecSepInfo, KeyKVolts, 1);
            Double tempd = p.IniReadDouble(SecSepInfo, KeyTimeMin, 20.0);
            // Minutes are converted to whole seconds and the fraction is dropped, for example 1.5
            // gives 90 and the default 20.0 gives 1200.
            separationTimeS = (int)(tempd * 60.0);

            // The read succeeds only if the general data also reads successfully.
            rv = ReadGeneral(p);
        }
        catch (Exception ex)
        {
            clsLog.ErrorLog("Sep. Method", "Error reading: " + ex.Message);
        }
        return rv;
    }

}
#endregion clsMethodSep

#region ctrlMethod control
/// <summary>
/// List item control for one method: a toolbar header with type, name and tray or gel, and a
/// scrolling label with one summary line per task.
/// </summary>
public class ctrlMethod : ctrlTaskBase
{
    private readonly ToolStripButton btnMethodView;
    private readonly ToolStripButton btnEditNotes;
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label labSummaryTxt;
    private System.Windows.Forms.Panel panel1;

    /// <summary>
    /// Replaced when the method is edited through the summary dialog, and set to null on Dispose.
    /// </summary>
    public clsMethod Method { get; private set; }

    public System.Drawing.Color MethodColor { get; set; }

    /// <summary>
    /// For anything except utility methods, two right-aligned toolbar buttons are added; utility
    /// methods leave both button fields null, which the color methods check before use. UpdateText
    /// then fills the header and summary.
    /// </summary>
    public ctrlMethod(clsMethod cMethod)
    {
        InitializeComponent();
        Method = cMethod;

        if (Method.MethodType != methodTypes.UTILITY)
        {
            //Add the Method view button to the tool bar on the right
            btnMethodView = new ToolStripButton();
            btnMethodView.Alignment = ToolStripItemAlignment.Right;
            btnMethodView.Image = Properties.Resources.Samp;
            btnMethodView.ImageTransparentColor = Color.White;
            btnMethodView.Name = "btnMethodView";
            btnMethodView.Size = new Size(122, 22);
            btnMethodView.Text = "Method summary";
            btnMethodView.ForeColor = Color.White;
            btnMethodView.ToolTipText = "View method summary information";
            btnMethodView.Click += btnMethodView_Click;
            toolStrip.Items.Add(btnMethodView);

            //Add the Notes edit Button next to previous button
            btnEditNotes = new ToolStripButton();
            btnEditNotes.Alignment = ToolStripItemAlignment.Right;
            btnEditNotes.Image = Properties.Resources.edit;
            btnEditNotes.ImageTransparentColor = Color.White;
            btnEditNotes.Name = "btnEditNotes";
            btnEditNotes.Size = new Size(122, 22);
            btnEditNotes.Text = "View/Edit Notes";
            btnEditNotes.ForeColor = Color.White;
            btnEditNotes.ToolTipText = "Edit method notes";
            btnEditNotes.Click += editNotes_Click;
            toolStrip.Items.Add(btnEditNotes);
        }


        UpdateText();
    }

    /// <summary>
    /// Builds the same buttons as the other constructor, except that the summary button's ForeColor
    /// is not set here.
    /// </summary>
    public ctrlMethod(clsMethod cMethod, Color Tray1MethodColor, Color Tray2MethodColor, Color Tray3MethodColor)
    {
        InitializeComponent();
        Method = cMethod;

        if (Method.MethodType != methodTypes.UTILITY)
        {
            //Add the Method view button to the tool bar on the right
            btnMethodView = new ToolStripButton();
            btnMethodView.Alignment = ToolStripItemAlignment.Right;
            btnMethodView.Image = Properties.Resources.Samp;
            btnMethodView.ImageTransparentColor = Color.White;
            btnMethodView.Name = "btnMethodView";
            btnMethodView.Size = new Size(122, 22);
            btnMethodView.Text = "Method summary";
            btnMethodView.ToolTipText = "View method summary information";
            btnMethodView.Click += btnMethodView_Click;
            toolStrip.Items.Add(btnMethodView);

            //Add the Notes edit Button next to previous button
            btnEditNotes = new ToolStripButton();
            btnEditNotes.Alignment = ToolStripItemAlignment.Right;
            btnEditNotes.Image = Properties.Resources.edit;
            btnEditNotes.ImageTransparentColor = Color.White;
            btnEditNotes.Name = "btnEditNotes";
            btnEditNotes.Size = new Size(122, 22);
            btnEditNotes.Text = "View/Edit Notes";
            btnEditNotes.ForeColor = Color.White;
            btnEditNotes.ToolTipText = "Edit method notes";
            btnEditNotes.Click += editNotes_Click;
            toolStrip.Items.Add(btnEditNotes);
        }


        UpdateText();
    }

    /// <summary>
    /// Stores the color and recolors the toolbar to match it.
    /// </summary>
    public void SetMethodColor(Color color)
    {
        MethodColor = color;
        UpdateBackgroundAndForeground(color);
    }

    /// <summary>
    /// The header text, both buttons and the window icons take the contrasting color that
    /// clsColorConverter.GetForeColor picks for the background.
    /// </summary>
    public void UpdateBackgroundAndForeground(Color color)
    {
        toolStrip.BackColor = color;
        HeaderForeColor = clsColorConverter.GetForeColor(color);
        invertButtonImageColor(color);
        if (btnMethodView != null) btnMethodView.ForeColor = clsColorConverter.GetForeColor(color);
        if (btnEditNotes != null) btnEditNotes.ForeColor = clsColorConverter.GetForeColor(color);
    }

    /// <summary>
    /// Picks a color from the tray in Method.SelRow: Tray4 positions take the first color, Tray5
    /// the second and Tray6 the third. Any other position, such as Park, leaves the colors
    /// unchanged. MethodColor is not updated here.
    /// </summary>
    public void TraySchemeUpdate(Color Tray1MethodColor, Color Tray2MethodColor, Color Tray3MethodColor)
    {
        FS10K_StagePositions stagePosition = Method.SelRow;
        switch (stagePosition)
        {
            case FS10K_StagePositions.Tray4A:
            case FS10K_StagePositions.Tray4B:
            case FS10K_StagePositions.Tray4C:
            case FS10K_StagePositions.Tray4D:
            case FS10K_StagePositions.Tray4E:
            case FS10K_StagePositions.Tray4F:
            case FS10K_StagePositions.Tray4G:
            case FS10K_StagePositions.Tray4H:
                toolStrip.BackColor = Tray1MethodColor;
                HeaderForeColor = clsColorConverter.GetForeColor(Tray1MethodColor);
                invertButtonImageColor(Tray1MethodColor);
                if (btnMethodView != null) btnMethodView.ForeColor = clsColorConverter.GetForeColor(Tray1MethodColor);
                if (btnEditNotes != null) btnEditNotes.ForeColor = clsColorConverter.GetForeColor(Tray1MethodColor);
                break;
            case FS10K_StagePositions.Tray5A:
            case FS10K_StagePositions.Tray5B:
            case FS10K_StagePositions.Tray5C:
            case FS10K_StagePositions.Tray5D:
            case FS10K_StagePositions.Tray5E:
            case FS10K_StagePositions.Tray5F:
            case FS10K_StagePositions.Tray5G:
            case FS10K_StagePositions.Tray5H:
                toolStrip.BackColor = Tray2MethodColor;
                HeaderForeColor = clsColorConverter.GetForeColor(Tray2MethodColor);
                invertButtonImageColor(Tray2MethodColor);
                if (btnMethodView != null) btnMethodView.ForeColor = clsColorConverter.GetForeColor(Tray2MethodColor);
                if (btnEditNotes != null) btnEditNotes.ForeColor = clsColorConverter.GetForeColor(Tray2MethodColor);
                break;
            case FS10K_StagePositions.Tray6A:
            case FS10K_StagePositions.Tray6B:
            case FS10K_StagePositions.Tray6C:
            case FS10K_StagePositions.Tray6D:
            case FS10K_StagePositions.Tray6E:
            case FS10K_StagePositions.Tray6F:
            case FS10K_StagePositions.Tray6G:
            case FS10K_StagePositions.Tray6H:
                toolStrip.BackColor = Tray3MethodColor;
                HeaderForeColor = clsColorConverter.GetForeColor(Tray3MethodColor);
                invertButtonImageColor(Tray3MethodColor);
                if (btnMethodView != null) btnMethodView.ForeColor = clsColorConverter.GetForeColor(Tray3MethodColor);
                if (btnEditNotes != null) btnEditNotes.ForeColor = clsColorConverter.GetForeColor(Tray3MethodColor);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// When ChangeImageColor returns true for this background, the black cancel/resize glyphs with
    /// white transparency are used; otherwise the default glyphs with black transparency are used.
    /// </summary>
    private void invertButtonImageColor(Color backgroundColor)
    {
		if (clsColorConverter.ChangeImageColor(backgroundColor))
		{
			btnCancel.ImageTransparentColor = Color.White;
			btnCancel.Image = Properties.Resources._ButtonCnxBlack;
			btnResize.ImageTransparentColor = Color.White;
			btnResize.Image = Properties.Resources._ButtonMaxBlack;

		}
		else
		{
            btnCancel.ImageTransparentColor = Color.Black;
            btnCancel.Image = Properties.Resources._ButtonCnx;
            btnResize.ImageTransparentColor = Color.Black;
            btnResize.Image = Properties.Resources._ButtonMax;
        }
    }

    /// <summary>
    /// Header format is "TYPE, Method: 'Name'", followed by tray and gel number for separation, or
    /// a gel name for conditioning.
    /// </summary>
    private void UpdateText()
    {
        // Build the header text
        string sHeader = Method.MethodType + ", Method: '" + Method.Name + "'";

        string gelName = "";
        int gel = 0;

        try
        {
            if (Method.MethodType == methodTypes.SEPARATION)
            {
                gel = ((clsMethodSep)Method).gelSelect;
                // StageNames is indexed by the integer value of the SelRow enum.
                sHeader += ", Tray: " + AppInfo.StageNames[(int)Method.SelRow];
                sHeader += ", Gel: " + gel;
            }
            else if (Method.MethodType == methodTypes.CONDITIONING)
            {
                var m = ((clsMethodCond)Method);
                for (int i = 0; i < m.DoStep.Length; i++)
                {
                    // Later steps overwrite gelName, so the header shows the last enabled step's
                    // gel: enabled steps with gelSelect 1, 2, 3 give "Gel 2". If no step
                    // qualifies, nothing is appended.
                    gel = m.gelSelect[i] - 1;
                    if ((m.DoStep[i] == true) && (gel >= 0) && (gel < clsMethodCond.GelNames.Length))
                    {
                        gelName = clsMethodCond.GelNames[gel];
                    }
                }
                if (gelName != "")
                {
                    sHeader += ", " + gelName;
                }
            }
            Header = sHeader;

            {
                // Update summary text
                string temp = "";
                // Each task contributes its Summary followed by a newline; the auto-sized label
                // grows inside the auto-scroll panel.
                for (int i = 0; i < Method.Tasks.Count; i++)
                {
                    temp += Method.Tasks[i].Summary;
                    temp += "\n";
                }
                labSummaryTxt.Text = temp;
            }
        }
        catch (Exception ex)
        {

            throw ex;
        }
    }

    /// <summary>
    /// Opens the method viewer/editor modally. For separation methods, the selected row and sample
    /// records are captured first and put back onto the edited method, because the editor may
    /// return a different method object.
    /// </summary>
    private void btnMethodView_Click(object sender, EventArgs e)
    {

        // It is possible that the method is changed here and the values written over top of each other
        // to prevent this we copy the method info needed, then replace if applicable
        FS10K_StagePositions SelectedRow = FS10K_StagePositions.Park;
        ClassLib_Utilities.SampRec[] SampInfo = null;


        if (Method != null)
        {
            if (Method.MethodType == methodTypes.SEPARATION)
            {
                SelectedRow = Method.SelRow;
                // ToArray takes a separate array of the current records before the dialog can
                // change them.
                SampInfo = Method.SampInfo.ToArray();
            }
            FormViewMethod formViewMethod = new FormViewMethod(Method);
            formViewMethod.ShowEdit = !AppInfo.ViewMethodOnly;
            formViewMethod.ShowDialog();

            // Update the method
            if (formViewMethod.Edited == true)
            {
                // The control switches to whatever method the dialog returns before the captured
                // run data is reapplied.
                Method = formViewMethod.Method;
                if (Method.MethodType == methodTypes.SEPARATION)
                {
                    //restore the selected the row variable to original, if modified in editor, 
                    // otherwise leave as is (since it is in the method)
                    if (SelectedRow != FS10K_StagePositions.Park)
                    {
                        Method.SetSelectedRow(SelectedRow);
                    }

                    //Do the same for the sample vile info
                    if (SampInfo != null)
                    {
                        Method.SetSampInfo(SampInfo);
                    }
                }
                // The header and summary are rebuilt only after an edit; closing without editing
                // leaves them as they were.
                UpdateText();
            }
        }
    }

    private void editNotes_Click(object sender, EventArgs e)
    {
        // Whatever the editor returns is written back to RunNotes when it closes, whether or not
        // the note was changed.
        var form = new ClassLib_Utilities.FormNoteEditor(Method.RunNotes);

        form.ShowDialog();
        Method.RunNotes = form.getNote();
    }

    protected override void Dispose(bool disposing)
    {

        if (disposing && (components != null))
        {
            components.Dispose();
        }

        // Drops the reference so the control no longer holds the method after disposal.
        Method = null;
        base.Dispose(disposing);
    }

    /// <summary>
    /// Places the summary label in a fill-docked auto-scroll panel under the 25-pixel toolbar, and
    /// makes a mouse press on the header start a move drag of this control.
    /// </summary>
    private void InitializeComponent()
    {
        labSummaryTxt = new System.Windows.Forms.Label();
        panel1 = new System.Windows.Forms.Panel();
        panelBasicControl.SuspendLayout();
        panel1.SuspendLayout();
        SuspendLayout();
        // 
        // panelBasicControl
        // 
        panelBasicControl.Controls.Add(panel1);
        panelBasicControl.Size = new System.Drawing.Size(441, 89);
        panelBasicControl.Controls.SetChildIndex(panelToolBar, 0);
        panelBasicControl.Controls.SetChildIndex(panel1, 0);
        // 
        // panelToolBar
        // 
        panelToolBar.Size = new System.Drawing.Size(441, 25);
        // Pressing on the header drags the method; the queue's DragDrop takes it as a ctrlMethod.
        _labelHeader.MouseDown += (s, e) => DoDragDrop(this, DragDropEffects.Move);
        // 
        // labSummaryTxt
        // 
        labSummaryTxt.AutoSize = true;
        labSummaryTxt.Location = new System.Drawing.Point(3, 3);
        labSummaryTxt.Name = "labSummaryTxt";
        labSummaryTxt.Size = new System.Drawing.Size(343, 13);
        labSummaryTxt.TabIndex = 4;
        labSummaryTxt.Text = "Now is the time for all good men to come to the aid of their country";
        // 
        // panel1
        // 
        panel1.AutoScroll = true;
        panel1.Controls.Add(labSummaryTxt);
        panel1.Dock = System.Windows.Forms.DockStyle.Fill;
        panel1.Location = new System.Drawing.Point(0, 25);
        panel1.Name = "panel1";
        panel1.Size = new System.Drawing.Size(441, 64);
        panel1.TabIndex = 5;
        // 
        // ctrlMethod
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        Name = "ctrlMethod";
        Size = new System.Drawing.Size(441, 89);
        panelBasicControl.ResumeLayout(false);
        panelBasicControl.PerformLayout();
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        ResumeLayout(false);
    }
}
#endregion ctrlMethod control
}
