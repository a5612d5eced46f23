using System.Drawing;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Picks a text or image colour that stays readable on a given background colour.
    /// </summary>
    public static class clsColorConverter
    {
        /// <summary>
        /// Black on a light background, white on a dark one (perceived brightness 0.299 R + 0.587 G + 0.114 B).
        /// </summary>
        public static Color GetForeColor(Color background)
        {
            double brightness = 0.299 * background.R + 0.587 * background.G + 0.114 * background.B;
            return (brightness > 128) ? Color.Black : Color.White;
        }

        /// <summary>
        /// True when the background is light enough that dark (black) images are needed.
        /// </summary>
        public static bool ChangeImageColor(Color background)
        {
            return GetForeColor(background) == Color.Black;
        }
    }
}
