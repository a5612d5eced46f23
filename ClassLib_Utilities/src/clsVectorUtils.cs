/*
 * Provides element-wise arithmetic on double arrays and a norm over one array. Each element-wise
 * result is sized by the first operand, and only the indexes both arrays share are computed.
 */
using System;

namespace ClassLib_Utilities
{
    public static class clsVectorUtils
    {
    /// <summary>
    /// Entries of v1 past the end of v2 stay 0 in the result; for example, lengths 3 and 2 give a
    /// third element of 0. Division by zero yields infinity or NaN rather than throwing.
    /// </summary>
    public static double[] vectDiv(double[] v1, double[] v2)
    {
      double[] rt = new double[v1.Length];
      for (int k = 0; (k < v1.Length) && (k < v2.Length); k++)
      {
        rt[k] = v1[k] / v2[k];
      }
      return rt;
    }
    public static double[] vectMult(double[] v1, double[] v2)
    {
      double[] rt = new double[v1.Length];
      for (int k = 0; (k < v1.Length) && (k < v2.Length); k++)
      {
        rt[k] = v1[k] * v2[k];
      }
      return rt;
    }
    public static double[] vectAdd(double[] v1, double[] v2)
    {
      double[] rt = new double[v1.Length];
      for (int k = 0; (k < v1.Length) && (k < v2.Length); k++)
      {
        rt[k] = v1[k] + v2[k];
      }
      return rt;
    }
    public static double[] vectSubtract(double[] v1, double[] v2)
    {
      double[] rt = new double[v1.Length];
      for (int k = 0; (k < v1.Length) && (k < v2.Length); k++)
      {
        rt[k] = v1[k] - v2[k];
      }
      return rt;
    }
    /// <summary>
    /// Takes the square root of the sum of squares; an empty array gives 0.
    /// </summary>
    public static double GetL2Norm(double[] vector)
    {
      double rt = 0.0;

      if (vector.Length > 0)
      {

        for (int k = 0; k < vector.Length; k++)
        {
          rt += vector[k] * vector[k];
        }
      }
      rt = Math.Sqrt(rt);
      return rt;
    }
    public static double GetL1Norm(double[] vector)
    {
      double rt = 0.0;

      for (int k = 0; k < vector.Length; k++)
      {
        rt += vector[k];
      }
      return rt;
    }
    }
}
