using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;              // To show message boxes

namespace ClassLib_Utilities
{
    /// <summary>
    /// Standard reference Xml file (krf) of Kit properties accessible to application
    /// </summary> 
    public class KitProperties
    {
        public string KitType { get; set; }	    // 2 characters in length
        public string LotNumber { get; set; }	// 8 characters in length
        public string Serial { get; set; }	    // 5 characters in length
        public int UsedML { get; set; }			// Volume per kit
        public string Barcode { get; set; }		// the entire 16 characters of the 2d barcode
        public string KitName { get; set; }     // If available, this is a friendly name for the kit
        public string GelName { get; set; }     // If available, this is a friendly name for the gel
    }

    /// <summary>
    /// Provides methods for adding or updating barcodes in the kit database
    /// </summary>
    public class clsBarcodeProcessor
    {
        /// <summary>
        /// DEBUG flag
        /// </summary>
        public static bool DEBUG_ON = false;    
        
        /// <summary>
        /// tbl_Kit_ID                  : Name of the table containing kit barcodes
        /// </summary>
        private static readonly String KIT_ID_TABLE_key = "tbl_Kit_ID";
        /// <summary>
        /// Length of a valid 2D barcode.  User can enter other barcodes.
        /// </summary>
        private static readonly int VALID_BARCODE_LENGTH = 16;
        /// <summary>
        /// A 15-character barcode is accepted only when it also starts with an unlimited-use
        /// prefix. It never goes through the checksum.
        /// </summary>
        private static readonly int WATER_BARCODE_LENGTH = 15;
        /// <summary>
        /// Length of the KitType string in a valid 2D barcode
        /// </summary>
        private static readonly int VALID_KID_TYPE_LENGTH = 2;
        /// <summary>
        /// Length of the Lot Number string in a valid 2D barcode
        /// </summary>
        private static readonly int VALID_LOT_NUMBER_LENGTH = 8;
        /// <summary>
        /// Length of the Serial Number string in a valid 2D barcode
        /// </summary>
        private static readonly int VALID_SERIAL_LENGTH = 5;

        /// <summary>
        /// Adds a barcode to the barcode table or updates its used volume
        /// </summary>
        /// <param name="barcode">Barcode as read by aHand</param>
        /// <param name="ml">Volume in milliliters to add to the barcode's used volume</param>
        /// <returns>Enum value indicating the outcome of the attempt to update the barcode table</returns>
        public static BarcodeOutcome UpdateOrInsertBarcode(String barcode, int ml)
        {
            // This value stays unchanged only if none of the volume branches below is taken.
            BarcodeOutcome status = BarcodeOutcome.DEFAULT_FAIL;
            try
            {
                // Barcodes that fail the checks never reach the database and return
                // INVALID_BARCODE.
                if (SanityCheckBarcode(barcode))
                {
                    String connectionString = CurrentUser.ConnectionString;
                    using (System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection(connectionString))
                    {
                        using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(conn))
                        {
                            // The lookup below goes through its own table adapter, not this
                            // connection.
                            command.Connection.Open();

                            // -1 means no row was found for this barcode, or the lookup threw.
                            // Either way it leads to an insert.
                            int currVolumeUsed = Get_ml_usedByBarcode(barcode);
                            //Accident Handler's tip can hold 1.5 x tray volume
                            KitProperties props = GetBarcodeElements(barcode);
                            // Example: a kit volume of 10 ml allows up to 15 ml used in total.
                            float MAX_ALLOWED_VOLUME_USED = 1.5f * GetKitVolume(props.KitType);

                            // The first sighting stores ml as the starting volume. The maximum is
                            // only checked on later updates.
                            if (currVolumeUsed == -1) // The barcode has not been seen before - create a new database entry for it
                            {
                                command.CommandText = CreateSQLString_InsertNewBarcode(barcode, ml);
                                // A 15-character barcode leaves LotNumber, Serial and Barcode
                                // null, so empty strings are stored for them.
                                command.Parameters.AddWithValue("@KitType", props.KitType ?? "");
                                command.Parameters.AddWithValue("@LotNumber", props.LotNumber ?? "");
                                command.Parameters.AddWithValue("@Serial", props.Serial ?? "");
                                command.Parameters.AddWithValue("@Barcode", props.Barcode ?? "");
                                command.ExecuteNonQuery();
                                status = BarcodeOutcome.NEW_BARCODE;	// Return status
                            }
                            else if (currVolumeUsed + ml <= MAX_ALLOWED_VOLUME_USED) // The barcode has been seen before, check that the volume meets requirements
                            {
                                command.CommandText = CreateSQLString_AddOrSubtractConsumedVolume(barcode, ml);
                                command.Parameters.AddWithValue("@barcode", barcode);
                                command.ExecuteNonQuery();
                                status = BarcodeOutcome.KNOWN_BARCODE;	// Return status
                            }
                            else if (currVolumeUsed >= MAX_ALLOWED_VOLUME_USED)
                            {
                                // Volume is too great - no more ML allowed to be added to this barcode already of the MAX value in the database
                                status = BarcodeOutcome.EXPIRED_BARCODE; // Return status
                            }
                            else if (currVolumeUsed < MAX_ALLOWED_VOLUME_USED && currVolumeUsed + ml > MAX_ALLOWED_VOLUME_USED)
                            {
                                // Too much volume is being added: only add 1 more well to full rack or 4 more wells
                                status = BarcodeOutcome.KNOWN_BARCODE_TOO_MUCH_VOLUME_ADDED; // Return status
                            }
                            else // This case should not ever evaluate
                            {
                                MessageBox.Show("");
                            }
                            // The using blocks would also dispose the connection.
                            command.Connection.Close();
                        }
                    }
                }
                else
                    status = BarcodeOutcome.INVALID_BARCODE; //Return status

            }
            catch (Exception ex)
            {
                // Any exception maps to DATABASE_FAIL, including a null barcode and kit reference
                // file errors, not only SQL errors.
                ClassLib_Utilities.clsLog.ErrorLog("Gel Barcode Database", "Could not insert barcode " + barcode + " into the database: " + ex.ToString() );
                status = BarcodeOutcome.DATABASE_FAIL; // Return status
            }

