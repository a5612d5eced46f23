using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Reads and writes trace files through a directory of 28-byte tag entries. All state is
    /// static, so one file is held at a time and concurrent use shares it.
    /// </summary>
    public class cls_FSA
    {
        /// <summary>
        /// One directory record. Payloads of 4 bytes or fewer sit inline in the dataoffset field;
        /// larger ones sit at dataoffset.
        /// </summary>
        public struct DirEntry
        {
            public string name;
            public UInt32 number;
            public UInt16 elementtype;
            public UInt16 elementsize;
            public UInt32 numelements;
            public UInt32 datasize;
            public UInt32 dataoffset;
            public UInt32 datahandle;

            public UInt32[] ivalue;
            public double[] dvalue;
            public DateTime dtvalue;
            public string svalue;
        }

        private static clsBinIOUtils ioUtils = new clsBinIOUtils();
        private static DirEntry dr;
        private static DirEntry[] tags = null;
        private static int[] traceOffsets = null;
        private static Int16[,] traceData = null;
        private static Int16[,] analyzedData = null;
        private static int dyeCount = 0;
        private static int dyeStd = 0;
        private static string[] dyeNames = null;
        private static int[] waveLengths = null;
        private static int[] elementCount = null;
        private static string dyeSN;
        private static string well;
        private static UInt16 capNo;
        private static string assayName = null;
        private static string assayContent = null;
        private static string capSN = "[None]";
        /// <summary>
        /// Next free position for out-of-line tag payloads during write; set to the end of the
        /// directory before the directory is written.
        /// </summary>
        private static int dataOffset;


        private const string NameAssayName = "AsyN";
        private const string NameAssayContent = "AsyC";
        private const string NameCapSN = "CASN";
        private const string NameCapMachine = "CpEP";
        private const string NameDyeCount = "Dye#";
        private const string NameDyeName = "DyeN";
        private const string NameDyeWaveLen = "DyeW";
        private const string NameDyeSig = "DyeB";
        private const string NameDyeSN = "DySN";
        private const string NameData = "DATA";
        private const string NameLane = "LANE";
        private const string NameNumScans = "Scan";
        private const string NameWell = "TUBE";
        private const string NameModel = "MODL";
        public const string Extension = ".fsa";

        public static Int16[,] TraceData { get { return traceData; } set { traceData = value; } }
        public static Int16[,] AnalyzedData { get { return analyzedData; } set { analyzedData = value; } }
        public static int DyeCount { get { return dyeCount; } set { dyeCount = value; } }
        public static int DyeStd { get { return dyeStd; } set { dyeStd = value; } }
        public static string[] DyeNames { get { return dyeNames; } set { dyeNames = value; } }
        public static int[] WaveLengths { get { return waveLengths; } set { waveLengths = value; } }
        public static string DyeSN { get { return dyeSN; } set { dyeSN = value; } }
        public static string Well { get { return well; } set { well = value; } }
        public static UInt16 CapNo { get { return capNo; } set { capNo = value; } }
        public static string AssayName { get { return assayName; } set { assayName = value; } }
        public static string AssayContent { get { return assayContent; } set { assayContent = value; } }
        public static string CapSN { get { return capSN; } set { capSN = value; } }

        /// <summary>
        /// Returns true whenever an existing file opens without an exception, even if no tags or
        /// traces were found, so callers should also check TraceData for null.
        /// </summary>
        public static bool read(string fileName)
        {
            bool rt = false;

            traceData = null;
            analyzedData = null;

            try
            {
                if (File.Exists(fileName))
                {
                    using (BinaryReader br = new BinaryReader(File.OpenRead(fileName)))
                    {
                        // base -- dyeCount, tags, etc.
                        dr = readDirEntry(br, 6);   // first directory entry
                        if (readTags(br, dr) > 0)
                        {
                            // get Number of Data Points
                            // get data
                            traceData = getTraceData(br);
                        }
                    }
                    rt = true;
                }
            }
            catch (Exception)
            {
                rt = false;
            }
            return rt;
        }
        /// <summary>
        /// Layout: signature, traces from byte 250, then the tag directory and the payloads too
        /// large to sit inline, and finally the root entry rewritten at byte 6 pointing to the
        /// directory. Returns true once the file is written.
        /// </summary>
        public static bool write(string fileName)
        {
            DirEntry dr;
            List<DirEntry> drList = new List<DirEntry>();
            UInt32[] ModelData = { 0x33, 0x31, 0x30, 0x20 };
            byte[] FSA_ID = { 0x41, 0x42, 0x49, 0x46, 0x00, 0x65 };
            bool rt = false;

            if (traceData != null)
            {
                if (traceData.GetLength(0) > 0)
                {
                    int loc;
                    int ptCount = traceData.GetLength(1);  // Data Points/dye
                    // The writer is not in a using block, so an exception after this line leaves
                    // the file open.
                    BinaryWriter bw = new BinaryWriter(File.Open(fileName, FileMode.Create));

                    bw.Write(FSA_ID);

                    dr = getNumberTag(NameCapMachine, 1, 1, 1);
                    drList.Add(dr);

                    // traces
                    if (traceData.GetLength(0) != dyeCount) // error
                    {
                        dyeCount = traceData.GetLength(0);
                    }

                    bw.Seek(250, SeekOrigin.Begin);
                    for (int k = 0; k < dyeCount; k++)
                    {
                        loc = writeTrace(traceData, k, bw);

                        dr.name = NameData;
                        // Trace k is stored under the tag number that getIndex maps back to k on
                        // read; more than eight dyes give tag number 0.
                        dr.number = (UInt32)getTagNum(k);
                        dr.elementtype = 4;
                        dr.elementsize = 2;
                        dr.numelements = (UInt32)traceData.GetLength(1);
                        dr.datasize = dr.numelements * dr.elementsize;
                        dr.dataoffset = (UInt32)loc;
                        drList.Add(dr);
                    }

                    dr = getNumberTag(NameDyeCount, 1, 0x04, dyeCount);
                    drList.Add(dr);

                    if ((dyeSN != null) && (dyeSN != string.Empty))
                    {
                        dr = getPStringTag(NameDyeSN, 1, dyeSN);
                        drList.Add(dr);
                    }

                    // Dye Signal Info
                    if ((dyeStd < 1) || (dyeStd > dyeCount)) // error
                    {
                        dyeStd = dyeCount;
                    }
                    for (int k = 0; k < dyeCount; k++)
                    {
                        // Each dye gets a one-byte flag: 0x20 normally, 0x53 for the size-standard
                        // dye.
                        int sig = 0x20;
                        if ((k + 1) == dyeStd)
                        {
                            sig = 0x53; // Standard = S
                        }

                        dr = getNumberTag(NameDyeSig, (k + 1), 0x01, sig);
                        drList.Add(dr);
                    }

                    // DYE Names
                    for (int k = 0; (dyeNames != null) && (k < dyeCount) && (k < dyeNames.Length); k++)
                    {
                        if ((dyeNames[k] == null) || (dyeNames[k].Length < 1))
                        {
                            dyeNames[k] = "dye" + (k + 1);
                        }
                        dr = getPStringTag(NameDyeName, (k + 1), dyeNames[k]);
                        drList.Add(dr);
                    }
                    dr = getNumberTag(NameLane, 1, 0x04, capNo);
                    drList.Add(dr);

                    dr = getNumArrayTag(NameModel, 1, 0x02, ModelData);
                    drList.Add(dr);

                    dr = getNumberTag(NameNumScans, 1, 0x04, ptCount);
                    drList.Add(dr);

                    if ((well != null) && (well != string.Empty))
                    {
                        dr = getPStringTag(NameWell, 1, well);
                        drList.Add(dr);
                    }

                    if ((assayName != null) && (AssayName != string.Empty))
                    {
                        dr = getPStringTag(NameAssayName, 1, assayName);
                        drList.Add(dr);
                    }

                    if ((assayContent != null) && (AssayContent != string.Empty))
                    {
                        dr = getPStringTag(NameAssayContent, 1, assayContent);
                        drList.Add(dr);
                    }

                    if ((capSN != null) && (CapSN != string.Empty))
                    {
                        dr = getPStringTag(NameCapSN, 1, capSN);
                        drList.Add(dr);
                    }

                    // The directory starts where the traces end, and the payloads larger than 4
                    // bytes follow it, so none of them overwrites a trace.
                    loc = (int)bw.BaseStream.Position;
                    dataOffset = loc + drList.Count * 28;
                    for (int k = 0; k < drList.Count; k++)
                    {
                        writeDirEntry(bw, drList[k]);
                    }

                    dr.name = "tdir";
                    dr.number = (UInt32)1;
                    dr.elementtype = 1023;
                    dr.elementsize = 28;
                    dr.numelements = (UInt32)drList.Count;
                    dr.datasize = dr.numelements * dr.elementsize;
                    dr.dataoffset = (UInt32)loc;

                    // The root entry goes last because its offset and count are known only now.
                    bw.Seek(6, SeekOrigin.Begin);
                    writeDirEntry(bw, dr);
                    bw.Close();
                    rt = true;
                }
            }
            return rt;
        }
        
        /// <summary>
        /// Builds a length-prefixed string tag; numelements counts the length byte plus the
        /// characters.
        /// </summary>
        private static DirEntry getPStringTag(string TagName, int TagNum, string val)
        {
            DirEntry rt = new DirEntry();
            rt.name = TagName;
            rt.number = (UInt32)TagNum;
            rt.elementtype = 18; // PString
            rt.elementsize = 1;
            rt.numelements = (UInt32)(val.Length + 1);
            rt.datasize = rt.numelements * rt.elementsize;
            string tmpString = "";
            if (val.Length > 0)
            {
                tmpString = val;
            }
            rt.svalue = tmpString;
            rt.dataoffset = 0;
            return rt;
        }

        /// <summary>
        /// Element types below 3 get 1-byte elements, 3 and 4 get 2 bytes, and others get 4 bytes;
        /// the cast truncates val to 32 bits.
        /// </summary>
        private static DirEntry getNumberTag(string TagName, int TagNum, int elementType, int val)
        {
            DirEntry rt = new DirEntry();

            rt.name = TagName;
            rt.number = (UInt32)TagNum;
            rt.elementtype = (UInt16)(elementType);
            rt.numelements = 1;
            rt.ivalue = new UInt32[1];
            rt.ivalue[0] = (UInt32)val;

            if (elementType < 3)
            {
                rt.elementsize = 1;
            }
            else if (elementType < 5)
            {
                rt.elementsize = 2;
            }
            else
            {
                rt.elementsize = 4;
            }
            rt.datasize = rt.numelements * rt.elementsize;
            rt.dataoffset = 0;
            return rt;
        }

        private static DirEntry getNumArrayTag(string TagName, int TagNum, int elementType, UInt32[] vals)
        {
            DirEntry rt = new DirEntry();

            rt.name = TagName;
            rt.number = (UInt32)TagNum;
            rt.elementtype = (UInt16)(elementType);
            rt.numelements = (UInt32)vals.Length;
            // Copies vals so later changes by the caller do not alter the tag.
            rt.ivalue = vals.ToArray();
            if (elementType < 3)
            {
                rt.elementsize = 1;
            }
            else if (elementType < 5)
            {
                rt.elementsize = 2;
            }
            else
            {
                rt.elementsize = 4;
            }
            rt.datasize = rt.numelements * rt.elementsize;
            rt.dataoffset = 0;
            return rt;
        }

        /// <summary>
        /// Writes one 28-byte record at the current position and always leaves the stream at its
        /// end. A payload larger than 4 bytes is written at the dataOffset cursor unless the entry
        /// carries an offset above 6, which is taken as already written.
        /// </summary>
        private static int writeDirEntry(BinaryWriter bw, DirEntry rec)
        {
            int loc = (int)bw.BaseStream.Position;
            byte[] data = new byte[4];
            // Names are cut or zero-padded to exactly 4 bytes.
            byte[] tmpData = Encoding.UTF8.GetBytes(rec.name); // 4 char MANDATORY

            for (int k = 0; (k < data.Length) && (k < tmpData.Length); k++)
            {
                data[k] = tmpData[k];
            }
            bw.Write(data);

            ioUtils.writeUInt32(ref bw, rec.number);
            ioUtils.writeUInt16(ref bw, rec.elementtype);
            ioUtils.writeUInt16(ref bw, rec.elementsize);
            ioUtils.writeUInt32(ref bw, rec.numelements);
            ioUtils.writeUInt32(ref bw, rec.datasize);
            // vvv start of data -- datasize <= 4 - stored before dataoffset, else at the location
            for (int k = 0; k < 8; k++)
            {
                bw.Write((byte)0);
            }
            bw.Seek(loc + 20, SeekOrigin.Begin);
            if (rec.datasize > 0x04)
            {
                if (rec.dataoffset > 6)  // existing
                {
                    ioUtils.writeUInt32(ref bw, rec.dataoffset);
                }
                else
                {
                    ioUtils.writeUInt32(ref bw, (UInt32)dataOffset);
                    // The payload goes to the cursor; Seek may extend the file there, and the
                    // final Seek back to loc+28 resumes the directory.
                    bw.Seek(dataOffset, SeekOrigin.Begin);
                    dataOffset += (int)rec.datasize;
                }
            }
            if ((rec.elementtype == 1) || (rec.elementtype == 2))
            {
                for (int k = 0; k < rec.ivalue.Length; k++)
                {
                    bw.Write((Byte)(rec.ivalue[k] & 0x00FF));
                }
            }
            else if ((rec.elementtype == 3) || (rec.elementtype == 4))
            {
                for (int k = 0; k < rec.ivalue.Length; k++)
                {
                    ioUtils.writeUInt16(ref bw, (UInt16)(rec.ivalue[k]));
                }
            }
            else if ((rec.elementtype > 4) && (rec.elementtype < 8))
            {
                for (int k = 0; k < rec.ivalue.Length; k++)
                {
                    ioUtils.writeUInt32(ref bw, rec.ivalue[k]);
                }
            }
            else if (rec.elementtype == 18) // PString - pascal style - length byte followed by the string
            {
                byte bCnt = (byte)(rec.svalue.Length);
                data = Encoding.UTF8.GetBytes(rec.svalue);
                bw.Write(bCnt);
                bw.Write(data);
            }
            else if (rec.elementtype == 19) // Cstring - C style -- string followed by null string terminiator
            {
                data = Encoding.UTF8.GetBytes(rec.svalue);
                bw.Write(data);
                bw.Write((byte)0x00);
            }
            bw.Seek(loc + 28, SeekOrigin.Begin);
            return loc;
        }
        /// <summary>
        /// Reads one 28-byte record at offset and decodes its payload. Leaves the stream at an
        /// arbitrary position, so callers always pass an explicit offset.
        /// </summary>
        private static DirEntry readDirEntry(BinaryReader br, int offset)
        {
            DirEntry rt = new DirEntry();
            int k, tCnt;

            br.BaseStream.Seek(offset, SeekOrigin.Begin);

            byte[] mid = new byte[4];

            byte[] tmp = br.ReadBytes(4);
            rt.name = Encoding.UTF8.GetString(tmp);

            rt.number = ioUtils.readUInt32(ref br);
            rt.elementtype = ioUtils.readUInt16(ref br);
            rt.elementsize = ioUtils.readUInt16(ref br);
            rt.numelements = ioUtils.readUInt32(ref br);
            rt.datasize = ioUtils.readUInt32(ref br);
            rt.dataoffset = ioUtils.readUInt32(ref br);
            rt.datahandle = ioUtils.readUInt32(ref br);

            long bytesPerElement = 0;
            if ((rt.elementtype == 1) || (rt.elementtype == 2))
            {
                bytesPerElement = 1;
            }
            else if ((rt.elementtype == 3) || (rt.elementtype == 4))
            {
                bytesPerElement = 2;
            }
            else if ((rt.elementtype > 4) && (rt.elementtype < 8))
            {
                bytesPerElement = 4;
            }
            // Rejects counts that could not fit in the file before any large array is allocated;
            // unknown element types skip this check.
            if ((long)rt.numelements * bytesPerElement > br.BaseStream.Length)
            {
                throw new InvalidDataException("Element count of tag " + rt.name + " exceeds file size");
            }

            rt.ivalue = null;
            rt.dvalue = null;
            rt.dtvalue = DateTime.Now;
            rt.svalue = "";

            // Analysis
            rt.ivalue = new UInt32[1];
            // Same inline rule as on write: payloads of 4 bytes or fewer are read from the offset
            // field at entry+20.
            if (rt.datasize > 0x04)
            {
                br.BaseStream.Seek(rt.dataoffset, SeekOrigin.Begin);
            }
            else
            {
                br.BaseStream.Seek(offset + 20, SeekOrigin.Begin);
            }

            // known elementTypes
            if ((rt.elementtype == 1) || (rt.elementtype == 2))
            { // byte
                rt.ivalue = new UInt32[rt.numelements];
                for (k = 0; k < rt.numelements; k++)
                {
                    rt.ivalue[k] = br.ReadByte();
                }
            }
            else if ((rt.elementtype == 3) || (rt.elementtype == 4))
            { // 16 bit-word
                rt.ivalue = new UInt32[rt.numelements];

                for (k = 0; k < rt.numelements; k++)
                {
                    rt.ivalue[k] = ioUtils.readUInt16(ref br);
                }
            }
            else if ((rt.elementtype > 4) && (rt.elementtype < 8))
            { // 32 bit-word
                rt.ivalue = new UInt32[rt.numelements];

                for (k = 0; k < rt.numelements; k++)
                {
                    rt.ivalue[k] = ioUtils.readUInt32(ref br);
                }
            }
            else if (rt.elementtype == 18) // PString - pascal style - length byte followed by the string
            {
                // The length byte prefixes the text, so read exactly that many bytes.
                tCnt = br.ReadByte();
                byte[] tempArr = br.ReadBytes(tCnt);
                rt.svalue = Encoding.UTF8.GetString(tempArr);
            }
            else if (rt.elementtype == 19) // Cstring - C style -- string followed by null string terminiator
            {
                // C-style strings are scanned but not stored; svalue stays empty and at most 28
                // non-zero bytes are counted.
                rt.ivalue[0] = ioUtils.readUInt32(ref br);
                int cntr = 0;
                byte nextByte = 0;
                do
                {
                    nextByte = br.ReadByte();
                    if (nextByte != 0)
                    {
                        cntr++;
                    }
                } while ((cntr < 0x1C) && (nextByte != 0));
                if (cntr > 0)
                {
                    mid = br.ReadBytes(cntr);
                }
            }
            return rt;
        }

        /// <summary>
        /// Writes one dye trace as 16-bit words and returns its start offset; an out-of-range idx
        /// writes nothing.
        /// </summary>
        private static int writeTrace(Int16[,] data, int idx, BinaryWriter bw)
        {
            int tmp = (int)bw.BaseStream.Position;
            if (idx < data.GetLength(0))
            {
                for (int k = 0; k < data.GetLength(1); k++)
                {
                    ioUtils.writeUInt16(ref bw, (UInt16)(data[idx, k]));
                }
            }
            return tmp;
        }
        /// <summary>
        /// Reads the directory named by the root entry, elementsize bytes apart. Parse errors are
        /// logged and thrown on, so read fails rather than read traces by an earlier file's tags.
        /// </summary>
        private static int readTags(BinaryReader br, DirEntry drEntry)
        {
            int offset;
            int sz, elemCount;

            offset = (int)drEntry.dataoffset;
            sz = drEntry.elementsize;
            // Each entry is 28 bytes, so a larger count cannot be valid.
            if (drEntry.numelements > br.BaseStream.Length / 28)
            {
                throw new InvalidDataException("Directory entry count exceeds file size");
            }
            elemCount = (int)drEntry.numelements;

            tags = new DirEntry[elemCount];
            try
            {
                for (int i = 0; i < elemCount; i++)
                {
                    tags[i] = readDirEntry(br, offset);
                    offset += sz;
                }
                getTagInfo();
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("readTags", ex.Message);
                throw;
            }
            return tags.Length;
        }
        /// <summary>
        /// Fills the static metadata from the tags; the dye-count tag must come first, so it is
        /// found in its own pass before the arrays sized by it are filled.
        /// </summary>
        private static void getTagInfo()
        {
            int idx;
            bool found = false;

            // Reset default Info
            traceOffsets = null;
            elementCount = null;
            dyeCount = 0;
            dyeNames = null;
            waveLengths = null;
            dyeSN = "";
            well = "";
            assayName = null;
            assayContent = null;
            capSN = null;

            // Loop until number of dyes (color) is found ("Dye#")
            for (int i = 0; (i < tags.Length) && !found; i++)
            {
                if (tags[i].name.Contains(NameDyeCount))
                {
                    dyeCount = (int)tags[i].ivalue[0];

                    traceOffsets = new int[dyeCount];
                    traceOffsets[0] = 0;
                    dyeNames = new string[dyeCount];
                    waveLengths = new int[dyeCount];
                    elementCount = new int[dyeCount];
                    // A dye count of 0 leaves found false, so no other tags are applied;
                    // traceOffsets then has length 0 and the write to index 0 above throws.
                    found = dyeCount > 0;
                }
            }
    
            // Loop through Tags
            if( found)
            {
                for (int i = 0; i < tags.Length; i++)
                {
                    if (tags[i].name.Contains(NameDyeName))
                    {   // dyename
                        if (tags[i].number > 0)
                        {
                            idx = (int)tags[i].number - 1;
                            if (dyeNames != null && idx >= 0 && idx < dyeNames.Length)
                            {
                                dyeNames[idx] = tags[i].svalue;
                            }
                        }
                    }
                    else if (tags[i].name.Contains(NameDyeWaveLen))
                    { // wavelength
                        if (tags[i].number > 0)
                        {
                            idx = (int)tags[i].number - 1;
                        }
                    }
                    else if (tags[i].name.Contains(NameDyeSN))
                    { // color serial number
                        dyeSN = tags[i].svalue;
                    }
                    else if (tags[i].name.Contains(NameWell))
                    { // well
                        well = tags[i].svalue;
                    }
                    else if (tags[i].name.Contains(NameAssayName))
                    { // Assay ID
                        assayName = tags[i].svalue;
                    }
                    else if (tags[i].name.Contains(NameAssayContent))
                    { // Assay Contents
                        assayContent = tags[i].svalue;
                    }
                    else if (tags[i].name.Contains(NameCapSN))
                    { // Cap SN
                        capSN = tags[i].svalue;
                    }
                    else if (tags[i].name.Contains(NameData))
                    {  // Data
                        // Trace tags use numbers 1..4 and 105..108; getIndex maps them to 0..7,
                        // and other numbers give -1 and are ignored.
                        idx = getIndex(tags[i].number);
                        if( traceOffsets != null && idx >= 0 && idx < traceOffsets.Length)
                        {
                            traceOffsets[idx] = (int)tags[i].dataoffset;
                            elementCount[idx] = (int)tags[i].numelements;
                        }
                    }
                }
            }
        }

        private static int getIndex(UInt32 num)
        {
            int rt = -1;
            int[] idxNums = { 1, 2, 3, 4, 105, 106, 107, 108 };

            for (int i = 0; (i < idxNums.Length) && (rt < 0); i++)
            {
                if (num == idxNums[i])
                {
                    rt = i;
                }
            }
            return rt;
        }
        private static int getTagNum(int idx)
        {
            int rt = 0;
            int[] idxNums = { 1, 2, 3, 4, 105, 106, 107, 108 };

            if ((idx >= 0) && (idx < idxNums.Length))
            {
                rt = idxNums[idx];
            }
            return rt;
        }
        /// <summary>
        /// Every dye is read with the first dye's point count; the size check keeps dyeCount by
        /// points by 2 bytes within the file length.
        /// </summary>
        private static Int16[,] getTraceData(BinaryReader br)
        {
            Int16[,] data = null;
            int k = 0, j = 0, idx;

            if ((traceOffsets != null) && (elementCount != null))
            {
                idx = elementCount[0];
                if ((idx < 0) || (dyeCount < 0) || ((long)dyeCount * idx * 2 > br.BaseStream.Length))
                {
                    throw new InvalidDataException("Trace size exceeds file size");
                }
                data = new Int16[dyeCount, idx];
                for (; k < dyeCount; k++)
                {
                    br.BaseStream.Seek(traceOffsets[k], SeekOrigin.Begin);
                    for (j = 0; j < idx; j++)
                    {
                        data[k, j] = (short)ioUtils.readUInt16(ref br);
                    }
                }
            }
            return data;
        }
    }
}
