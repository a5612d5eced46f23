using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace ClassLib_Utilities
{
    public class cls_RALMENEX_KRF // Kit Reference File
    {
        private static readonly string KIT_REFERENCE_FILE = "XL-960.krf";

        public static bool DEBUG_ON = false;

        public static bool WriteFile(string fileName, Dictionary<string, KitProperties> knownKits)
        {
            // Need to convert the structure to a storage-able form
            List<KRFTuple> kitTuples = convertKitPropertiesToStructs(knownKits);
            // Write to file
            return writeKitStructsToFile(fileName, kitTuples);
        }

        public static Dictionary<string, KitProperties> ReadFile(string fileName)
        {
            Dictionary<string, KitProperties> knownKits = new Dictionary<string, KitProperties>();

            try
            {
                using (BinaryReader fileReader = new BinaryReader(new FileStream(fileName, FileMode.Open)))
                {
                    // Records have no count or terminator; reading stops only at the exact end of
                    // the stream, so a truncated last record throws EndOfStreamException, an
                    // IOException.
                    while (fileReader.BaseStream.Position != fileReader.BaseStream.Length)
                    {
                        KitProperties aKit = new KitProperties();
                        // The type is upper-cased before use as the dictionary key, so types
                        // differing only in case collide and Add throws.
                        aKit.KitType = fileReader.ReadString().ToUpper();   // Planner out of caution
                        aKit.KitName = fileReader.ReadString();
                        aKit.GelName = fileReader.ReadString();
                        aKit.UsedML = fileReader.ReadInt32();

                        // Add throws ArgumentException on a duplicate type; it is not caught here
                        // and escapes ReadFile.
                        knownKits.Add(aKit.KitType, aKit);
                    } // e.o.f. loop for kit properties
                } // Automatically closed by information in using directive
            }
            catch (FileNotFoundException FNFEx)
            {
                clsLog.ErrorLog("File Read Error", FNFEx.Message);
                MessageBox.Show("A KRF file has not been found or is corrupted. Please reinstall the software or contact RALMENEX for more help.");
                // A missing file is reported to the user and yields an empty dictionary; other IO
                // errors keep any kits read so far.
                knownKits.Clear();
            }
            catch (IOException ioEx)
            {
                clsLog.ErrorLog("Read KRF", "Exception reading KRF file: " + ioEx.Message);

                if (DEBUG_ON) {
                    MessageBox.Show("Exception reading KRF file: " + ioEx.Message);
                }
            }

            return knownKits;
        } // e.o. cls_RALMENEX_KRF.ReadFile method

        public static string GetKitReferenceFileName()
        {
            return KIT_REFERENCE_FILE;
        }

        private static List<KRFTuple> convertKitPropertiesToStructs(Dictionary<string, KitProperties> knownKits)
        {
            // Some Error Handling
            if (knownKits == null) {
                // A null dictionary throws here, before the file is opened, rather than returning
                // false.
                throw new ArgumentException("Cannot convert: knownKits is null!");
            }

            // Initialize an empty list to populate, and define a general list member
            List<KRFTuple> newTupleList = new List<KRFTuple>();
            // Every field is assigned on each pass before the struct is added, so the unassigned
            // declaration is allowed and each Add stores a copy.
            KRFTuple member;


            // Convert each kit to a Tuple and add to the list
            foreach (KitProperties kit in knownKits.Values)
            {
                member.KitType  =           kit.KitType;
                member.KitName  =           kit.KitName;
                member.GelName  =           kit.GelName;
                member.UsedVolumeML =       kit.UsedML;

                newTupleList.Add(member);
            }
            
            // Next, the Kit Tuple List is processed into a file
            return newTupleList;
        }

        private static bool writeKitStructsToFile(string fileName, List<KRFTuple> kitTuplesToWrite)
        {
            bool successfulWrite = true;

            // Open file and write data to it
            try
            {
                // FileMode.Truncate requires the file to exist already; a missing file throws
                // FileNotFoundException, which is caught below and reported as a failed write.
                using (BinaryWriter fileWriter = new BinaryWriter(new FileStream(fileName, FileMode.Truncate)))
                {
                    foreach (KRFTuple tuple in kitTuplesToWrite)
                    {
                        // Field order here must match the read order in ReadFile: type, kit, gel
                        // as length-prefixed strings, then a four-byte volume.
                        fileWriter.Write(tuple.KitType);
                        fileWriter.Write(tuple.KitName);
                        fileWriter.Write(tuple.GelName);
                        fileWriter.Write(tuple.UsedVolumeML);
                    } // e.o.f. kitList for-each loop
                } // Automatically closed by information in using directive
            }
            catch (IOException ioEx)
            {
                clsLog.ErrorLog("Write KRF", "Exception writing KRF file: " + ioEx.Message);
                successfulWrite = false;
            }

            // Closed with "using" so no other cleanup needed
            return successfulWrite;
        }

    } // end of cls_RALMENEX_KRF Class
}