            return status;
        }

        /// <summary>
        /// Formerly removed the barcode table from the database
        /// 
        /// *** This method is no longer used.  Barcode Table is a fixed requirement of the program. ***
        /// 
        /// </summary>
        /// <returns>Always returns true</returns>
        public static bool DeleteBarcodeDatabaseTable()
        {
            return true;
        }

        /// <summary>
        /// Returns the accumulated volume used of this barcode
        /// </summary>
        /// <param name="barcode">Barcode to look up in the kit database table</param>
        /// <returns></returns>
        public static int Get_ml_usedByBarcode(String barcode)
        {
            // UpdateOrInsertBarcode relies on -1 as the "not found" marker to choose an insert.
            int result = -1;
            
            // Look-up the barcode in the table of kit barcodes and return its entry, if it exists
            // If the table is not found, log an event
            try
            {
                // This fetches every row of the table and filters in memory on an exact barcode
                // match.
                SysLog.tbl_Kit_IDRow[] resultSet =  (new ClassLib_Utilities.SysLogTableAdapters.tbl_Kit_IDTableAdapter()).
                                                                    GetData().
                                                                        Where(kit => kit.barcode == barcode).
                                                                            ToArray();
                if (DEBUG_ON)
                {
                    foreach (SysLog.tbl_Kit_IDRow row in resultSet)
                        MessageBox.Show("KitType: " + row.KitType + " Serial: " + row.Serial + " UsedVolume: " + row.UsedML);
                }

                // Only the first matching row's volume is used.
                if( resultSet.Length > 0 )
                    result = resultSet[0].UsedML;
            }
            catch (Exception)
            {
                clsLog.EventLog("Gel Barcode Database", "Barcode table not found.  Creating new barcode table.");
                String query = "CREATE TABLE " + KIT_ID_TABLE_key + 
                    "( KitType nchar(" + VALID_KID_TYPE_LENGTH + ") NOT NULL, " + 
                    "LotNumber nchar(" + VALID_LOT_NUMBER_LENGTH + ") NOT NULL," +
                    "Serial nchar(" + VALID_SERIAL_LENGTH + ") NOT NULL, " +
                    "UsedML int NOT NULL, " +
                    "barcode nchar(" + VALID_BARCODE_LENGTH + ") PRIMARY KEY)";
            }

            return result;
        }

