/*
 * Combines 2 to 8 raw capture files into one raw file whose frames place each source's pixels side
 * by side. It also writes a merged sample text file and copies the method file. mergeRawFiles runs
 * the steps in order: ReadRawFiles checks that the sources agree and loads them, GetNewInfo builds
 * the combined header and pixel array, and WriteMergedRawFile writes it through a
 * clsRALMENEXRawFile opened on the first source. CheckMethods and MergeSampDataFiles then handle
 * the side files. The single shared Instance keeps the last failure in ErrorMsg.
 */
using System;
using System.IO;
using ClassLib_Utilities;
using System.Collections.Generic;
using System.Text;



namespace ClassLib_Utilities
{
    public class clsRawFileMerge
    {
        /// <summary>
        /// The constructor is private, so all callers share this one instance and its ErrorMsg.
        /// </summary>
        public static clsRawFileMerge Instance { get { return myself; } }
        private static clsRawFileMerge myself = new clsRawFileMerge();
        private string errorMsg = "";
        public string ErrorMsg { get { return errorMsg; } }

        private byte[] methodCopy = null;

        private clsRawFileMerge()
        {
            errorMsg = "";
        }

        public bool mergeRawFiles(string[] rawFilePaths, string destinationPath)
        {
            bool retVal = false;

            errorMsg = "";
            try
            {
                // Two to eight files are accepted; any other count throws and is reported through
                // ErrorMsg.
                if (rawFilePaths.Length > 1 && rawFilePaths.Length < 9)
                {
                    string path = Path.GetDirectoryName(destinationPath); // Ensure directory exists
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    List<RawFileInfo> rawInfoList = new List<RawFileInfo>();
                    // The first source is opened as a template. WriteMergedRawFile replaces its
                    // RawInfo with the merged one and writes the destination through it.
                    clsRALMENEXRawFile target = new clsRALMENEXRawFile(rawFilePaths[0]);
                    int frameWidth = 0;
                    int numFrames = 0;
                    int TotFrameWidth = 0;
                    int capCount = 0;
                    int totCapCount = 0;

                    // 1. Copy Raw Files Data to virtual form
                    RawFileInfo newInfo = ReadRawFiles(rawFilePaths, rawInfoList, ref frameWidth, ref numFrames, ref TotFrameWidth, ref capCount, ref totCapCount);

                    // 2. Create new Raw File.
                    newInfo = GetNewInfo(newInfo, rawInfoList, frameWidth, numFrames, TotFrameWidth, capCount, totCapCount);
                    WriteMergedRawFile(destinationPath, newInfo, target, numFrames, TotFrameWidth);

                    // 3. Check Methods and copy
                    CheckMethods(rawFilePaths, destinationPath);

                    // 4. Merge Samp Files
                    MergeSampDataFiles(rawFilePaths, destinationPath);

                }
                else
                {
                    throw new Exception(@"Can not merge " + rawFilePaths.Length.ToString() + "files. File count should be from 2 to 8 files.");
                }
                retVal = true;
            }
            catch (Exception ex)
            {
                // An exception whose type name is System.Data.SqlServerCe.SqlCeException counts as
                // success: true is returned and ErrorMsg stays empty.
                if (!ex.GetType().ToString().Equals("System.Data.SqlServerCe.SqlCeException"))
                {
                    errorMsg = ex.Message;
                    retVal = false;
                }
                else
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Writes the header with FileMode.Create, which replaces any existing destination, then
        /// numFrames frames of TotFrameWidth values each from info.RawData.
        /// </summary>
        private void WriteMergedRawFile(string targetPath, RawFileInfo info, clsRALMENEXRawFile target, int numFrames, int TotFrameWidth)
        {
            ushort zero = 0;
            target.RawInfo = info;
            target.WriteHeader(FileMode.Create, targetPath);
            ushort[] frame = new ushort[TotFrameWidth];

            for (int i = 0; i < numFrames; i++)
            {
                for (int k = 0; k < TotFrameWidth; k++)
                {
                    if (i < info.RawData.GetLength(0))
                    {
                        zero = info.RawData[i, k];
                    }
                    frame[k] = zero;
                }
                target.WriteFrame(frame);
            }
        }

        /// <summary>
        /// Sources are laid out left to right in the given order, with file inf's pixel columns and
        /// capillary positions shifted by frameWidth * inf. With 512-pixel frames, a capillary at
        /// pixel 40 in the second file lands at 552. numFrames comes from the first file, so a
        /// longer source loses its extra frames. A shorter source's missing frames are filled with
        /// the last value read, which is its final pixel of its final frame.
        /// </summary>
        private RawFileInfo GetNewInfo(RawFileInfo info, List<RawFileInfo> rawInfoList, int frameWidth, int numFrames, int TotFrameWidth, int capCount, int totCapCount)
        {
            info.initCapPoss = new ushort[totCapCount];
            info.relocatedCapPos = new ushort[totCapCount];
            info.RawData = new ushort[numFrames, TotFrameWidth];
            info.PixelsPerFrame = (ushort)TotFrameWidth;
            int aIdx = 0;
            int add = 0;
            for (int inf = 0; inf < rawInfoList.Count; inf++)
            {
                add = (frameWidth * inf);

                for (int i = 0; i < capCount; i++)
                {
                    if (i < rawInfoList[inf].initCapPoss.Length)
                    {
                        info.initCapPoss[aIdx] = (ushort)(rawInfoList[inf].initCapPoss[i] + add);
                    }

                    if (i < rawInfoList[inf].relocatedCapPos.Length)
                    {
                        info.relocatedCapPos[aIdx] = (ushort)(rawInfoList[inf].relocatedCapPos[i] + add);
                    }
                    aIdx++;
                }

                ushort zero = 0;

                for (int i = 0; i < numFrames; i++)
                {
                    for (int k = 0; k < frameWidth; k++)
                    {
                        if (i < rawInfoList[inf].RawData.GetLength(0))
                        {
                            zero = rawInfoList[inf].RawData[i, k];
                        }
                        info.RawData[i, k + add] = zero;
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// The first file sets the reference frame width, frame count and capillary count, and
        /// every file, the first included, is checked against them. Width and capillary count must
        /// match exactly; frame counts may differ by up to 5. Totals grow per file, and the merge
        /// stops once capillaries exceed 96, for example on the third of three 48-capillary files.
        /// </summary>
        private RawFileInfo ReadRawFiles(string[] rawFilePaths, List<RawFileInfo> rawInfoList, ref int frameWidth, ref int numFrames, ref int TotFrameWidth, ref int capCount, ref int totCapCount)
        {
            RawFileInfo info = new RawFileInfo();
            for (int i = 0; i < rawFilePaths.Length; i++)
            {
                clsRALMENEXRawFile temp = new clsRALMENEXRawFile(rawFilePaths[i]);

                if (i == 0)  // set start values from the first file info
                {
                    info = temp.RawInfo;
                    frameWidth = temp.RawInfo.PixelsPerFrame;
                    // The frame count is the first dimension of RawData, and pixels are the
                    // second.
                    numFrames = temp.RawInfo.RawData.GetLength(0);
                    capCount = temp.RawInfo.initCapPoss.Length;
                }

                if (frameWidth != temp.RawInfo.PixelsPerFrame)
                {
                    throw new Exception(@"Raw file #" + (i + 1) + @" has incompatible frame width");
                }

                if (numFrames != temp.RawInfo.RawData.GetLength(0))
                {
                    if (Math.Abs(numFrames - temp.RawInfo.RawData.GetLength(0)) > 5)
                    {
                        throw new Exception(@"Raw file #" + (i + 1) + @" has incompatible number of frames");
                    }        
                }

                if (capCount != temp.RawInfo.initCapPoss.Length)
                {
                    throw new Exception(@"Raw file #" + (i + 1) + @" has incompatible capillary count");
                }

                rawInfoList.Add(temp.RawInfo);
                totCapCount = totCapCount + capCount;
                TotFrameWidth = TotFrameWidth + frameWidth;

                if (totCapCount > 96)
                {
                    throw new Exception(@"Selected Raw files have more than 96 capillaries.");
                }
            }
            return info;
        }

        /// <summary>
        /// Copies method.mthd from the first source's folder to the destination folder, replacing
        /// any existing copy. Method files of the other sources are not compared. Returns false
        /// when the first source has no method file, a result mergeRawFiles does not use.
        /// </summary>
        private bool CheckMethods(string[] rawFilePaths, string destinationPath)
        {
            int numErrors = 0;
            string target = Path.Combine(Path.GetDirectoryName(destinationPath), "method.mthd");
            string sourceData = Path.Combine(Path.GetDirectoryName(rawFilePaths[0]), "method.mthd");

            if (File.Exists(sourceData))
            {
                if (File.Exists(target))
                {
                    File.Delete(target);
                }
                File.Copy(sourceData, target);
            }
            else
            {
                numErrors++;
            }

            return (numErrors == 0);
        }



        /// <summary>
        /// Builds the destination .txt file from each source's .txt file of the same base name.
        /// Each source is read in two phases: first the header lines up to and including the first
        /// line containing ===, then the rest. Only the first file's header is written; the other
        /// headers are read and dropped.
        /// </summary>
        private void MergeSampDataFiles(string[] rawFilePaths, string destinationPath)
        {
            StringBuilder fileToReturn = new StringBuilder();
            StreamReader sampDataFile;
            string temp = "";
            // capNr runs across all files, so capillaries are numbered consecutively. With two
            // 12-capillary files, the second file's first capillary becomes 13.
            int capNr = 1;
            for (int fi = 0; fi < rawFilePaths.Length; fi++)
            {
                fileToReturn.Clear();
                sampDataFile = new StreamReader(Path.ChangeExtension(rawFilePaths[fi], "txt"));

                bool done1 = false;
                bool begin = false;
                while (!done1 && !sampDataFile.EndOfStream)
                {
                    temp = sampDataFile.ReadLine();

                    if (temp == null)
                    {
                        done1 = true;
                    }
                    else
                    {
                        if (begin)
                        {
                            fileToReturn.AppendLine(temp);
                        }
                        else
                        {
                            // The source's first line is not copied; this line, naming the
                            // destination, takes its place.
                            string line = "Raw file: " + destinationPath;
                            fileToReturn.AppendLine(line);
                            begin = true;
                        }

                        if (temp.Contains("==="))
                        {
                            done1 = true;
                        }
                    }
                }

                // The first file replaces any existing txt file at the destination; later files
                // are appended to it.
                using (StreamWriter writer = new StreamWriter(Path.ChangeExtension(destinationPath, "txt"), fi > 0))
                {
                    if (fi == 0)
                    {
                        writer.Write(fileToReturn.ToString());
                    }

                    while (!sampDataFile.EndOfStream)
                    {
                        temp = sampDataFile.ReadLine();
                        // Any line containing the marker is replaced as a whole, so the rest of
                        // that line is discarded.
                        if (temp.Contains("Capillary #: "))
                        {
                            temp = "Capillary #: " + capNr;
                            capNr++;
                        }
                        writer.WriteLine(temp);
                    }
                    sampDataFile.Close();
                    sampDataFile.Dispose();
                }
            }
        }
    }
}
