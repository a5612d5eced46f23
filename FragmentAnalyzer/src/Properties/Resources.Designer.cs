namespace FragmentAnalyzer.Properties
{
    static public class Resources
    {
        static private readonly System.Resources.ResourceManager resourceManager =
            new System.Resources.ResourceManager("FragmentAnalyzer.Properties.Resources", typeof(Resources).Assembly);

        static public string FragmentAnalyzer5200 => resourceManager.GetString("FragmentAnalyzer5200");

        static public string FragmentAnalyzer5300 => resourceManager.GetString("FragmentAnalyzer5300");

        static public string FragmentAnalyzer5400 => resourceManager.GetString("FragmentAnalyzer5400");

        static public string FragmentAnalyzerProtein => resourceManager.GetString("FragmentAnalyzerProtein");

        static public string DatabasePassword => resourceManager.GetString("DatabasePassword");

        static public System.Drawing.Icon fragment_analyzer_controller_software => (System.Drawing.Icon)resourceManager.GetObject("fragment_analyzer_controller_software");

        static public System.Drawing.Icon ProteoAnalyzer_simplified_16_32 => (System.Drawing.Icon)resourceManager.GetObject("ProteoAnalyzer_simplified_16_32");

        static public System.Drawing.Bitmap Cancel2 => (System.Drawing.Bitmap)resourceManager.GetObject("Cancel2");

        static public System.Drawing.Bitmap CancelMethod => (System.Drawing.Bitmap)resourceManager.GetObject("CancelMethod");

        static public System.Drawing.Bitmap CancelTask => (System.Drawing.Bitmap)resourceManager.GetObject("CancelTask");

        static public System.Drawing.Bitmap ErrorLog => (System.Drawing.Bitmap)resourceManager.GetObject("ErrorLog");

        static public System.Drawing.Bitmap EventLog => (System.Drawing.Bitmap)resourceManager.GetObject("EventLog");

        static public System.Drawing.Bitmap FullCapImage => (System.Drawing.Bitmap)resourceManager.GetObject("FullCapImage");

        static public System.Drawing.Bitmap GoIcon => (System.Drawing.Bitmap)resourceManager.GetObject("GoIcon");

        static public System.Drawing.Bitmap Hotel_A => (System.Drawing.Bitmap)resourceManager.GetObject("Hotel_A");

        static public System.Drawing.Bitmap Hotel_Automate => (System.Drawing.Bitmap)resourceManager.GetObject("Hotel_Automate");

        static public System.Drawing.Bitmap Led_None => (System.Drawing.Bitmap)resourceManager.GetObject("Led_None");

        static public System.Drawing.Bitmap Led_Off => (System.Drawing.Bitmap)resourceManager.GetObject("Led_Off");

        static public System.Drawing.Bitmap Led_On => (System.Drawing.Bitmap)resourceManager.GetObject("Led_On");

        static public System.Drawing.Bitmap Open => (System.Drawing.Bitmap)resourceManager.GetObject("Open");

        static public System.Drawing.Bitmap OpenSampInfo => (System.Drawing.Bitmap)resourceManager.GetObject("OpenSampInfo");

        static public System.Drawing.Bitmap Samp => (System.Drawing.Bitmap)resourceManager.GetObject("Samp");

        static public System.Drawing.Bitmap Save => (System.Drawing.Bitmap)resourceManager.GetObject("Save");

        static public System.Drawing.Bitmap Slider => (System.Drawing.Bitmap)resourceManager.GetObject("Slider");

        static public System.Drawing.Bitmap Stage_empty => (System.Drawing.Bitmap)resourceManager.GetObject("Stage_empty");

        static public System.Drawing.Bitmap Stage_short => (System.Drawing.Bitmap)resourceManager.GetObject("Stage_short");

        static public System.Drawing.Bitmap Stage_tall => (System.Drawing.Bitmap)resourceManager.GetObject("Stage_tall");

        static public System.Drawing.Bitmap Tray_short => (System.Drawing.Bitmap)resourceManager.GetObject("Tray_short");

        static public System.Drawing.Bitmap Tray_tall => (System.Drawing.Bitmap)resourceManager.GetObject("Tray_tall");

        static public System.Drawing.Bitmap Valve_Closed => (System.Drawing.Bitmap)resourceManager.GetObject("Valve_Closed");

        static public System.Drawing.Bitmap Valve_Open => (System.Drawing.Bitmap)resourceManager.GetObject("Valve_Open");

        static public System.Drawing.Bitmap XZAxis_70 => (System.Drawing.Bitmap)resourceManager.GetObject("XZAxis_70");

        static public System.Drawing.Bitmap _5200_Fragment_Analyzer_front_highres => (System.Drawing.Bitmap)resourceManager.GetObject("_5200_Fragment_Analyzer_front_highres");

        static public System.Drawing.Bitmap _5300_Fragment_Analyzer_front_highres => (System.Drawing.Bitmap)resourceManager.GetObject("_5300_Fragment_Analyzer_front_highres");

        static public System.Drawing.Bitmap _5400_Fragment_Analyzer_front_highres => (System.Drawing.Bitmap)resourceManager.GetObject("_5400_Fragment_Analyzer_front_highres");

        static public System.Drawing.Bitmap _ButtonClear => (System.Drawing.Bitmap)resourceManager.GetObject("_ButtonClear");

        static public System.Drawing.Bitmap _ButtonCnx => (System.Drawing.Bitmap)resourceManager.GetObject("_ButtonCnx");

        static public System.Drawing.Bitmap _ButtonCnxBlack => (System.Drawing.Bitmap)resourceManager.GetObject("_ButtonCnxBlack");

        static public System.Drawing.Bitmap _ButtonMax => (System.Drawing.Bitmap)resourceManager.GetObject("_ButtonMax");

        static public System.Drawing.Bitmap _ButtonMaxBlack => (System.Drawing.Bitmap)resourceManager.GetObject("_ButtonMaxBlack");

        static public System.Drawing.Bitmap _ButtonMin => (System.Drawing.Bitmap)resourceManager.GetObject("_ButtonMin");

        static public System.Drawing.Bitmap _ButtonRun => (System.Drawing.Bitmap)resourceManager.GetObject("_ButtonRun");

        static public System.Drawing.Bitmap computer_browse => (System.Drawing.Bitmap)resourceManager.GetObject("computer_browse");

        static public System.Drawing.Bitmap currentChart => (System.Drawing.Bitmap)resourceManager.GetObject("currentChart");

        static public System.Drawing.Bitmap edit => (System.Drawing.Bitmap)resourceManager.GetObject("edit");

        static public System.Drawing.Bitmap gear => (System.Drawing.Bitmap)resourceManager.GetObject("gear");

        static public System.Drawing.Bitmap save1 => (System.Drawing.Bitmap)resourceManager.GetObject("save1");
    }
}