        /// <summary>
        /// Gets kit properties from reference xml file (krf)
        /// </summary>
        /// <param name="barcode">kit barcode</param>
        /// <returns>full kit properties</returns>
        public static KitProperties GetKitProperties(string barcode)
        {
            // Returns null for barcodes of 2 characters or fewer, and for kit types absent from
            // the reference file.
            KitProperties properties = null;
            try
            {
                KitProperties kitProps = GetBarcodeElements(barcode);
                if (kitProps != null)
                {
                    String kitTypeCode = kitProps.KitType;
                    // The indexer throws KeyNotFoundException for an unknown kit type, which is
                    // handled below. The reference file is read again on every call.
                    properties = cls_RALMENEX_KRF.ReadFile(cls_RALMENEX_KRF.GetKitReferenceFileName())[kitTypeCode];
                }
            }
            catch (KeyNotFoundException)
            {
                MessageBox.Show("An invalid barcode has been read. Ignore the previous error message and enter a correct barcode.");
            }
            return properties;
        }

        /// <summary>
        /// Adds a kit type to the kit reference file if it is not already known
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="kitType"></param>
        /// <param name="kitName"></param>
        /// <param name="gelName"></param>
        /// <param name="kitVolume"></param>
        /// <returns>Always returns false</returns>
        public static bool WriteKitToFile(String fileName, String kitType, String kitName, String gelName, int kitVolume) 
        {
            bool bResult = true;

            // Read the contents of the kitreference file into memory
            Dictionary<String, KitProperties> knownKits = null;
            
            knownKits = cls_RALMENEX_KRF.ReadFile(fileName);

            if (knownKits == null)
                knownKits = new Dictionary<string, KitProperties>();

            // Add a new KIT entry 
            KitProperties kit = new KitProperties();
            kit.KitType = kitType;
            kit.KitName = kitName;
            kit.GelName = gelName;
            kit.UsedML = kitVolume;

            try
            {
                // Dictionary.Add throws ArgumentException on a duplicate kit type, and that is how
                // an existing kit is detected. A null kitType throws ArgumentNullException, an
                // ArgumentException, and takes the same path. In both cases nothing is written.
                knownKits.Add(kit.KitType, kit);
            }
            catch (ArgumentException)
            {
                // If an argument exception occurs, the Kit type was already known.  Do nothing
                clsLog.EventLog("Kit Reference File", "Kit type is already known.");
                bResult = false;
            }
                
            // Write the updated Kit data to file
            if (bResult)
            {
                cls_RALMENEX_KRF.WriteFile(cls_RALMENEX_KRF.GetKitReferenceFileName(), knownKits);
            }

            return false;
        }

        /// <summary>
        /// Reads in known kits from Klf file.  Returns null if error
        /// </summary>
        /// <param name="kitReferenceFile"></param>
        /// <returns>the kit data structure</returns> 
        private static Dictionary<String, KitProperties> ReadKnownKits(String kitReferenceFile) 
        {
            Dictionary<String, KitProperties> knownKits = null;

            knownKits = cls_RALMENEX_KRF.ReadFile(cls_RALMENEX_KRF.GetKitReferenceFileName());

            if (DEBUG_ON)
            {
                MessageBox.Show(knownKits.Count.ToString());
                string s = "Read krf kit codes: ";
                foreach (KeyValuePair<String, KitProperties> kvp in knownKits)
                {
                    s = s + " " + kvp.Key;
                }
                MessageBox.Show(s);
            }

            return knownKits;

        }
        
