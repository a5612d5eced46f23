namespace ClassLib_Utilities.Properties
{
    static public class Resources
    {
        static private readonly System.Resources.ResourceManager resourceManager =
            new System.Resources.ResourceManager("ClassLib_Utilities.Properties.Resources", typeof(Resources).Assembly);

        static public string DatabasePassword => "<database-password>";

        static public System.Drawing.Bitmap Open => (System.Drawing.Bitmap)resourceManager.GetObject("Open");

        static public System.Drawing.Bitmap Post => (System.Drawing.Bitmap)resourceManager.GetObject("Post");

        static public System.Drawing.Bitmap Cancel2 => (System.Drawing.Bitmap)resourceManager.GetObject("Cancel2");

        static public System.Drawing.Bitmap AlignLoad => (System.Drawing.Bitmap)resourceManager.GetObject("AlignLoad");

        static public System.Drawing.Bitmap AlignToPeaks => (System.Drawing.Bitmap)resourceManager.GetObject("AlignToPeaks");

        static public System.Drawing.Bitmap _BtnVials21 => (System.Drawing.Bitmap)resourceManager.GetObject("_BtnVials21");

        static public System.Drawing.Bitmap _BtnTray21 => (System.Drawing.Bitmap)resourceManager.GetObject("_BtnTray21");

        static public System.Drawing.Bitmap SampleTrayL384 => (System.Drawing.Bitmap)resourceManager.GetObject("SampleTrayL384");

        static public System.Drawing.Bitmap SampleVialsL2 => (System.Drawing.Bitmap)resourceManager.GetObject("SampleVialsL2");

        static public System.Drawing.Bitmap SampleTrayL2 => (System.Drawing.Bitmap)resourceManager.GetObject("SampleTrayL2");

        static public System.Drawing.Bitmap _ButtonClear1 => (System.Drawing.Bitmap)resourceManager.GetObject("_ButtonClear1");

        static public System.Drawing.Bitmap Settings30x30 => (System.Drawing.Bitmap)resourceManager.GetObject("Settings30x30");

        static public System.Drawing.Bitmap ColorPicker => (System.Drawing.Bitmap)resourceManager.GetObject("ColorPicker");

        static public System.Drawing.Bitmap Save => (System.Drawing.Bitmap)resourceManager.GetObject("Save");

        static public System.Drawing.Bitmap currentChart => (System.Drawing.Bitmap)resourceManager.GetObject("currentChart");

        static public System.Drawing.Bitmap Samp => (System.Drawing.Bitmap)resourceManager.GetObject("Samp");

        static public System.Drawing.Bitmap OpenSampInfo => (System.Drawing.Bitmap)resourceManager.GetObject("OpenSampInfo");

        static public System.Drawing.Bitmap Header_Info => (System.Drawing.Bitmap)resourceManager.GetObject("Header_Info");
    }
}
