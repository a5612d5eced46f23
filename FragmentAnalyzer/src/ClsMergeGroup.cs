/*
 * Collects two to eight raw data files, each with an ordering index, and merges them through the
 * clsRawFileMerge singleton into one file under the method's run path. Callers add items, set
 * Method, then call DoMerge. Afterwards MergedFile holds the output path on success and ErrorMsg
 * holds the reason on failure.
 */
using ClassLib_Utilities;
using ClassLib_Utilities.Files;
using FragmentAnalyzer.MethodClasses;
using System;
using System.Collections.Generic;
using System.IO;

namespace FragmentAnalyzer
{
  public class ClsMergeGroup
  {
    long mergeID;
    string errorMsg = "";
    string mergedFile = "";
    clsMethod method;
    List<mergeRec> items = new List<mergeRec>();

    public long MergeID
    {
      get { return mergeID; }
    }

    public int ItemCount
    {
      get { return items.Count; }
    }

    public string ErrorMsg
    {
      get { return errorMsg; }
    }

    public clsMethod Method
    {
      get { return method; }
      set { method = value; }
    }

    public string MergedFile
    {
      get { return mergedFile; }
    }

    public ClsMergeGroup(long id)
    {
      mergeID = id;
    }

    /// <summary>
    /// Returns false once eight items are held. Duplicate file names or indices are not checked.
    /// </summary>
    public bool AddItem(string fname, int idx)
    {
      bool ret = false;

      if (items.Count < 8)
      {
        mergeRec tmp = new mergeRec(fname, idx);
        items.Add(tmp);
        ret = true;
      }

      return ret;
    }

    public bool DoMerge()
    {
      bool ret = false;
      List<string> fnames = new List<string>();

      // A group with zero or one item sets ErrorMsg and does not merge.
      if (items.Count <= 8 && items.Count > 1)
      {
        // sort items by idx
        items.Sort(CompareByIdx);

        fnames.Clear();
        for (int i = 0; i < items.Count; i++)
        {
          fnames.Add(items[i].fileName);
        }

        string outFile = GetOutputPath();
        if (clsRawFileMerge.Instance.mergeRawFiles(fnames.ToArray(), outFile))
        {
          ret = true;
          mergedFile = outFile;
        }
        else
        {
          errorMsg = clsRawFileMerge.Instance.ErrorMsg;
        }
      }
      else
      {
        errorMsg = $"Can not merge {items.Count} files.";
      }

      return ret;
    }

    private int CompareByIdx(mergeRec rec1, mergeRec rec2)
    {
      return rec1.index.CompareTo(rec2.index);
    }

    /// <summary>
    /// Throws when Method is unset, and DoMerge does not catch it. The result is RunPath, then a
    /// "yyyy MM dd" folder, then a folder such as "Plate1 14-05-09-merged" for RunFolder "Plate1"
    /// at 14:05:09 (or "14-05-09-merged" when RunFolder is blank), then the generated "-merged" raw
    /// file name.
    /// </summary>
    private string GetOutputPath()
    {
      if (method == null)
      {
        throw new Exception("Method not set for file merging.");
      }

      // build tray path
      string t = DateTime.Now.ToString("HH-mm-ss");
      string rFolder = t;
      if (method.RunFolder.Trim().Length > 0)
      {
        rFolder = method.RunFolder.Trim() + " " + t;;
      }
      rFolder += "-merged";

      // build date path 
      DateTime dateTime = DateTime.Now;

      string dFolder = dateTime.ToString("yyyy MM dd");
      string rPath = Path.Combine(Path.Combine(method.RunPath, dFolder), rFolder);

      string fname = General.GetFileFromDateTime(dateTime, "", "-merged", "raw");

      rPath = Path.Combine(rPath, fname);

      return rPath;
    }

    /// <summary>
    /// Pairs a raw file path with its merge position.
    /// </summary>
    class mergeRec
    {
      public int index = 0;
      public string fileName = "";

      public mergeRec()
      {
        index = 0;
        fileName = "";
      }

      public mergeRec(string fname, int idx)
      {
        index = idx;
        fileName = fname;
      }
    }
  }
}