        /// <summary>
        /// Performs at least the following checks on a barcode read.  Checks for the following:
        ///  - Barcode that indicates unlimited kits: NA, H2, WA
        ///  - Valid barcode length
        ///  - Correct checksum for the barcode
        ///  - Check that the Kit is a valid type -- i.e., its associated volume is found in the KRF.
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns>Indicates if the barcode passes sanity checks (true indicates passing)</returns>
        public static bool SanityCheckBarcode(string barcode)
        {
            // Example: any 15- or 16-character barcode starting "NA", "H2" or "WA" passes without
            // a checksum or kit lookup.
            bool retVal = false;

            // Check for barcodes that have unlimited uses...this allows verifying program functionality
            // with clean (DI) water and non-standard buffers.
            // HOWEVER, apps should rarely, perhaps never actually, use gel kits in this way.  The appropriate method
            // to test an application on non-standard buffers is to create a valid kit by using the buffer as a sample
            // in the VM.
            if (
                ((VALID_BARCODE_LENGTH == barcode.Length) || (WATER_BARCODE_LENGTH == barcode.Length)) &&
                (BarcodeAllowsUnlimitedUse(barcode))
               )
            {
                retVal = true;
            }
            else if (VALID_BARCODE_LENGTH == barcode.Length &&
                     ChecksumIsCorrect(barcode) )
            {
                // Check that the Kit is a valid type -- i.e., is found in the KRF.
                KitProperties kitProps = GetBarcodeElements(barcode);
                // This is -1 when the kit type is absent. A volume of 0 is rejected as well.
                int kitVolume = GetKitVolume(kitProps.KitType);
                if (0 < kitVolume)
                    retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Tells us if this barcode is allowed or banned for running separations
        /// </summary>
        /// <param name="barcode"></param> <returns></returns>
        public static bool BarcodeCannotRunSeparations(String barcode)
        {
            // The barred barcodes are exactly the unlimited-use ones, so both methods apply the
            // same test.
            return BarcodeAllowsUnlimitedUse(barcode);
        }

        /// <summary>
        /// Tells us if this barcode is allowed unlimited uses
        /// </summary>
        /// <param name="barcode">The barcode read</param>
        /// <returns>True if the barcode is allowed unlimited uses</returns>
        public static bool BarcodeAllowsUnlimitedUse(String barcode)
        {
            // The prefix match ignores case, so "na", "h2" and "wa" also qualify.
            return (((barcode.Length == VALID_BARCODE_LENGTH) || (barcode.Length == WATER_BARCODE_LENGTH)) && 
                ( 
                (barcode.StartsWith("NA", true, System.Globalization.CultureInfo.CurrentCulture)) ||
                (barcode.StartsWith("H2", true, System.Globalization.CultureInfo.CurrentCulture)) ||
                (barcode.StartsWith("WA", true, System.Globalization.CultureInfo.CurrentCulture))
                )
            );
        }

        /// <summary>
        /// Computes the checksum for a barcode
        /// 
        /// Since the bar code chip contains digit bit errors we use a pseudo checksum to insur the integrity of the data read.
        /// The technique is simple: We sum the binary value of all the characters in the bar code and then modulus that sum by 16.
        /// The resulting sum is place at the end of the data as a hexadecimal number.
        /// When we scan the bar code we take its data substring to rebuild the pseudo checksum to verify if its value
        /// is identical to the value stored at the end of the bar code. If there is a bit error in the digits, the
        /// pseudo checksum should not be equal to the value stored, thus invalidating the reading.
        /// </summary>
        /// <param name="barcodeData">The barcode without its closing checksum character</param>
        /// <returns>A checsum</returns>
        public static string ComputeChecksum(String barcodeData)
        {
            // Only 15-character data gets a checksum. "-1" is two characters, so it can never
            // equal a single closing character.
            if (barcodeData.Length != VALID_BARCODE_LENGTH - 1)
                return "-1";
            
            int sum = 0;
            foreach (char ch in barcodeData)
            {
                // This adds the UTF-16 code unit values. Fifteen of them cannot overflow an int.
                sum += ch;
            }
            // Example: a sum of 1234 gives 1234 % 16 = 2, returned as "2". A sum of 31 gives "F".
            // X formats in upper case, so a lower-case final hex letter fails the match.
            sum %= 16;

            // Return the hex value of the checksum...
            return String.Format("{0:X}", sum);
        }

        /// <summary>
        /// Returns the volume associated with this kit type by looking up the kit in the 
        /// kit reference file.  Assumes that kitTypeCode has already been validated for formatting.
        /// </summary>
        /// <param name="KitTypeCode"></param>
        /// <returns>Kit volume or -1 indicating that the kit the kitTypeCode was not found</returns>
        private static int GetKitVolume(string KitTypeCode)
        {
            // -1 means the kit type is not in the reference file, which is read again on every
            // call.
            int kitVolume = -1;
           
            // Grab the kit properties from the krf file
            KitProperties data = null;
            if( cls_RALMENEX_KRF.ReadFile(cls_RALMENEX_KRF.GetKitReferenceFileName()).TryGetValue(KitTypeCode, out data) )
                kitVolume = (int)data.UsedML;

            return kitVolume;
        }

        /// <summary>
        /// Creates an SQL string to insert a new barcode into the database
        /// </summary>
        /// <param name="barcode">The 2D barcode of the kit type, as read by the instrument or entered by the user</param>
        /// <param name="ml">The volume to add to the kit</param>
        /// <returns></returns>
        private static String CreateSQLString_InsertNewBarcode(String barcode, int ml)
        {
            KitProperties kitInfo = null;
            String retVal = null;

            kitInfo = GetBarcodeElements(barcode);
            // Returns null and logs an error for a negative ml or a barcode of 2 characters or
            // fewer.
            if (kitInfo != null && ml >= 0)
            {
                retVal = "INSERT INTO " + KIT_ID_TABLE_key + " VALUES (" +
                    "@KitType, " +
                    "@LotNumber, " +
                    "@Serial," +
                    ml + ", " +                   // Volume = value of input parameter, ml
                    "@Barcode)";     // The full barcode is contained in kitInfo for any insertion/updates

                if (DEBUG_ON)
                {
                    MessageBox.Show(retVal);
                }
            }
            else
            {
                clsLog.ErrorLog("Gel Barcode Database", "Invalid barcode and/or volume specified: " + 
                    barcode + " " + ml + " ml.");
            }

            return retVal;
        }

        /// <summary>
        /// Creates an SQL string to add or subtract volume from an existing barcode
        /// </summary>
        /// <param name="barcode">The 2D barcode of the kit type, as read by the instrument or entered by the user</param>
        /// <param name="ml">The volume to add to the kit</param>
        /// <returns></returns>
        private static String CreateSQLString_AddOrSubtractConsumedVolume(String barcode, int ml)
        {
            KitProperties kitInfo = null;
            String retVal = null;

            kitInfo = GetBarcodeElements(barcode);
            if (kitInfo != null)
            {
                // A negative ml lowers the stored volume.
                retVal = "UPDATE " + KIT_ID_TABLE_key +
                            " SET UsedML = UsedML + " + ml + 
                            " WHERE barcode = @barcode";

                if (DEBUG_ON)
                {
                    MessageBox.Show(retVal);
                }
            }
            else
            {
                clsLog.ErrorLog("Gel Barcode Database", "Invalid barcode and/or volume specified: " +
                    barcode + " " + ml + " ml.");
            }

            return retVal;
        }

        /// <summary>
        /// Reads the component elements of a barcode
        /// </summary>
        /// <param name="barcode">Barcode entered by user</param>
        /// <returns>Array of the 2D barcode's components, or null if the barcode is invalid</returns>
        private static KitProperties GetBarcodeElements(String barcode)
        {
            KitProperties props = null;
            // Barcodes of 2 characters or fewer give null. Lengths 3 to 15 fill in only KitType.
            if( barcode.Length > 2 )
            {
                props = new KitProperties();
                props.KitType = barcode.Substring(0, 2);
            }

            // 16-character layout: 2 for kit type, 8 for lot, 5 for serial and 1 for checksum (2 +
            // 8 + 5 + 1 = 16).
            if( barcode.Length == VALID_BARCODE_LENGTH )
            {
                props.LotNumber = barcode.Substring(2, 8);
                props.Serial = barcode.Substring(10, 5);
                props.Barcode = barcode;
            }

            return props;
        }

        // Check the single-character checksum on the end of the ID against the rest of the barcode
        // If correct, then the barcode was read correctly
        private static bool ChecksumIsCorrect(String barcode)
        {
            // Only 16-character barcodes carry a checksum, so any other length fails here.
            if (barcode.Length != VALID_BARCODE_LENGTH)
                return false;

            //Grab the first 15 characters for checksum computation
            String testString = barcode.Substring(0, barcode.Length - 1);

            //Grab the last character for comparison  to computed checksum
            String closingCheckSum = barcode.Substring(barcode.Length - 1);

            //Determine computed checksum of test string
            String calculatedString = ComputeChecksum(testString);

            //Do they match?
            if (closingCheckSum == calculatedString)
                return true;
            else
                return false;
        }
    }
}
