using System;
using System.Text;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    public static class clsPasswordUtils
    {
        /// <summary>
        /// XORs each character with Key at the same index, so applying CoDec twice gives back the
        /// input. The input must be no longer than Key (40 entries), or the Key lookup throws, and
        /// every character must fit in a byte, or Convert.ToByte throws.
        /// </summary>
        public static string CoDec(string inputString)
        {
            byte b;
            char[] inChar = inputString.ToCharArray();
            byte[] bChar = new byte[inChar.Length];
            for (int i = 0; i < inChar.Length; i++)
            {
                bChar[i] = Convert.ToByte(inChar[i]);
            }
            for (byte i = 0; i < inChar.Length; i++)
            {
                Int32 I1 = Convert.ToInt32(bChar[i]);
                Int32 I2 = Key[i];
                b = Convert.ToByte(I1 ^ I2);
                inChar[i] = (char)b;
            }
            return new string(inChar);
        }
        /// <summary>
        /// Non-ASCII characters become '?' before Base64 encoding.
        /// </summary>
        public static string CoEncode(string inputString)
        {
            return Convert.ToBase64String(Encoding.ASCII.GetBytes(inputString));
        }
        /// <summary>
        /// Input that is not valid Base64 is returned unchanged, so plain-text values pass through.
        /// </summary>
        public static string CoDecode(string encryptedString)
        {
            string sRet;
            try
            {
                byte[] b = Convert.FromBase64String(encryptedString);
                sRet = Encoding.ASCII.GetString(b);
            }
            catch
            {
                sRet = encryptedString;
            }
            return sRet;
        }
        /// <summary>
        /// A null entered password is treated as empty, so it only matches a stored CoDec of the
        /// empty string.
        /// </summary>
        public static bool PasswordIsOK(string UserPassword, string DatabasePassword)
        {
            return DatabasePassword == CoDec(UserPassword == null ? string.Empty : UserPassword);
        }

        /// <summary>
        /// Each def constant is the fallback for the key string declared after it when the
        /// configuration lookup is made.
        /// </summary>
        public const int defAutoLogoffTime = 0;
        public const string keyLogoffTime = "Logoff time";
        public const int defAttempts = 0;
        public const string keyLoginAttempts = "Login Attempts";
        public const int defPasswordLen = 0;
        public const string keyPasswordLen = "PasswordLen";
        public const int defChangePWTime = 0;
        public const string keyChangePWTime = "ChangePWTime";
        public const int defPrevPW = 0;
        public const string keyPrevPW = "NumPrevPasswords";
        public const bool defLoginReq = true;
        public const string keyLoginReq = "Login Required";
        /// <summary>
        /// Returns true when the password is shorter than the configured minimum (0 disables this
        /// check) or, if a change interval in months is set, when it is due within a day.
        /// </summary>
        public static bool PasswordChangeNeeded(string userPassword)
        {
            int changeMonths = (int)ConfigTable.GetParam(keyChangePWTime, defChangePWTime, 'L');
            int pw_len = (int)ConfigTable.GetParam(keyPasswordLen, defPasswordLen, 'L');
            if (userPassword.Length < pw_len)
            { 
                 return true;
            }
            if(changeMonths > 0)
            {
                DateTime PasswordDate = CurrentUser.PasswordDate;
                // Comparing against tomorrow flags the password one day early; with a 3-month
                // interval, a password set 3 months minus half a day ago already counts as due.
                if (PasswordDate.AddMonths(changeMonths) < DateTime.Now.AddDays(1))
                {
                    return true;
                }
            }
            return false;
        }
        private static byte[] Key = new byte[] {
        0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00
        ,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00
        ,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00 };

    }
}
