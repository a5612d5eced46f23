using System;
using System.Linq;

namespace ClassLib_Utilities.Files
{
    /// <summary>
    /// This class holds commonly used functions.
    /// </summary>
    public static class General
    {
        public static double RootMeanSquared(double[] data)
        {
            double sumOfSquares = 0.0;
            for (int i = 0; (i <= (data.Length - 1)); i++)
            {
                sumOfSquares += (data[i] * data[i]);
            }
            // An empty array gives 0 / 0, so the result is NaN; a null array throws.
            return Math.Sqrt(sumOfSquares / data.Length);
        }

        public static double StdDev(double[] data)
        {
            double sum = 0.0;
            double mean = 0.0;
            if ((data.Length >= 2))
            {
                for (int i = 0; (i <= (data.Length - 1)); i++)
                {
                    // data.Average() is recomputed for every element, so this loop is quadratic in
                    // the array length.
                    double temp = (data[i] - data.Average());
                    sum += temp * temp;
                }
                if (sum > 0)
                {
                    // Divides by n - 1, which gives the sample standard deviation; fewer than two
                    // samples return 0.0 instead of dividing by zero.
                    mean = Math.Sqrt(sum / (data.Length - 1));
                }
                else
                {
                    mean = 0.0;
                }
            }
            else
            {
                mean = 0.0;
            }
            return mean;
        }

        public static double ReadDelta(double[] data)
        {

            double ReadDelta_RET = 0.0;
            double avg = 0.0;
            // Starting min at 65000 and max at 0 assumes samples lie in 0..65000; any min found
            // above 65000 stays 65000, and max never goes below 0.
            double min = 65000;
            double max = 0.0;
            // Arrays of 10 samples or fewer return 0.0 instead of a statistic.
            if ((data.Length > 10))
            {
                for (int i = 0; (i <= (data.Length - 1)); i++)
                {
                    if ((data[i] < min))
                    {
                        min = data[i];
                    }
                    if ((data[i] > max))
                    {
                        max = data[i];
                    }
                    avg = (avg + data[i]);
                }
                avg = (avg / data.Length);
                // min - avg is never positive, so this always returns max - avg, the peak height
                // above the mean; for 11 samples of 1.0 plus one at 12.0, avg is 2 and the result
                // is 10.
                ReadDelta_RET = Math.Max((max - avg), (min - avg));
            }
            return ReadDelta_RET;
        }

        /// <summary>
        ///  This surrounds a string in single quotes. also if there are any single quotes in the string, it adds an extra single quote
        ///  so that the SQL server will be happy.
        /// </summary>
        /// <param name="s">The string to be quoted</param>
        /// <returns></returns>
        public static string QuoteString(string s)
        {
            string QuoteString_RET = null;
            if ((s == null))
            {
                // A null string becomes an empty quoted literal, not SQL NULL.
                QuoteString_RET = "''";
            }
            else
            {
                QuoteString_RET = s.Replace("'", "''");
                // Trim runs after the quotes are doubled, so leading and trailing spaces are
                // dropped from the quoted value; "  O'Brien " becomes 'O''Brien'.
                QuoteString_RET = ("'"
                            + (QuoteString_RET.Trim() + "'"));
            }
            return QuoteString_RET;
        }

