using System;
using System.Data;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Typed DataSet of the SysLog.db3 database: the error and event logs, the users, the
    /// configuration parameters and the kit barcodes. The table adapters in SysLogTableAdapters
    /// fill and save these tables.
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public partial class SysLog : DataSet
    {
        private readonly ErrorLogDataTable tableErrorLog = new ErrorLogDataTable();
        private readonly EventLogDataTable tableEventLog = new EventLogDataTable();
        private readonly UsersDataTable tableUsers = new UsersDataTable();
        private readonly ParamsConfigDataTable tableParamsConfig = new ParamsConfigDataTable();
        private readonly tbl_Kit_IDDataTable tabletbl_Kit_ID = new tbl_Kit_IDDataTable();

        public SysLog()
        {
            DataSetName = "SysLog";
            Tables.AddRange(new DataTable[] { tableErrorLog, tableEventLog, tableUsers, tableParamsConfig, tabletbl_Kit_ID });
        }

        public UsersDataTable Users { get { return tableUsers; } }

        /// <summary>
        /// Common part of the typed tables: the columns by name and type, and the row type.
        /// </summary>
        public abstract class SysLogDataTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            protected SysLogDataTable(string tableName, params object[] columns)
            {
                TableName = tableName;
                for (int i = 0; i < columns.Length; i += 2)
                {
                    Columns.Add((string)columns[i], (Type)columns[i + 1]);
                }
            }

            protected override Type GetRowType()
            {
                return typeof(TRow);
            }
        }

        public class ErrorLogDataTable : SysLogDataTable<ErrorLogRow>
        {
            public ErrorLogDataTable() : base("ErrorLog", "AutoKey", typeof(long), "UserName", typeof(string), "ComputerName", typeof(string),
                "EventDate", typeof(DateTime), "ErrorCode", typeof(string), "Description", typeof(string), "MethodID", typeof(int)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ErrorLogRow(builder); }
        }

        public class EventLogDataTable : SysLogDataTable<EventLogRow>
        {
            public EventLogDataTable() : base("EventLog", "AutoKey", typeof(long), "UserName", typeof(string), "ComputerName", typeof(string),
                "EventDate", typeof(DateTime), "Action", typeof(string), "Description", typeof(string), "MethodID", typeof(int)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new EventLogRow(builder); }
        }

        public class UsersDataTable : SysLogDataTable<UsersRow>
        {
            public UsersDataTable() : base("Users", "UserID", typeof(string), "UserName", typeof(string), "Password", typeof(string),
                "Password1", typeof(string), "Password2", typeof(string), "Password3", typeof(string), "Password4", typeof(string),
                "PasswordDate", typeof(DateTime), "AccessLevel", typeof(int), "Active", typeof(bool), "Email", typeof(string), "Flags", typeof(short)) { }

            public UsersRow NewUsersRow() { return (UsersRow)NewRow(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UsersRow(builder); }
        }

        public class ParamsConfigDataTable : SysLogDataTable<ParamsConfigRow>
        {
            public ParamsConfigDataTable() : base("ParamsConfig", "ParamName", typeof(string), "txtValue", typeof(string), "ParamType", typeof(string)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParamsConfigRow(builder); }
        }

        public class tbl_Kit_IDDataTable : SysLogDataTable<tbl_Kit_IDRow>
        {
            public tbl_Kit_IDDataTable() : base("tbl_Kit_ID", "KitType", typeof(string), "LotNumber", typeof(string), "Serial", typeof(string),
                "UsedML", typeof(int), "barcode", typeof(string)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tbl_Kit_IDRow(builder); }
        }

        // Row properties cast the stored value, so reading a NULL column throws InvalidCastException.
        public class ErrorLogRow : DataRow
        {
            internal ErrorLogRow(DataRowBuilder rb) : base(rb) { }

            public long AutoKey { get { return (long)this["AutoKey"]; } set { this["AutoKey"] = value; } }
            public string UserName { get { return (string)this["UserName"]; } set { this["UserName"] = value; } }
            public string ComputerName { get { return (string)this["ComputerName"]; } set { this["ComputerName"] = value; } }
            public DateTime EventDate { get { return (DateTime)this["EventDate"]; } set { this["EventDate"] = value; } }
            public string ErrorCode { get { return (string)this["ErrorCode"]; } set { this["ErrorCode"] = value; } }
            public string Description { get { return (string)this["Description"]; } set { this["Description"] = value; } }
        }

        public class EventLogRow : DataRow
        {
            internal EventLogRow(DataRowBuilder rb) : base(rb) { }

            public long AutoKey { get { return (long)this["AutoKey"]; } set { this["AutoKey"] = value; } }
            public string UserName { get { return (string)this["UserName"]; } set { this["UserName"] = value; } }
            public string ComputerName { get { return (string)this["ComputerName"]; } set { this["ComputerName"] = value; } }
            public DateTime EventDate { get { return (DateTime)this["EventDate"]; } set { this["EventDate"] = value; } }
            public string Action { get { return (string)this["Action"]; } set { this["Action"] = value; } }
            public string Description { get { return (string)this["Description"]; } set { this["Description"] = value; } }
        }

        public class UsersRow : DataRow
        {
            internal UsersRow(DataRowBuilder rb) : base(rb) { }

            public string UserID { get { return (string)this["UserID"]; } set { this["UserID"] = value; } }
            public string UserName { get { return (string)this["UserName"]; } set { this["UserName"] = value; } }
            public string Password { get { return (string)this["Password"]; } set { this["Password"] = value; } }
            public string Password1 { get { return (string)this["Password1"]; } set { this["Password1"] = value; } }
            public string Password2 { get { return (string)this["Password2"]; } set { this["Password2"] = value; } }
            public string Password3 { get { return (string)this["Password3"]; } set { this["Password3"] = value; } }
            public string Password4 { get { return (string)this["Password4"]; } set { this["Password4"] = value; } }
            public DateTime PasswordDate { get { return (DateTime)this["PasswordDate"]; } set { this["PasswordDate"] = value; } }
            public int AccessLevel { get { return (int)this["AccessLevel"]; } set { this["AccessLevel"] = value; } }
            public bool Active { get { return (bool)this["Active"]; } set { this["Active"] = value; } }
            public string Email { get { return (string)this["Email"]; } set { this["Email"] = value; } }
            public short Flags { get { return (short)this["Flags"]; } set { this["Flags"] = value; } }
        }

        public class ParamsConfigRow : DataRow
        {
            internal ParamsConfigRow(DataRowBuilder rb) : base(rb) { }

            public string ParamName { get { return (string)this["ParamName"]; } set { this["ParamName"] = value; } }
            public string txtValue { get { return (string)this["txtValue"]; } set { this["txtValue"] = value; } }
        }

        public class tbl_Kit_IDRow : DataRow
        {
            internal tbl_Kit_IDRow(DataRowBuilder rb) : base(rb) { }

            public string KitType { get { return (string)this["KitType"]; } set { this["KitType"] = value; } }
            public string Serial { get { return (string)this["Serial"]; } set { this["Serial"] = value; } }
            public int UsedML { get { return (int)this["UsedML"]; } set { this["UsedML"] = value; } }
            public string barcode { get { return (string)this["barcode"]; } set { this["barcode"] = value; } }
        }
    }
}
