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
    }
}