        /// <summary>
        /// This function takes a trackbar, a textbox, and a scale factor
        /// that represents the factor by which the read value is multiplied.
        /// 
        /// It will first attemp to convert the text in the textbox to a double,
        /// then it will scale the result by the scale factor and the set the 
        /// trackbar value to the result.
        /// </summary>
        /// <param name="trkbr">The trackbar you want to set from the textbox</param>
        /// <param name="txtbx">The textbox you want to read from (and write clone value to trackbar)</param>
        /// <param name="Scale">the Scale factor.  10^Scale = what to multiply textbox value by to end up witht trackbar value</param>
        /// <returns>true if successful</returns>
        public static bool ModifyTrackbarLikeTextBox(System.Windows.Forms.TrackBar trkbr, System.Windows.Forms.TextBox txtbx, double Scale)
        {
            bool ModifyTrackbarLikeTextBox_RET = false;
            try
            {
                double d = 0;
                if (double.TryParse(txtbx.Text, out d))
                {
                    // Scale is a power of ten; Scale 1 turns a text of 2.5 into slider value 25.
                    d = (d * Math.Pow(10, Scale));
                    if ((d > trkbr.Maximum))
                    {
                        trkbr.Value = trkbr.Maximum;
                        // After clamping, the box is given the slider limit divided back by
                        // 10^Scale, so it shows the same unit as the text that was typed.
                        txtbx.Text = (trkbr.Maximum / Math.Pow(10, Scale)).ToString();
                    }
                    else if ((d < trkbr.Minimum))
                    {
                        trkbr.Value = trkbr.Minimum;
                        txtbx.Text = (trkbr.Minimum / Math.Pow(10, Scale)).ToString();
                    }
                    else
                    {
                        // Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
                        trkbr.Value = Convert.ToInt32(d);
                    }
                    ModifyTrackbarLikeTextBox_RET = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown to the user and the method returns false.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            return ModifyTrackbarLikeTextBox_RET;
        }

        /// <summary>
        /// This takes a DateTime and a prefix and a suffix and returns a filename based on this System
        /// Later, we can use this elsewhere in helper functions
        /// and if we need to chagne the format, we only need to do it once
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="Prefix"></param>
        /// <param name="Suffix"></param>
        /// <returns></returns>
        public static string GetFileFromDateTime(DateTime dateTime, string Prefix, string Suffix, string Extension)
        {
            // Any '.' anywhere in Extension counts as already having one, so "tar.gz" stays as is
            // and does not get a leading dot.
            if (!Extension.Contains('.'))
            {
                Extension = '.' + Extension;
            }
            string Year = dateTime.Year.ToString(); //"yyyy"
            string Month = dateTime.Month.ToString().PadLeft(2,'0'); //MM
            string Day = dateTime.Day.ToString().PadLeft(2, '0'); //dd
            string Hour = dateTime.Hour.ToString().PadLeft(2, '0'); //hh
            string Minute = dateTime.Minute.ToString().PadLeft(2, '0'); //mm

            // Gives, for example, Prefix + "2024 03 07 09H 05M" + Suffix + ".csv"; the spaces and
            // the H and M markers are part of the format that other code may parse.
            return Prefix + Year + " " + Month + " " + Day + " " + Hour + "H " + Minute + "M" + Suffix + Extension;
        }

        /// <summary>
        /// This takes a DateTime and a prefix and a suffix and returns a directory name based on this System
        /// Later, we can use this elsewhere in helper functions
        /// and if we need to chagne the format, we only need to do it once
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="Prefix"></param>
        /// <param name="Suffix"></param>
        /// <returns></returns>
        public static string GetDirectoryFromDateTime(DateTime dateTime, string Prefix, string Suffix)
        {
            string Year = dateTime.Year.ToString(); //"yyyy"
            string Month = dateTime.Month.ToString().PadLeft(2, '0'); //MM
            string Day = dateTime.Day.ToString().PadLeft(2, '0'); //dd

            return Prefix + Year + " " + Month + " " + Day + Suffix;
        }

        /// <summary>
        /// This takes a DateTime and a prefix and a suffix and returns a directory name based on this System
        /// This is called the RunDir
        /// Later, we can use this elsewhere in helper functions
        /// and if we need to chagne the format, we only need to do it once
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="Prefix"></param>
        /// <param name="Suffix"></param>
        /// <returns></returns>
        public static string GetRunDirFromDateTime(DateTime dateTime, string Prefix, string Suffix)
        {
            string Hour = dateTime.Hour.ToString().PadLeft(2, '0'); //hh
            string Minute = dateTime.Minute.ToString().PadLeft(2, '0'); //mm

            // Holds only hour and minute, so two runs in the same minute get the same name.
            return Prefix + Hour + "H " + Minute + "M" + Suffix;
        }

        /// <summary>
        /// This takes a number and a minimum length 
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="maxNumLen"></param>
        /// <param name="padNum"></param>
        /// <param name="Precision"></param>
        /// <param name="padDec"></param>
        /// <returns></returns>
        public static string PadValue(double Value, int maxNumLen, char padNum, int Precision, char padDec)
        {
            // Rounds before taking the absolute value, so the sign is lost here and only restored
            // by the '-' padding below; -3.456 with Precision 2 gives 3.46.
            double d = Math.Abs(Math.Round(Value, Precision));
            // Splitting on '.' assumes ToString uses '.' as the decimal separator; under a culture
            // that uses ',' there is one part, and the fraction ends up in the integer part.
            string[] dList = d.ToString().Split('.');
            // Pads to maxNumLen - 1, which leaves one column that the next step fills with '-' for
            // negatives or padNum otherwise; with maxNumLen 5, '3' becomes "0003" and then "-0003"
            // or "00003".
            string beforeDec = dList[0].PadLeft((maxNumLen - 1), padNum); //this makes the numbers to the left of the decimal point have the correct length and pad character
            string afterDec;
            if (dList.Length > 1){
                afterDec = dList[1]; //since there are numbers after the decimal, we use them.
            } else { 
                afterDec = padDec.ToString(); //there is no number after the decimal, so we use the pad
            }

            string RET = beforeDec;
            if (Value < 0)
            {
                // If the integer part already fills maxNumLen, no '-' is added and a negative
                // value prints without its sign.
                RET = RET.PadLeft(maxNumLen, '-');  //this converts the pad character to a '-' if it is a negative number.
            }else{
                RET = RET.PadLeft(maxNumLen, padNum);
            }
            if (Precision > 0) //if we want numbers after the decimal point, we add them 
            {
                RET += ".";
                // PadRight never truncates, so a fraction longer than Precision would show in
                // full; the earlier rounding keeps it within Precision except where ToString gives
                // exponent notation.
                RET += afterDec.PadRight(Precision, padDec); //pad the numbers after the decimal point to the correct length, using either 0's or whatever pad character they wanted.
            }
            
            return RET;
        }
    }
}
