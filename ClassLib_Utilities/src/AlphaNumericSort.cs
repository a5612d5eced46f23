/*
 * Orders strings naturally by splitting each one into alternating runs of digits and non-digits,
 * then comparing the runs pair by pair. Digit runs compare by numeric value instead of character
 * by character. Compare walks both strings with separate indexes and returns the first nonzero run
 * comparison; if every run ties, the length difference decides.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace ClassLib_Utilities
{
    public class AlphaNumericSort : IComparer
    {

        public int Compare(object x, object y)
        {
            // convert to string
            string str1 = x as string;
            // A non-string argument on either side makes the pair compare as equal instead of
            // throwing.
            if (null == str1)
            {
                return 0;
            }

            string str2 = y as string;
            if (null == str2)
            {
                return 0;
            }

            int len1 = str1.Length;
            int len2 = str2.Length;
            int ix = 0, iy = 0;

            // Stops as soon as either string runs out, so runs left over on the longer string
            // count only through the length difference below.
            while ((ix < len1) && (iy < len2))
            {
                char ch1 = str1[ix];
                char ch2 = str2[iy];

                char[] tok1 = new char[len1];
                int n1 = 0;

                char[] tok2 = new char[len2];
                int n2 = 0;

                // Gathers one run: keeps taking characters while each matches the first one's
                // digit-or-not kind, leaving ix on the next run's first character.
                do
                {
                    tok1[n1++] = ch1;
                    ++ix;
                    if (ix >= len1)
                    {
                        break;
                    }

                    ch1 = str1[ix];
                }
                while (Char.IsDigit(ch1) == Char.IsDigit(tok1[0]));

                do
                {
                    tok2[n2++] = ch2;
                    ++iy;
                    if (iy >= len2)
                    {
                        break;
                    }

                    ch2 = str2[iy];
                }
                while (Char.IsDigit(ch2) == Char.IsDigit(tok2[0]));

                // strings...
                string zero1 = new string(tok1);
                string zero2 = new string(tok2);

                int val = 0;

                // first compare if numeric...
                if (Char.IsDigit(tok1[0]) && Char.IsDigit(tok2[0]))
                {
                    // Digit runs compare by value, so "07" and "7" tie here. Leading zeros are dropped,
                    // then the longer run is the larger value and equal lengths compare digit by digit.
                    string v1 = new string(tok1, 0, n1).TrimStart('0');
                    string v2 = new string(tok2, 0, n2).TrimStart('0');
                    val = (v1.Length != v2.Length) ? v1.Length.CompareTo(v2.Length) : string.CompareOrdinal(v1, v2);
                }
                else
                {
                    // Runs where either side is not digits, including a digit run against a letter
                    // run, use culture-aware CompareTo.
                    val = zero1.CompareTo(zero2);
                }

                if (val != 0)
                {
                    return val;
                }
            }

            // Example: "07" vs "7" ties as values, so this returns 2 - 1 = 1.
            return len1 - len2;
        }

    }
}
