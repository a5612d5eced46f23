using System.Text;
using System.Text.RegularExpressions;

namespace FragmentAnalyzer
{
    /// <summary>
    /// Checks a tray name or lot number against a mask of the lot number configuration:
    /// '#' is a digit, 'A' is a letter, '?' is anything or nothing, any other character is
    /// expected as is (the mask help of FormAdvConfig).
    /// </summary>
    public static class clsSimpleMaskCheck
    {
        public static bool Check(string value, string mask)
        {
            StringBuilder pattern = new StringBuilder("^");
            foreach (char c in mask)
            {
                switch (c)
                {
                    case '#':
                        pattern.Append("[0-9]");
                        break;
                    case 'A':
                        pattern.Append("[A-Za-z]");
                        break;
                    case '?':
                        pattern.Append(".?");
                        break;
                    default:
                        pattern.Append(Regex.Escape(c.ToString()));
                        break;
                }
            }
            pattern.Append("\\z");
            return Regex.IsMatch(value, pattern.ToString(), RegexOptions.Singleline);
        }
    }
}
