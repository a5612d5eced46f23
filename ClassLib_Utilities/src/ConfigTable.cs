/*
 * Keeps application settings in a process-wide name-to-text table, loaded from the ParamsConfig
 * database table the first time any member is used. GetParam converts the stored text by a
 * one-letter type code and adds missing names with their default. UpdateParam changes only that
 * table, so changes reach the database only when WriteParams runs. Failures are logged through
 * clsLog and shown in a message box instead of being thrown, and the flag pairs at the end store
 * booleans as the text "t" or "f".
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    public static class ConfigTable
    {
        private const string ExceptionCode = "Exception";

        /// <summary>
        /// Keyed by trimmed parameter name with trimmed text values; only ReadParams and
        /// WriteParams touch the database.
        /// </summary>
        static private Hashtable confgTable;

        //configuration parameter table
        static ConfigTable()
        {
            // Created before ReadParams so the load has a table to fill; if the load fails it
            // stays empty and GetParam returns defaults.
            confgTable = new Hashtable();
            ReadParams();
        }

        //read parameters from the database to the local hashtable
        public static void ReadParams()
        {
            string procName = "ConfigTable:ReadParams";

            try
            {
                ClassLib_Utilities.SysLogTableAdapters.ParamsConfigTableAdapter ta = new ClassLib_Utilities.SysLogTableAdapters.ParamsConfigTableAdapter();
                // GetData runs as the query is built, so a failing read throws before the Clear
                // below and the previous cache is kept.
                var rows = from p in ta.GetData() orderby p.ParamName select p;

                confgTable.Clear();

                foreach (var row in rows)
                {
                    try
                    {
                        // Add throws on a name already present, so when two rows trim to the same
                        // name the first in name order wins; any failing row is skipped alone.
                        confgTable.Add(row.ParamName.Trim(), row.txtValue.Trim());
                    }
                    catch { continue; }
                }
            }
            catch (Exception err)
            {
                clsLog.ErrorLog(ExceptionCode, procName + ", " + err.Message);
                MessageBox.Show(procName + ": " + err.Message, "Exception Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //Write parameters from the hashtable back to the database
        public static void WriteParams()
        {
            string procName = "ConfigTable:WriteParams";

            try
            {
                // An exception stops the loop, leaving earlier entries already written; Hashtable
                // order is not defined, so which ones were written is not predictable.
                foreach (DictionaryEntry de in confgTable)
                {
                    SysLog.ParamsConfigRow row = null;

                    ClassLib_Utilities.SysLogTableAdapters.ParamsConfigTableAdapter ta = new ClassLib_Utilities.SysLogTableAdapters.ParamsConfigTableAdapter();
                    var rows = from p in ta.GetData() orderby p.ParamName select p;

                    var vResult = from p in rows where p.ParamName == de.Key.ToString() select p;

                    if (vResult.Count() > 0)
                    {
                        row = vResult.First();

                        row.txtValue = de.Value.ToString().Trim();
                        ta.Update(row);
                    }
                    else //Need to add row
                    {
                        ta.Insert(de.Key.ToString().Trim(), de.Value.ToString().Trim(), "T");
                    }
                }
            }
            catch (Exception err)
            {
                clsLog.ErrorLog(ExceptionCode, procName + ", " + err.Message);
                MessageBox.Show(procName + ": " + err.Message, "Exception Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //Update parameter in hashtable
        public static void UpdateParam(string Name, object Val, char valType)
        {
            string procName = "ConfigTable:UpdateParam";

            // Val is cached as text, so a char 't' becomes "t".
            if (confgTable.ContainsKey(Name))
            {
                confgTable[Name] = Val.ToString();
                return;
            }

            try
            {
                confgTable.Add(Name, Val.ToString());
            }
            catch (Exception err)
            {
                clsLog.ErrorLog(ExceptionCode, procName + ", " + err.Message);
                MessageBox.Show(procName + ": " + err.Message, "Exception Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //Get parameter from hashtable
        public static object GetParam(string Name, object DefaultVal, char valType)
        {
            // Type letters are case-insensitive: L gives int, D or F double, S or T trimmed text.
            // A missing name is cached with DefaultVal's text and DefaultVal is returned
            // unconverted; e.g. GetParam("x", 5, 'L') first returns 5 and caches "5", later calls
            // parse "5" to 5. A failed conversion or unknown letter is logged, shown, and
            // DefaultVal returned.
            string procName = "ConfigTable:GetParam";

            string S = DefaultVal.ToString();
            object retVal = DefaultVal;
            bool exists = true;

            if (confgTable.ContainsKey(Name))
            {
                S = confgTable[Name].ToString();
            }
            else
            {
                try
                {
                    exists = false;
                    confgTable.Add(Name, DefaultVal.ToString());
                }
                catch { }
            }

            if (exists == true)
            {
                try
                {
                    switch (valType.ToString().ToUpper())
                    {
                        case "L":
                            retVal = Convert.ToInt32(S.Trim());
                            break;
                        case "D":
                        case "F":
                            retVal = Convert.ToDouble(S.Trim());
                            break;
                        case "S":
                        case "T":
                            retVal = S.Trim();
                            break;
                        default:
                            throw new Exception("Illegal parameter type");
                    }
                }
                catch (Exception err)
                {
                    clsLog.ErrorLog(ExceptionCode, procName + ", " + err.Message);
                    MessageBox.Show(procName + ": " + err.Message, "Invalid Config Parameter", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    retVal = DefaultVal;
                }
            }
            return retVal;
        }

        public static bool GetConsumableBarcodingSetting()
        {
            // Only the exact text "t" is true; "T", "true" or a missing name (char default 'f',
            // text "f") give false.
            if (GetParam("consumableBarcoding", 'f', 'T').ToString() == "t") return true;
            return false;
        }

        public static void SetConsumableBarcodingSetting(bool activate)
        {
            if(activate)
            {
                UpdateParam("consumableBarcoding", 't', 'T');
                return;
            }
            UpdateParam("consumableBarcoding", 'f', 'T');
        }

        public static bool GetForceFullConditioningSetting()
        {
            if (GetParam("forceFC", "f", 'T').ToString() == "t") return true;
            return false;
        }

        public static void SetForceFullConditioningSetting(bool activate)
        {
            if (activate)
            {
                UpdateParam("forceFC", "t", 'T');
                return;
            }
            UpdateParam("forceFC", "f", 'T');
        }
    }
}
