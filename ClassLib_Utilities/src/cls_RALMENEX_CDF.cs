using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace ClassLib_Utilities
{
    public class cls_RALMENEX_CDF
    {
        // Private Types and Constants
        private const String Name = "cls_RALMENEX_CDF";
        private class TItemRecord
        {
            public String ID;
            public Byte type;
            public Int16 ElementSize;
            public Int32 ElementCount;
            public Byte[] data;
            public Int64 nval;
            public Double fval;
            public String sval;
            public UInt32 pointer;
        }
        private enum eItems
        {
            Cap_Num,
            Cap_RC,
            Cap_SN,
            CapLen,
            Caps,
            Check,
            Dev_N,
            Dev_SN,
            DyeCnt,
            Dye_ID,
            Dye_WL,
            DyeKit,
            Frm_Rt,
            Gel_ID,
            Lad_D,
            Lad_Pk,
            Lad_Sz,
            Lad_N,
            MthN,
            MthC,
            PkIdx,
            PkSt,
            PkEnd,
            PkA,
            PkCA,
            PkSz,
            R_Date,
            R_Time,
            Raw,
            Run_C,
            Run_P,
            Run_T,
            Run_V,
            SampN,
            Sp_Cal,
            Temp,
            Trace,
            TrayID,
            User,
            Well,
            LAST
        }
        private enum eDataTypes
        {
            none,
            dtChar,
            dtByte,
            dtInt16,
            dtUInt16,
            dtInt32,
            dtUInt32,
            dtFloat,
            dtDouble,
            dtString,
            dtLAST
        }
        /// <summary>
        /// Parallel to eItems: the entry at each enum ordinal is that item's on-disk ID, and
        /// RecID_Idx returns a position here that ProcessCmdIdx casts straight to eItems. Entries
        /// 12 and 13 are "Gel ID" then "FrmRt" while the enum has Frm_Rt before Gel_ID, so moving
        /// any entry changes which property a record is loaded into and what ID it is written
        /// under.
        /// </summary>
        private readonly String[] ItemIds = {
            "Cap #",
            "Cap RC",
            "Cap SN",
            "CapLen",
            "Caps",
            "Check",
            "Dev N",
            "Dev SN",
            "DyeCnt",
            "Dye ID",
            "Dye WL",
            "DyeKit",
            "Gel ID",
            "FrmRt",
            "Lad D",
            "Lad Pk",
            "Lad Sz",
            "Lad N",
            "MthN",
            "MthC",
            "PkIdx",
            "PkSt",
            "PkEnd",
            "PeakA",
            "PeakC",
            "PkSz",
            "R Date",
            "R Time", 
            "Raw",
            "Run C",
            "Run P",
            "Run T",
            "Run V",
            "SampN",
            "Sp Cal",
            "Temp",
            "Trace",
            "TrayID",
            "User",
            "Well",
            "LAST"
        };
        private const String DEF_file_id = "RALMENEX";
        private const String DEF_version = "01.00.00";
        private const Int32 idSize   = 6;
        private const Int32 dataSize = 8;
        /// <summary>
        /// 21 = 6 ID bytes + 1 type byte + 2 for ElementSize + 4 for ElementCount + 8 data bytes.
        /// This must match what ReadRecords and WriteRecord move.
        /// </summary>
        private const Int32 recSize  = 21;
        private const Int32 RecordsOffset = 12;
        /// <summary>
        /// Array and long-string payloads are appended at the end of the stream, past this offset.
        /// The record table sits between RecordsOffset and DataOffset: 2188 bytes, or 104 records
        /// of recSize 21.
        /// </summary>
        private const Int32 DataOffset    = 2200;
        public const String Extension     = ".ralmenexCDF";

        // Public Properties
        public UInt16 capNo { get; set; }
        public Int32 capRC { get; set; }
        public String capSN { get; set; }
        public Int16 capLen { get; set; }
        public Int16 caps { get; set; }
        public UInt32 check { get; set; }
        public String DevName { get; set; }
        public String DevSN { get; set; }
        public Byte DyeCnt { get; set; }
        public String[] DyeID { get; set; }
        public Int16[] DyeWL { get; set; }
        public String DyeKit { get; set; }
        public UInt16 FrmRt { get; set; }
        public String gelID { get; set; }
        public Byte ladderDye { get; set; }
        public Int16[] LadPeaks { get; set; }
        public Int16[] LadSizes { get; set; }
        public String LadName { get; set; }
        public String methodName { get; set; }
        public String methodXML { get; set; }
        public DateTime runDateTime { get; set; }
        public Int16[] RunC { get; set; }
        public Int16[] RunP { get; set; }
        public Int16[] RunT { get; set; }
        public Int16[] RunV { get; set; }
        public String sampName { get; set; }
        public String specCalFile { get; set; }
        public Int16 TempOven { get; set; }
        public String TrayID { get; set; }
        public String userName { get; set; }
        public String wellName { get; set; }

        // Public List Members
        public List<Int16[]> pkIdxList = new List<Int16[]>();
        public List<Int16[]> pkStartList = new List<Int16[]>();
        public List<Int16[]> pkEndList = new List<Int16[]>();
        public List<Single[]> pkAreaList = new List<Single[]>();
        public List<Single[]> pkCAreaList = new List<Single[]>();
        public List<Single[]> pkSizeList = new List<Single[]>();
        public List<UInt16[]> rawList = new List<UInt16[]>();
        public List<Int32[]> traceList = new List<Int32[]>(); 

        // General File Members
        private List<TItemRecord> RecordsList = new List<TItemRecord>();
        private String file_id = DEF_file_id;
        private String version = DEF_version;
        private clsBinIOUtils ioUtils = new clsBinIOUtils();

        // Public Members

        // Read a File
        public Boolean read(String filename)
        {
            Boolean retval = false;
            try
            {
                if (File.Exists(filename))
                {
                    using (BinaryReader br = new BinaryReader(File.OpenRead(filename)))
                    {
                        Byte[] buf = br.ReadBytes(4);
                        // The first 4 bytes are taken as the file ID, yet write emits all 8 bytes
                        // of "RALMENEX". ID and version are stored as read and are never compared
                        // with the defaults.
                        if (buf.Length > 0)
                            file_id = Encoding.ASCII.GetString(buf);
                        buf = br.ReadBytes(8);
                        // ClearData runs before the records are read, so a failed read leaves the
                        // properties cleared rather than holding values from an earlier file.
                        ClearData();
                        RecordsList.Clear();
                        if (buf.Length > 0)
                        {
                            version = Encoding.ASCII.GetString(buf);
                            if (ReadRecords(br))
                            {
                                ParseRecords(br);
                                retval = true;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                clsLog.TxtLog(GetType().ToString() + ", read: " + e.ToString());
            }
            return retval;
        }

        // Write a File
        public Boolean write(String filename)
        {
            Boolean retval = false;
            try
            {
                // The writer is closed only on the success path. If an exception is thrown, the
                // file handle is left to the finalizer.
                BinaryWriter bw = new BinaryWriter(File.Open(filename, FileMode.Create));
                Byte[] buf = Encoding.ASCII.GetBytes(DEF_file_id);
                bw.Write(buf);
                buf = Encoding.ASCII.GetBytes(DEF_version);
                bw.Write(buf);

                // Pad up to the Data Offset
                buf = new Byte[DataOffset-RecordsOffset];
                Array.Clear(buf, 0, (DataOffset - RecordsOffset));
                bw.Write(buf);

                // Move to the Record Offset
                bw.Seek(RecordsOffset, SeekOrigin.Begin);
                retval = writeAllRecords(bw);

                bw.Flush();
                bw.Close();
            }
            catch (Exception e)
            {
                clsLog.TxtLog(GetType().ToString() + ", write: " + e.ToString());
            }
            return retval;
        }
        #region Private Members

        #region File Read
        // Read Records
        private Boolean ReadRecords(BinaryReader br)
        {
            Boolean retval = false;
            try
            {
                Boolean done = false;
                while(!done)
                {
                    TItemRecord rec = new TItemRecord();
                    Byte[] buf = br.ReadBytes(idSize);
                    if (buf.Length != idSize)
                        done = true;
                    else
                    {
                        rec.ID = Encoding.ASCII.GetString(buf);
                        rec.type = br.ReadByte();
                        rec.ElementSize = (Int16)ioUtils.readUInt16(ref br);
                        rec.ElementCount = (Int32)ioUtils.readUInt32(ref br);
                        rec.data = br.ReadBytes(dataSize);
                        // A record whose ID contains "LAST" ends the table and is the only way
                        // this returns true. Running out of bytes first leaves the result false,
                        // and read then skips parsing even though RecordsList already holds the
                        // records read so far.
                        if (rec.ID.Contains(ItemIds[(Int32)eItems.LAST]))
                        {
                            done = true;
                            retval = true;
                        }
                        else
                        {
                            setRecValueFields(br, ref rec);
                            RecordsList.Add(rec);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                clsLog.TxtLog(GetType().ToString() + ", ReadRecords: " + e.ToString());
            }
            return retval;
        }

        // Set the values for the numerical or data pointer fields
        private void setRecValueFields(BinaryReader br, ref TItemRecord rec)
        {
            rec.nval = 0;
            rec.fval = 0;
            rec.sval = "";
            rec.pointer = 0;

            // Pointer-based strings seek away from the table. The position is saved so the next
            // record header is read from the right place.
            Int64 recpos = br.BaseStream.Position;
            // WriteBuf's rule: a payload of 8 bytes or less stays in the record.
            bool inline = rec.ElementSize * rec.ElementCount <= dataSize;
            switch((eDataTypes)rec.type)
            {
                case eDataTypes.dtChar:     // ASCIIZ String
                    // Up to 8 elements fit inline in the 8 data bytes. Beyond that, the leading 4
                    // bytes are a big-endian offset into the file.
                    if (rec.ElementCount <= dataSize)
                    {
                        rec.sval = Encoding.ASCII.GetString(rec.data, 0, rec.ElementCount);
                        rec.nval = rec.data[0];
                    }
                    else
                        rec.pointer = (UInt32)IntFromData(rec.data, 4);
                    break;
                case eDataTypes.dtByte:     // Unsigned Byte
                    if (rec.ElementCount <= dataSize)
                    {
                        rec.sval = Encoding.ASCII.GetString(rec.data, 0, rec.ElementCount);
                        rec.nval = rec.data[0];
                    }
                    else
                        rec.pointer = (UInt32)IntFromData(rec.data, 4);
                    break;
                case eDataTypes.dtInt16:    // 16-bit Signed Integer
                case eDataTypes.dtUInt16:   // 16-bit Unsigned Integer
                    // Scalars are stored big-endian at the start of the data bytes. Example: bytes
                    // 01 2C give 300. A payload over 8 bytes means the data holds an offset instead.
                    if (inline)
                        rec.nval = IntFromData(rec.data, 2);
                    else
                        rec.pointer = (UInt32)IntFromData(rec.data, 4);
                    break;
                case eDataTypes.dtInt32:    // 32-bit Signed Integer
                case eDataTypes.dtUInt32:   // 32-bit Unsigned Integer
                    if (inline)
                        rec.nval = IntFromData(rec.data, 4);
                    else
                        rec.pointer = (UInt32)IntFromData(rec.data, 4);
                    break;
                case eDataTypes.dtFloat:    // IEEE 32-bit float
                    // Floats are decoded with BitConverter in machine byte order, not the
                    // big-endian order used for integers here. DataFromFloatArray writes them the
                    // same way.
                    if (inline)
                        rec.fval = BitConverter.ToSingle(rec.data, 0);
                    else
                        rec.pointer = (UInt32)IntFromData(rec.data, 4);
                    break;
                case eDataTypes.dtDouble:   // IEEE 64-bit
                    if (inline)
                        rec.fval = BitConverter.ToDouble(rec.data, 0);
                    else
                        rec.pointer = (UInt32)IntFromData(rec.data, 4);
                    break;
                case eDataTypes.dtString:   // ASCII String
                    if (rec.ElementCount < 2)
                    {
                        // The string fits inline when ElementSize is 8 or less, matching
                        // StrFieldToRec, which spills only strings longer than dataSize.
                        if (rec.ElementSize <= dataSize)
                            rec.sval = Encoding.ASCII.GetString(rec.data, 0, rec.ElementSize);
                        else
                        {
                            // Read the pointer
                            rec.pointer = (UInt32)IntFromData(rec.data, 4);

                            // Move to the pointer
                            if (br.BaseStream.Seek(rec.pointer, SeekOrigin.Begin) == rec.pointer)
                            {
                                Byte[] buf = br.ReadBytes(rec.ElementSize);
                                rec.sval = Encoding.ASCII.GetString(buf, 0, rec.ElementSize);
                            }
                        }
                    }
                    else if (rec.ElementCount > 1)
                    {
                        rec.pointer = (UInt32)IntFromData(rec.data, 4);
                        // A string too long for ElementSize is stored as ElementCount 1-byte elements.
                        if (rec.ElementSize == 1 && FitsInStream(br, rec.pointer, rec.ElementCount, 1) && br.BaseStream.Seek(rec.pointer, SeekOrigin.Begin) == rec.pointer)
                            rec.sval = Encoding.ASCII.GetString(br.ReadBytes(rec.ElementCount));
                    }
                    break;
            }
            // Inline payloads are read as arrays from the record's own data bytes
            if (inline)
                rec.pointer = (UInt32)(recpos - dataSize);

            // Move back to the original position
            br.BaseStream.Seek(recpos, SeekOrigin.Begin);
        }

        // Convert data to Integer value
        private Int32 IntFromData(Byte[] data, Int32 byteCnt)
        {
            // Bytes are folded most-significant first. Four bytes with the top bit set come out
            // negative in Int32. Example: FF FF FF FE gives -2. Callers then cast the result to
            // UInt32 or Int16.
            Int32 val = data[0];
            for (Int32 i = 1; i < byteCnt && i < data.Length; i++)
                val = (val << 8) + data[i];
            return val;
        }

        // Get byte array from int value
        private Byte[] DataFromInt(Int64 val, Int32 byteCnt)
        {
            Byte[] buf = new Byte[byteCnt];
            // This fills from the end, so the low byte is stored last (big-endian). Bits above
            // byteCnt*8 are dropped. Example: 0x12345, 2 bytes gives 23 45.
            for (Int32 i = byteCnt - 1; i >= 0; i--)
            {
                buf[i] = (Byte)(val & 0x00FF);
                val >>= 8;
            }
            return buf;
        }

        // Convert UInt16 Array to Data
        private Byte[] DataFromUInt16Array(UInt16[] ary)
        {
            Byte[] data = new Byte[2 * ary.Length];
            Int32 datPos = 0;
            for (Int32 i = 0; i < ary.Length; i++)
            {
                data[datPos++] = (Byte)((ary[i] >> 8) & 0x00FF);
                data[datPos++] = (Byte)(ary[i] & 0x00FF);
            }
            return data;
        }

        // Convert Int32 Array to Data
        private Byte[] DataFromInt32Array(Int32[] ary)
        {
            Byte[] data = new Byte[4 * ary.Length];
            Int32 datPos = 0;
            for (Int32 i = 0; i < ary.Length; i++)
            {
                Byte[] buf = DataFromInt(ary[i], 4);
                for (Int32 j = 0; j < buf.Length; j++)
                    data[datPos++] = buf[j];
            }
            return data;
        }

        // Convert Float Array to Data
        private Byte[] DataFromFloatArray(Single[] ary)
        {
            Byte[] data = new Byte[4 * ary.Length];
            Int32 datPos = 0;
            for(Int32 i = 0; i < ary.Length; i++)
            {
                Byte[] buf = BitConverter.GetBytes(ary[i]);
                for(Int32 j = 0; j < 4; j++)
                    data[datPos++] = buf[j];
            }
            return data;
        }

        // Check that count elements of the given size starting at offset lie within the stream
        private Boolean FitsInStream(BinaryReader br, UInt32 offset, Int32 count, Int32 size)
        {
            Int64 avail = br.BaseStream.Length - offset;
            // The product is done in Int64 so that a large count times size cannot overflow Int32.
            // A negative avail means the offset is already past the end of the stream.
            return count >= 0 && size >= 0 && avail >= 0 && (Int64)count * size <= avail;
        }

        // Reads Integer Array
        private Boolean ReadIntArray(BinaryReader br, UInt32 offset, Int32 count, out Int64[] data, eDataTypes dt)
        {
            Boolean retval = false;
            data = new Int64[0];
            Int32 byteCnt = 2;
            try
            {
                switch(dt)
                {
                    case eDataTypes.dtChar:
                    case eDataTypes.dtByte:
                        byteCnt = 1;
                        break;
                    case eDataTypes.dtInt16:
                    case eDataTypes.dtUInt16:
                        byteCnt = 2;
                        break;
                    case eDataTypes.dtInt32:
                    case eDataTypes.dtUInt32:
                        byteCnt = 4;
                        break;
                    default:
                        throw new InvalidOperationException("Invalid data type parameter");
                }

                if (!FitsInStream(br, offset, count, byteCnt))
                    throw new InvalidDataException("Array extends past end of file");
                data = new Int64[count];

                // Move to the offset
                if(br.BaseStream.Seek(offset, SeekOrigin.Begin) > 0)
                {
                    for (Int32 i = 0; i < count; i++)
                    {
                        Byte[] buf = br.ReadBytes(byteCnt);
                        // Each value is read big-endian and stays unsigned-looking only for 1- and
                        // 2-byte types. A 4-byte value may come back negative (see IntFromData).
                        data[i] = IntFromData(buf, byteCnt);
                    }
                    retval = true;
                }
            }
            catch(Exception e)
            {
                clsLog.TxtLog(GetType().ToString() + ", ReadIntArray: " + e.ToString());
            }
            return retval;
        }

        // Get Float Array
        private Boolean GetFloatArray(BinaryReader br, UInt32 offset, Int32 count, out Single[] data)
        {
            Boolean retval = false;
            data = new Single[0];
            const Int32 sz = 4;
            try
            {
                if (!FitsInStream(br, offset, count, sz))
                    throw new InvalidDataException("Array extends past end of file");
                // On failure the out array is either empty or a zero-filled array of count
                // elements. Callers add it to their list either way, so list positions still match
                // record order.
                data = new Single[count];
                if (br.BaseStream.Seek(offset, SeekOrigin.Begin) > 0)
                {
                    for (Int32 i = 0; i < count; i++)
                    {
                        Byte[] buf = br.ReadBytes(sz);
                        data[i] = BitConverter.ToSingle(buf, 0);
                    }
                    retval = true;
                }
            }
            catch (Exception e)
            {
                clsLog.TxtLog(GetType().ToString() + ", GetShortArray: " + e.ToString());
            }
            return retval;
        }

        // Get a String Array
        private Boolean GetStrArray(BinaryReader br, UInt32 offset, Int32 count, int strlen, out String[] data)
        {
            Boolean retval = false;
            data = new String[0];
            try
            {
                if (!FitsInStream(br, offset, count, strlen))
                    throw new InvalidDataException("Array extends past end of file");
                data = new String[count];
                if (br.BaseStream.Seek(offset, SeekOrigin.Begin) > 0)
                {
                    for (Int32 i = 0; i < count; i++)
                    {
                        Byte[] buf = br.ReadBytes(strlen);
                        // Trim removes whitespace only, not NUL padding. The Dye_ID branch in
                        // ProcessCmdIdx does not use this helper and keeps the padding as well.
                        data[i] = Encoding.ASCII.GetString(buf, 0, strlen).Trim();
                    }
                    retval = true;
                }
            }
            catch(Exception e)
            {
                clsLog.TxtLog(GetType().ToString() + ", GetStrArray: " + e.ToString());
            }
            return retval;
        }

        // Parse the record values to the class variables
        private Boolean ParseRecords(BinaryReader br)
        {
            Boolean retval = false;
            try
            {
                ClearData();
                for (Int32 i = 0; i < RecordsList.Count; i++)
                {
                    Int32 idx = RecID_Idx(RecordsList[i].ID);
                    if (idx >= 0)
                        ProcessCmdIdx(br, idx, RecordsList[i]);
                }
                retval = RecordsList.Count > 0;
            }
            catch (Exception e)
            {
                clsLog.TxtLog(GetType().ToString() + ", ParseRecords: " + e.ToString());
            }
            return retval;
        }

        // Process the Command Index
        private void ProcessCmdIdx(BinaryReader br, Int32 idx, TItemRecord rec)
        {
            switch ((eItems)idx)
            {
                case eItems.Cap_Num:
                    capNo = (UInt16)rec.nval;
                    break;
                case eItems.Cap_RC:
                    capRC = (Int32)rec.nval;
                    break;
                case eItems.Cap_SN:
                    capSN = rec.sval;
                    break;
                case eItems.CapLen:
                    capLen = (Int16)rec.nval;
                    break;
                case eItems.Caps:
                    caps = (Int16)rec.nval;
                    break;
                case eItems.Check:
                    check = (UInt32)rec.nval;
                    break;
                case eItems.Dev_N:
                    DevName = rec.sval;
                    break;
                case eItems.Dev_SN:
                    DevSN = rec.sval;
                    break;
                case eItems.DyeCnt:
                    DyeCnt = (Byte)rec.nval;
                    break;
                case eItems.Dye_ID:
                    // Dye IDs are fixed-width slots of ElementSize bytes each. The bounds check
                    // here keeps the loop from running off the end. Each decoded ID keeps any NUL
                    // padding.
                    if (rec.pointer > 0 && rec.ElementCount > 0 && rec.ElementSize > 0 &&
                        FitsInStream(br, rec.pointer, rec.ElementCount, rec.ElementSize))
                    {
                        DyeID = new String[rec.ElementCount];
                        br.BaseStream.Seek(rec.pointer, SeekOrigin.Begin);
                        for (Int32 i = 0; i < rec.ElementCount; i++)
                        {
                            Byte[] buf = br.ReadBytes(rec.ElementSize);
                            DyeID[i] = Encoding.ASCII.GetString(buf);
                        }
                    }
                    break;
                case eItems.Dye_WL:
                    if (rec.pointer > 0 && rec.ElementCount > 0 && rec.ElementSize > 0)
                    {
                        Int64[] lary;
                        ReadIntArray(br, rec.pointer, rec.ElementCount, out lary, eDataTypes.dtInt16);
                        DyeWL = lary.Select(x => (Int16)x).ToArray();
                    }
                    break;
                case eItems.DyeKit:
                    DyeKit = rec.sval;
                    break;
                case eItems.Frm_Rt:
                    FrmRt = (UInt16)rec.nval;
                    break;
                case eItems.Gel_ID:
                    gelID = rec.sval;
                    break;
                case eItems.Lad_D:
                    ladderDye = (Byte)rec.nval;
                    break;
                case eItems.Lad_Pk:
                    if (rec.pointer > 0 && rec.ElementCount > 0 && rec.ElementSize > 0)
                    {
                        Int64[] lary;
                        ReadIntArray(br, rec.pointer, rec.ElementCount, out lary, eDataTypes.dtInt16);
                        LadPeaks = lary.Select(x => (Int16)x).ToArray();
                    }
                    break;
                case eItems.Lad_Sz:
                    if (rec.pointer > 0 && rec.ElementCount > 0 && rec.ElementSize > 0)
                    {
                        Int64[] lary;
                        ReadIntArray(br, rec.pointer, rec.ElementCount, out lary, eDataTypes.dtInt16);
                        LadSizes = lary.Select(x => (Int16)x).ToArray();
                    }
                    break;
                case eItems.Lad_N:
                    LadName = rec.sval;
                    break;
                case eItems.MthN:
                    methodName = rec.sval;
                    break;
                case eItems.MthC:
                    methodXML = rec.sval;
                    break;
                case eItems.PkIdx:
                    {
                        Int64[] lary;
                        ReadIntArray(br, rec.pointer, (Int32)rec.ElementCount, out lary, eDataTypes.dtInt16);
                        Int16[] ary = lary.Select(x => (Int16)x).ToArray();
                        pkIdxList.Add(ary);
                    }
                    break;
                case eItems.PkSt:
                    {
                        Int64[] lary;
                        ReadIntArray(br, rec.pointer, (Int32)rec.ElementCount, out lary, eDataTypes.dtInt16);
                        Int16[] ary = lary.Select(x => (Int16)x).ToArray();
                        pkStartList.Add(ary);
                    }
                    break;
                case eItems.PkEnd:
                    {
                        Int64[] lary;
                        ReadIntArray(br, rec.pointer, (Int32)rec.ElementCount, out lary, eDataTypes.dtInt16);
                        Int16[] ary = lary.Select(x => (Int16)x).ToArray();
                        pkEndList.Add(ary);
                    }
                    break;
                case eItems.PkA:
                    {
                        Single[] ary;
                        GetFloatArray(br, rec.pointer, (Int32)rec.ElementCount, out ary);
                        pkAreaList.Add(ary);
                    }
                    break;
                case eItems.PkCA:
                    {
                        Single[] ary;
                        GetFloatArray(br, rec.pointer, (Int32)rec.ElementCount, out ary);
                        pkCAreaList.Add(ary);
                    }
                    break;
                case eItems.PkSz:
                    {
                        Single[] ary;
                        GetFloatArray(br, rec.pointer, (Int32)rec.ElementCount, out ary);
                        pkSizeList.Add(ary);
                    }
                    break;
                case eItems.R_Date:
                    {
                        DateTime dt;
                        if (DateTime.TryParse(rec.sval, out dt))
                            runDateTime = dt.Date;
                        else
                            runDateTime = DateTime.MinValue;
                    }
                    break;
                case eItems.R_Time:
                    {
                        DateTime dt;
                        // Parsing and formatting use the current culture on both write and read,
                        // so files move between cultures with different date orders at some risk.
                        if (DateTime.TryParse("1/1/0001 " + rec.sval, out dt))
                            runDateTime = DateTime.Parse(runDateTime.ToShortDateString() + " " + dt.ToLongTimeString());
                    }
                    break;
                case eItems.Raw:
                    {
                        Int64[] lary;
                        ReadIntArray(br, rec.pointer, (Int32)rec.ElementCount, out lary, eDataTypes.dtInt16);
                        // Raw samples are read as 2-byte values and cast to UInt16, so 0..65535
                        // comes back unchanged.
                        UInt16[] ary = lary.Select(x => (UInt16)x).ToArray();
                        rawList.Add(ary);
                    }
                    break;
                case eItems.Run_C:
                    if (rec.pointer > 0 && rec.ElementCount > 0 && rec.ElementSize > 0)
                    {
                        Int64[] lary;
                        ReadIntArray(br, rec.pointer, rec.ElementCount, out lary, eDataTypes.dtInt16);
                        RunC = lary.Select(x => (Int16)x).ToArray();
                    }
                    break;
                case eItems.Run_P:
                    if (rec.pointer > 0 && rec.ElementCount > 0 && rec.ElementSize > 0)
                    {
                        Int64[] lary;
                        ReadIntArray(br, rec.pointer, rec.ElementCount, out lary, eDataTypes.dtInt16);
                        RunP = lary.Select(x => (Int16)x).ToArray();
                    }
                    break;
                case eItems.Run_T:
                    if (rec.pointer > 0 && rec.ElementCount > 0 && rec.ElementSize > 0)
                    {
                        Int64[] lary;
                        ReadIntArray(br, rec.pointer, rec.ElementCount, out lary, eDataTypes.dtInt16);
                        RunT = lary.Select(x => (Int16)x).ToArray();
                    }
                    break;
                case eItems.Run_V:
                    if (rec.pointer > 0 && rec.ElementCount > 0 && rec.ElementSize > 0)
                    {
                        Int64[] lary;
                        ReadIntArray(br, rec.pointer, rec.ElementCount, out lary, eDataTypes.dtInt16);
                        RunV = lary.Select(x => (Int16)x).ToArray();
                    }
                    break;
                case eItems.SampN:
                    sampName = rec.sval;
                    break;
                case eItems.Sp_Cal:
                    specCalFile = rec.sval;
                    break;
                case eItems.Temp:
                    TempOven = (Int16)rec.nval;
                    break;
                case eItems.Trace:
                    {
                        Int64[] lary;
                        // Trace values are 4 bytes big-endian. Going through IntFromData and then
                        // a cast to Int32 keeps the full signed range.
                        ReadIntArray(br, rec.pointer, (Int32)rec.ElementCount, out lary, eDataTypes.dtInt32);
                        Int32[] ary = lary.Select(x => (Int32)x).ToArray();
                        traceList.Add(ary);
                    }
                    break;
                case eItems.TrayID:
                    TrayID = rec.sval;
                    break;
                case eItems.User:
                    userName = rec.sval;
                    break;
                case eItems.Well:
                    wellName = rec.sval;
                    break;
            }
            return;
        }
        #endregion
        #region File Write

        // Create a record item
        private TItemRecord CreateBlankRec(Int32 idx)
        {
            TItemRecord rec = new TItemRecord();
            if (idx >= 0 && idx < ItemIds.Length)
                rec.ID = ItemIds[idx];
            rec.data = new Byte[dataSize];
            return rec;
        }

        // Create Record List
        private Boolean CreateRecordList(BinaryWriter bw)
        {
            Byte[] buf;
            TItemRecord rec;
            Boolean done = false;
            Int32 i1 = 0;
            Int32 recIdx = 0;
            while(!done)
            {
                rec = null;
                buf = null;

                // recIdx walks eItems in enum order, so records come out in that order. The "LAST"
                // terminator is always added as the final record.
                switch ((eItems)recIdx)
                {
                    case eItems.Cap_Num:
                        // Scalars equal to 0 are not written, and on read a missing record leaves
                        // the cleared value 0, so the two agree. Negative values are also skipped.
                        if (capNo > 0)
                            IntFieldToRec(ref buf, ref rec, capNo, recIdx, eDataTypes.dtUInt16);
                        break;
                    case eItems.Cap_RC:
                        if (capRC > 0)
                            IntFieldToRec(ref buf, ref rec, capRC, recIdx, eDataTypes.dtInt32);
                        break;
                    case eItems.Cap_SN:
                        StrFieldToRec(ref buf, ref rec, bw, capSN, recIdx);
                        break;
                    case eItems.CapLen:
                        if(capLen > 0)
                            IntFieldToRec(ref buf, ref rec, capLen, recIdx, eDataTypes.dtInt16);
                        break;
                    case eItems.Caps:
                        if (caps > 0)
                            IntFieldToRec(ref buf, ref rec, caps, recIdx, eDataTypes.dtInt16);
                        break;
                    case eItems.Check:
                        if (check > 0)
                            IntFieldToRec(ref buf, ref rec, check, recIdx, eDataTypes.dtUInt32);
                        break;
                    case eItems.Dev_N:
                        StrFieldToRec(ref buf, ref rec, bw, DevName, recIdx);
                        break;
                    case eItems.Dev_SN:
                        StrFieldToRec(ref buf, ref rec, bw, DevSN, recIdx);
                        break;
                    case eItems.DyeCnt:
                        if (DyeCnt > 0)
                            IntFieldToRec(ref buf, ref rec, DyeCnt, recIdx, eDataTypes.dtByte);
                        break;
                    case eItems.Dye_ID:
                        if(DyeID != null && DyeID.Length > 0)
                        {
                            rec = CreateBlankRec(recIdx);
                            rec.type = (Byte)eDataTypes.dtString;
                            // Each dye ID takes a fixed 12-byte slot; the value comes from
                            // RecordsOffset and is used only as a width here. IDs longer than 12
                            // bytes are cut off and shorter ones are NUL-padded. The table then
                            // stores only the offset, because ElementCount is not below 2 or the
                            // data would not fit inline.
                            rec.ElementSize = (Int16)RecordsOffset;
                            rec.ElementCount = DyeID.Length;
                            rec.pointer = (UInt32)bw.Seek(0, SeekOrigin.End);

                            // One buffer is reused across all IDs. Every byte is rewritten each
                            // pass, so nothing leaks over from a longer earlier ID.
                            buf = new Byte[rec.ElementSize];
                            for(Int32 i = 0; i < DyeID.Length; i++)
                            {
                                Byte[] b = Encoding.ASCII.GetBytes(DyeID[i]);
                                for(int j = 0; j < buf.Length; j++)
                                {
                                    if (j < b.Length)
                                        buf[j] = b[j];
                                    else
                                        buf[j] = 0;
                                }
                                bw.Write(buf);
                            }
                            buf = DataFromInt(rec.pointer, 4);
                        }
                        break;
                    case eItems.Dye_WL:
                        if(DyeWL != null)
                        {
                            // Convert to UInt16 and write
                            UInt16[] ary = DyeWL.Select(x => (UInt16)x).ToArray();
                            UInt16ArrayFieldToRec(ref buf, ref rec, bw, ary, recIdx, eDataTypes.dtInt16);
                        }
                        break;
                    case eItems.DyeKit:
                        StrFieldToRec(ref buf, ref rec, bw, DyeKit, recIdx);
                        break;
                    case eItems.Frm_Rt:
                        if (FrmRt > 0)
                            IntFieldToRec(ref buf, ref rec, FrmRt, recIdx, eDataTypes.dtUInt16);
                        break;
                    case eItems.Gel_ID:
                        StrFieldToRec(ref buf, ref rec, bw, gelID, recIdx);
                        break;
                    case eItems.Lad_D:
                        if (ladderDye > 0)
                            IntFieldToRec(ref buf, ref rec, ladderDye, recIdx, eDataTypes.dtByte);
                        break;
                    case eItems.Lad_Pk:
                        if(LadPeaks != null)
                        {
                            UInt16[] ary = LadPeaks.Select(x => (UInt16)x).ToArray();
                            UInt16ArrayFieldToRec(ref buf, ref rec, bw, ary, recIdx, eDataTypes.dtInt16);
                        }
                        break;
                    case eItems.Lad_Sz:
                        if (LadSizes != null)
                        {
                            UInt16[] ary = LadSizes.Select(x => (UInt16)x).ToArray();
                            UInt16ArrayFieldToRec(ref buf, ref rec, bw, ary, recIdx, eDataTypes.dtInt16);
                        }
                        break;
                    case eItems.Lad_N:
                        StrFieldToRec(ref buf, ref rec, bw, LadName, recIdx);
                        break;
                    case eItems.MthN:
                        StrFieldToRec(ref buf, ref rec, bw, methodName, recIdx);
                        break;
                    case eItems.MthC:
                        StrFieldToRec(ref buf, ref rec, bw, methodXML, recIdx);
                        break;
                    case eItems.PkIdx:
                        // The per-channel lists share one counter i1. While i1 is above zero
                        // recIdx stays put, so this case repeats once per array. When the list
                        // runs out, i1 goes back to 0 and the walk moves on. Example: three arrays
                        // give IDs "PkIdx1", "PkIdx2", "PkIdx3", then the next item.
                        if(pkIdxList != null && i1 < pkIdxList.Count)
                        { 
                            UInt16[] ary = pkIdxList[i1].Select(x => (UInt16)x).ToArray();
                            UInt16ArrayFieldToRec(ref buf, ref rec, bw, ary, recIdx, eDataTypes.dtInt16);
                            i1++;
                            // The ID is suffixed only after CreateBlankRec has set it, so the
                            // suffix is 1-based. WriteRecord keeps only 6 ID bytes, so "PkIdx12"
                            // is cut to "PkIdx1". Any ID longer than five characters loses its
                            // number from the ninth or tenth array on.
                            rec.ID += i1.ToString();
                        }
                        else
                            i1 = 0;
                        break;
                    case eItems.PkSt:
                        if(pkStartList != null && i1 < pkStartList.Count)
                        {
                            UInt16[] ary = pkStartList[i1].Select(x => (UInt16)x).ToArray();
                            UInt16ArrayFieldToRec(ref buf, ref rec, bw, ary, recIdx, eDataTypes.dtInt16);
                            i1++;
                            rec.ID += i1.ToString();
                        }
                        else
                            i1 = 0;
                        break;
                    case eItems.PkEnd:
                        if(pkEndList != null && i1 < pkEndList.Count)
                        {
                            UInt16[] ary = pkEndList[i1].Select(x => (UInt16)x).ToArray();
                            UInt16ArrayFieldToRec(ref buf, ref rec, bw, ary, recIdx, eDataTypes.dtInt16);
                            i1++;
                            rec.ID += i1.ToString();
                        }
                        else
                            i1 = 0;
                        break;
                    case eItems.PkA:
                        if(pkAreaList != null && i1 < pkAreaList.Count)
                        {
                            FloatArrayFieldToRec(ref buf, ref rec, bw, pkAreaList[i1], recIdx);
                            i1++;
                            rec.ID += i1.ToString();
                        }
                        else
                            i1 = 0;
                        break;
                    case eItems.PkCA:
                        if (pkCAreaList != null && i1 < pkCAreaList.Count)
                        {
                            FloatArrayFieldToRec(ref buf, ref rec, bw, pkCAreaList[i1], recIdx);
                            i1++;
                            rec.ID += i1.ToString();
                        }
                        else
                            i1 = 0;
                        break;
                    case eItems.PkSz:
                        if (pkSizeList != null && i1 < pkSizeList.Count)
                        {
                            FloatArrayFieldToRec(ref buf, ref rec, bw, pkSizeList[i1], recIdx);
                            i1++;
                            rec.ID += i1.ToString();
                        }
                        else
                            i1 = 0;
                        break;
                    case eItems.R_Date:
                        if (runDateTime > DateTime.MinValue)
                        {
                            String sval = runDateTime.ToShortDateString();
                            StrFieldToRec(ref buf, ref rec, bw, sval, recIdx);
                        }
                        break;
                    case eItems.R_Time:
                        if (runDateTime > DateTime.MinValue)
                        {
                            String sval = runDateTime.ToLongTimeString();
                            StrFieldToRec(ref buf, ref rec, bw, sval, recIdx);
                        }
                        break;
                    case eItems.Raw:
                        if (rawList != null && i1 < rawList.Count)
                        {
                            UInt16ArrayFieldToRec(ref buf, ref rec, bw, rawList[i1], recIdx, eDataTypes.dtUInt16);
                            i1++;
                            rec.ID += i1.ToString();
                        }
                        else
                            i1 = 0;
                        break;
                    case eItems.Run_C:
                        if(RunC != null)
                        {
                            UInt16[] ary = RunC.Select(x => (UInt16)x).ToArray();
                            UInt16ArrayFieldToRec(ref buf, ref rec, bw, ary, recIdx, eDataTypes.dtInt16);
                        }
                        break;
                    case eItems.Run_P:
                        if (RunP != null)
                        {
                            UInt16[] ary = RunP.Select(x => (UInt16)x).ToArray();
                            UInt16ArrayFieldToRec(ref buf, ref rec, bw, ary, recIdx, eDataTypes.dtInt16);
                        }
                        break;
                    case eItems.Run_T:
                        if (RunT != null)
                        {
                            UInt16[] ary = RunT.Select(x => (UInt16)x).ToArray();
                            UInt16ArrayFieldToRec(ref buf, ref rec, bw, ary, recIdx, eDataTypes.dtInt16);
                        }
                        break;
                    case eItems.Run_V:
                        if (RunV != null)
                        {
                            UInt16[] ary = RunV.Select(x => (UInt16)x).ToArray();
                            UInt16ArrayFieldToRec(ref buf, ref rec, bw, ary, recIdx, eDataTypes.dtInt16);
                        }
                        break;
                    case eItems.SampN:
                        StrFieldToRec(ref buf, ref rec, bw, sampName, recIdx);
                        break;
                    case eItems.Sp_Cal:
                        StrFieldToRec(ref buf, ref rec, bw, specCalFile, recIdx);
                        break;
                    case eItems.Temp:
                        if (TempOven > 0)
                            IntFieldToRec(ref buf, ref rec, TempOven, recIdx, eDataTypes.dtInt16);
                        break;
                    case eItems.Trace:
                        if (traceList != null && i1 < traceList.Count)
                        {
                            Int32ArrayFieldToRec(ref buf, ref rec, bw, traceList[i1], recIdx, eDataTypes.dtInt32);
                            i1++;
                            rec.ID += i1.ToString();
                        }
                        else
                            i1 = 0;
                        break;
                    case eItems.TrayID:
                        StrFieldToRec(ref buf, ref rec, bw, TrayID, recIdx);
                        break;
                    case eItems.User:
                        StrFieldToRec(ref buf, ref rec, bw, userName, recIdx);
                        break;
                    case eItems.Well:
                        StrFieldToRec(ref buf, ref rec, bw, wellName, recIdx);
                        break;
                    case eItems.LAST:
                        rec = CreateBlankRec(recIdx);
                        break;
                }

                // Assign the data and add the record
                if (rec != null)
                {
                    if (buf != null)
                    {
                        for (Int32 i = 0; i < buf.Length && i < rec.data.Length; i++)
                            rec.data[i] = buf[i];
                    }
                    RecordsList.Add(rec);
                }

                // Only increment the recIdx if the i1 value is zero
                if (i1 < 1)
                    recIdx++;

                // Check if done
                if (recIdx >= ItemIds.Length)
                    done = true;
            }
    
            return done;
        }

        // Item Field UInt16 Data to Record
        private void UInt16ArrayFieldToRec(ref Byte[] buf, ref TItemRecord rec, BinaryWriter bw, UInt16[] data, Int32 idx, eDataTypes dt)
        {
            // An empty array, as a channel with no peaks gives, still gets a record of count 0 here
            // and in the Int32 and float helpers, so the lists read back keep one entry per channel.
            if(data != null)
            {
                rec = CreateBlankRec(idx);
                rec.type = (Byte)dt;
                rec.ElementSize = 2;
                rec.ElementCount = data.Length;
                buf = DataFromUInt16Array(data);
                buf = WriteBuf(buf, rec, bw);
            }
        }

        // Item Field Int32 Data to Record
        private void Int32ArrayFieldToRec(ref Byte[] buf, ref TItemRecord rec, BinaryWriter bw, Int32[] data, Int32 idx, eDataTypes dt)
        {
            if(data != null)
            {
                rec = CreateBlankRec(idx);
                rec.type = (Byte)dt;
                rec.ElementSize = 4;
                rec.ElementCount = data.Length;
                buf = DataFromInt32Array(data);
                buf = WriteBuf(buf, rec, bw);
            }
        }

        // Item Field Single Data to Record
        private void FloatArrayFieldToRec(ref Byte[] buf, ref TItemRecord rec, BinaryWriter bw, Single[] data, Int32 idx)
        {
            if(data != null)
            {
                rec = CreateBlankRec(idx);
                rec.type = (Byte)eDataTypes.dtFloat;
                rec.ElementSize = 4;
                rec.ElementCount = data.Length;
                buf = DataFromFloatArray(data);
                buf = WriteBuf(buf, rec, bw);
            }
        }

        // Write Data in the buffer if necessary
        private Byte[] WriteBuf(Byte[] buf, TItemRecord rec, BinaryWriter bw)
        {
            // Payloads of 8 bytes or less stay inline. Example: 4 UInt16 values are 8 bytes and
            // stay inline, while 5 spill to the end of the file and the data bytes hold a 4-byte
            // big-endian offset.
            if(rec.ElementSize * rec.ElementCount > dataSize)
            {
                Int64 pos = bw.Seek(0, SeekOrigin.End);
                // The offset is stored in 4 bytes, which limits payload positions to the 32-bit
                // range.
                rec.pointer = (UInt32)pos; 

                bw.Write(buf);
                buf = DataFromInt(rec.pointer, 4);
            }
            return buf;
        }

        // Item Int value to Record
        private void IntFieldToRec(ref Byte[] buf, ref TItemRecord rec, Int64 val, Int32 idx, eDataTypes dt)
        {
            rec = CreateBlankRec(idx);
            rec.nval = val;
            rec.type = (Byte)dt;
            if (dt == eDataTypes.dtByte || dt == eDataTypes.dtChar)
                rec.ElementSize = 1;
            if (dt == eDataTypes.dtInt16 || dt == eDataTypes.dtUInt16)
                rec.ElementSize = 2;
            if (dt == eDataTypes.dtInt32 || dt == eDataTypes.dtUInt32)
                rec.ElementSize = 4;
            rec.ElementCount = 1;
            buf = DataFromInt(val, rec.ElementSize);
        }

        // Item String to Record
        private void StrFieldToRec(ref Byte[] buf, ref TItemRecord rec, BinaryWriter bw, String sval, Int32 idx)
        {
            if(sval != null)
            {
                // Leading and trailing whitespace is removed before writing, so a round trip does
                // not keep it. Strings that are empty after trimming produce no record.
                sval = sval.Trim();
                if (sval.Length > 0)
                {
                    rec = CreateBlankRec(idx);
                    rec.type = (Byte)eDataTypes.dtString;
                    // ElementSize is Int16, so a string longer than 32767 characters is stored as
                    // that many 1-byte elements. Non-ASCII characters are encoded as '?'.
                    rec.ElementSize = (sval.Length > Int16.MaxValue) ? (Int16)1 : (Int16)sval.Length;
                    rec.ElementCount = (sval.Length > Int16.MaxValue) ? sval.Length : 1;
                    rec.sval = sval;
                    buf = Encoding.ASCII.GetBytes(sval);
                    if (rec.ElementSize * rec.ElementCount > dataSize)
                    {
                        Int64 pos = bw.Seek(0, SeekOrigin.End);
                        rec.pointer = (UInt32)pos;

                        bw.Write(buf);
                        buf = DataFromInt(rec.pointer, 4);
                    }
                }
            }
        }

        // Write a record
        private Boolean WriteRecord(TItemRecord rec, BinaryWriter bw)
        {
            Boolean retval = false;
            try
            {
                // Write the ID
                Byte[] buf = new Byte[idSize];
                // IDs are cut to 6 bytes or zero-padded to 6. ReadRecords decodes the padding as
                // NUL characters, which the Contains matching allows for.
                Byte[] chk = Encoding.ASCII.GetBytes(rec.ID);
                for (Int32 i = 0; i < buf.Length && i < chk.Length; i++)
                    buf[i] = chk[i];
                bw.Write(buf);

                // Write the Type
                bw.Write(rec.type);

                // Write the ElementSize
                ioUtils.writeUInt16(ref bw, (UInt16)rec.ElementSize);

                // Write the Element Count
                ioUtils.writeUInt32(ref bw, (UInt32)rec.ElementCount);

                if (rec.data == null)
                {
                    rec.data = new Byte[dataSize];
                    Array.Clear(rec.data, 0, dataSize);
                }

                // Write the record data
                bw.Write(rec.data);
                retval = true;
            }
            catch (Exception e)
            {
                clsLog.TxtLog(GetType().ToString() + ",WriteRecord: " + e.ToString());
            }
            return retval;
        }
        #endregion

        // Get index from Record ID
        private Int32 RecID_Idx(String recID)
        {
            Int32 retval = -1;
            Boolean done = false;
            for(Int32 i = 0; i < ItemIds.Length && !done; i++)
            {
                // The match is a substring test and the first hit in array order wins, so an ID
                // that contains an earlier entry resolves to that earlier item. Numbered IDs such
                // as "Raw3" still resolve to "Raw" by this test.
                if(recID.Contains(ItemIds[i]))
                {
                    retval = i;
                    done = true;
                }
            }
            return retval;
        }
        // Write all records
        private Boolean writeAllRecords(BinaryWriter bw)
        {
            Boolean retval = false;
            try
            {
                RecordsList.Clear();    
                CreateRecordList(bw);
                // Payloads have already been appended during CreateRecordList. Seeking back here
                // overwrites the zeroed table. If there are more than 104 records, the table runs
                // into the first payloads.
                bw.Seek(RecordsOffset, SeekOrigin.Begin);
                retval = RecordsList.Count > 0;
                for (Int32 i = 0; i < RecordsList.Count; i++)
                    retval &= WriteRecord(RecordsList[i], bw);
            }
            catch (Exception e)
            {
                clsLog.TxtLog(GetType().ToString() + ", writeAllRecords: " + e.ToString());
            }
            return retval;
        }

        // Clear Data
        private void ClearData()
        {
            capNo = 0;
            capRC = 0;
            capSN = "";
            capLen = 0;
            caps = 0;
            check = 0;
            DevName = "";
            DevSN = "";
            DyeCnt = 0;
            DyeID = null;
            DyeWL = null;
            DyeKit = "";
            FrmRt = 0;
            gelID = "";
            ladderDye = 0;
            LadPeaks = null;
            LadSizes = null;
            LadName = "";
            methodName = "";
            methodXML = "";
            runDateTime = DateTime.MinValue;
            RunC = null;
            RunP = null;
            RunT = null;
            RunV = null;
            sampName = "";
            specCalFile = "";
            TempOven = 0;
            TrayID = "";
            userName = "";
            wellName = "";
            pkIdxList.Clear();
            pkStartList.Clear();
            pkEndList.Clear();
            pkAreaList.Clear();
            pkCAreaList.Clear(); 
            pkSizeList.Clear();
            rawList.Clear();
            traceList.Clear();
        }
        #endregion
        #region End File Check

        // Calculate the check sum
        public UInt32 calcCheck()
        {
            // Each term is added in 64 bits, and the masks at fixed points, plus the final mask,
            // reduce the sum modulo 2^32. Example: 0xFFFFFFFF + 2 gives 1.
            UInt64 val = 0;
            try
            {
                val += capNo;
                // Negative Int32 or Int16 values are cast to UInt32 and so count as 2^32 minus
                // their magnitude. Example: (UInt32)(-1) adds 0xFFFFFFFF, which is the same as
                // subtracting 1 after masking.
                val += (UInt32)capRC;
                val += checkStr(capSN);
                val += (UInt32)capLen;
                val += (UInt32)caps;
                val += checkStr(DevName);
                val += checkStr(DevSN);
                val += (UInt32)DyeCnt;
                if (DyeID != null)
                {
                    for (Int32 i = 0; i < DyeID.Length; i++)
                        val += checkStr(DyeID[i]);
                }
                if (DyeWL != null)
                {
                    for (Int32 i = 0; i < DyeWL.Length; i++)
                        val += (UInt32)DyeWL[i];
                }
                val += checkStr(DyeKit);
                val += (UInt32)FrmRt;
                val += checkStr(gelID);
                val += (UInt32)ladderDye;
                if (LadPeaks != null)
                {
                    for (Int32 i = 0; i < LadPeaks.Length; i++)
                        val += (UInt32)LadPeaks[i];
                }
                if (LadSizes != null)
                {
                    for (Int32 i = 0; i < LadSizes.Length; i++)
                        val += (UInt32)LadSizes[i];
                }
                val += checkStr(LadName);
                val += checkStr(methodName);
                val += checkStr(methodXML);
                if (pkAreaList != null)
                {
                    for (Int32 i = 0; i < pkAreaList.Count; i++)
                    {
                        for (Int32 j = 0; j < pkAreaList[i].Length; j++)
                            val += (UInt32)((Single)pkAreaList[i][j] * 10.0f);
                    }
                }
                if (pkCAreaList != null)
                {
                    for (Int32 i = 0; i < pkCAreaList.Count; i++)
                    {
                        for (Int32 j = 0; j < pkCAreaList[i].Length; j++)
                            val += (UInt32)((Single)pkCAreaList[i][j] * 10.0f);
                    }
                }
                if (pkSizeList != null)
                {
                    for (Int32 i = 0; i < pkSizeList.Count; i++)
                    {
                        for (Int32 j = 0; j < pkSizeList[i].Length; j++)
                            val += (UInt32)((Single)pkSizeList[i][j] * 10.0f);
                    }
                }
                if (pkIdxList != null)
                {
                    for (Int32 i = 0; i < pkIdxList.Count; i++)
                    {
                        for (Int32 j = 0; j < pkIdxList[i].Length; j++)
                            val += (UInt32)pkIdxList[i][j];
                    }
                }
                if (pkStartList != null)
                {
                    for (Int32 i = 0; i < pkStartList.Count; i++)
                    {
                        for (Int32 j = 0; j < pkStartList[i].Length; j++)
                            val += (UInt32)pkStartList[i][j];
                    }
                }
                if (pkEndList != null)
                {
                    for (Int32 i = 0; i < pkEndList.Count; i++)
                    {
                        for (Int32 j = 0; j < pkEndList[i].Length; j++)
                            val += (UInt32)pkEndList[i][j];
                    }
                }
                // The run time is included to the second, as R_Time keeps it in the file.
                val += checkStr(runDateTime.ToString("MM/dd/yyyy HH:mm:ss"));
                val &= 0xFFFFFFFF;
                if (RunC != null)
                {
                    for (Int32 i = 0; i < RunC.Length; i++)
                        val += (UInt32)RunC[i];
                }
                if (RunP != null)
                {
                    for (Int32 i = 0; i < RunP.Length; i++)
                        val += (UInt32)RunP[i];
                }
                if (RunV != null)
                {
                    for (Int32 i = 0; i < RunV.Length; i++)
                        val += (UInt32)RunV[i];
                }
                if (RunT != null)
                {
                    for (Int32 i = 0; i < RunT.Length; i++)
                        val += (UInt32)RunT[i];
                }
                val += checkStr(sampName);
                val += checkStr(specCalFile);
                val += (UInt32)TempOven;
                val += checkStr(TrayID);
                val += checkStr(userName);
                val += checkStr(wellName);
                val &= 0xFFFFFFFF;

                if (rawList != null)
                {
                    for (Int32 i = 0; i < rawList.Count; i++)
                    {
                        for (Int32 j = 0; j < rawList[i].Length; j++)
                            val += rawList[i][j];
                    }
                }
                val &= 0xFFFFFFFF;
                if (traceList != null)
                {
                    for (Int32 i = 0; i < traceList.Count; i++)
                    {
                        for (Int32 j = 0; j < traceList[i].Length; j++)
                            val += (UInt32)traceList[i][j];
                    }
                }
            }
            catch (Exception e)
            {
                clsLog.TxtLog(GetType().ToString() + ", calcCheck: " + e.ToString());
                val = 0;
            }
            return (UInt32)(val & 0xFFFFFFFF);
        }

        // Calculate the string check value
        private UInt32 checkStr(String s)
        {
            UInt32 val = 0;
            if (s != null && s.Trim().Length > 0)
            {
                // This sums raw ASCII byte values, so the result does not depend on order.
                // Example: "AB" gives 65 + 66 = 131, the same as "BA". Non-ASCII characters count
                // as '?'.
                Byte[] buf = Encoding.ASCII.GetBytes(s);
                for (Int32 i = 0; i < buf.Length; i++)
                    val += buf[i];
            }
            return val;
        }
        #endregion
    }   // End of class cls_RALMENEX_CDF
}   // End of namespace ClassLib_Utilities
