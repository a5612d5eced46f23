#pragma warning disable 1591

namespace ClassLib_Utilities.SysLogTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class EventLogTableAdapter : global::System.ComponentModel.Component {
        
        private global::System.Data.SQLite.SQLiteDataAdapter _adapter;
        
        private global::System.Data.SQLite.SQLiteConnection _connection;
        
        private global::System.Data.SQLite.SQLiteTransaction _transaction;
        private global::System.Data.SQLite.SQLiteCommand[] _commandCollection;

        private bool _clearBeforeFill;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public EventLogTableAdapter() {
            this.ClearBeforeFill = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::System.Data.SQLite.SQLiteDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::System.Data.SQLite.SQLiteConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((global::System.Data.SQLite.SQLiteCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::System.Data.SQLite.SQLiteTransaction Transaction {
            get {
                return this._transaction;
            }
            set {
                this._transaction = value;
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.DeleteCommand != null))) {
                    this.Adapter.DeleteCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.InsertCommand != null))) {
                    this.Adapter.InsertCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.UpdateCommand != null))) {
                    this.Adapter.UpdateCommand.Transaction = this._transaction;
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::System.Data.SQLite.SQLiteCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            this._adapter = new global::System.Data.SQLite.SQLiteDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "EventLog";
            tableMapping.ColumnMappings.Add("AutoKey", "AutoKey");
            tableMapping.ColumnMappings.Add("UserName", "UserName");
            tableMapping.ColumnMappings.Add("ComputerName", "ComputerName");
            tableMapping.ColumnMappings.Add("EventDate", "EventDate");
            tableMapping.ColumnMappings.Add("Action", "Action");
            tableMapping.ColumnMappings.Add("Description", "Description");
            tableMapping.ColumnMappings.Add("MethodID", "MethodID");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DELETE FROM [main].[sqlite_default_schema].[EventLog] WHERE (([AutoKey] = @Origin"+
                "al_AutoKey) AND ((@IsNull_UserName = 1 AND [UserName] IS NULL) OR ([UserName] = "+
                "@Original_UserName)) AND ((@IsNull_ComputerName = 1 AND [ComputerName] IS NULL)" +
                " OR ([ComputerName] = @Original_ComputerName)) AND ((@IsNull_EventDate = 1 AND "+
                "[EventDate] IS NULL) OR ([EventDate] = @Original_EventDate)) AND ((@IsNull_Actio"+
                "n = 1 AND [Action] IS NULL) OR ([Action] = @Original_Action)) AND ((@IsNull_Desc"+
                "ription = 1 AND [Description] IS NULL) OR ([Description] = @Original_Descriptio"+
                "n)) AND ([MethodID] = @Original_MethodID))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter p;
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Original_AutoKey";
            p.DbType = System.Data.DbType.Int64;
            p.DbType = System.Data.DbType.Int64;
            p.SourceColumn = "AutoKey";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@IsNull_UserName";
            p.DbType = System.Data.DbType.Int32;
            p.DbType = System.Data.DbType.Int32;
            p.SourceColumn = "UserName";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            p.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Original_UserName";
            p.DbType = System.Data.DbType.StringFixedLength;
            p.DbType = System.Data.DbType.StringFixedLength;
            p.SourceColumn = "UserName";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@IsNull_ComputerName";
            p.DbType = System.Data.DbType.Int32;
            p.DbType = System.Data.DbType.Int32;
            p.SourceColumn = "ComputerName";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            p.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Original_ComputerName";
            p.DbType = System.Data.DbType.StringFixedLength;
            p.DbType = System.Data.DbType.StringFixedLength;
            p.SourceColumn = "ComputerName";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@IsNull_EventDate";
            p.DbType = System.Data.DbType.Int32;
            p.DbType = System.Data.DbType.Int32;
            p.SourceColumn = "EventDate";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            p.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Original_EventDate";
            p.DbType = System.Data.DbType.DateTime;
            p.DbType = System.Data.DbType.DateTime;
            p.SourceColumn = "EventDate";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@IsNull_Action";
            p.DbType = System.Data.DbType.Int32;
            p.DbType = System.Data.DbType.Int32;
            p.SourceColumn = "Action";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            p.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Original_Action";
            p.DbType = System.Data.DbType.StringFixedLength;
            p.DbType = System.Data.DbType.StringFixedLength;
            p.SourceColumn = "Action";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@IsNull_Description";
            p.DbType = System.Data.DbType.Int32;
            p.DbType = System.Data.DbType.Int32;
            p.SourceColumn = "Description";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            p.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Original_Description";
            p.DbType = System.Data.DbType.StringFixedLength;
            p.DbType = System.Data.DbType.StringFixedLength;
            p.SourceColumn = "Description";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Original_MethodID";
            p.DbType = System.Data.DbType.Int32;
            p.DbType = System.Data.DbType.Int32;
            p.SourceColumn = "MethodID";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(p);
            this._adapter.InsertCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "INSERT INTO [main].[sqlite_default_schema].[EventLog] ([UserName], [ComputerName]" +
                ", [EventDate], [Action], [Description], [MethodID]) VALUES (@UserName, @Computer" +
                "Name, @EventDate, @Action, @Description, @MethodID)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@UserName";
            p.DbType = System.Data.DbType.StringFixedLength;
            p.DbType = System.Data.DbType.StringFixedLength;
            p.SourceColumn = "UserName";
            this._adapter.InsertCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@ComputerName";
            p.DbType = System.Data.DbType.StringFixedLength;
            p.DbType = System.Data.DbType.StringFixedLength;
            p.SourceColumn = "ComputerName";
            this._adapter.InsertCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@EventDate";
            p.DbType = System.Data.DbType.DateTime;
            p.DbType = System.Data.DbType.DateTime;
            p.SourceColumn = "EventDate";
            this._adapter.InsertCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Action";
            p.DbType = System.Data.DbType.StringFixedLength;
            p.DbType = System.Data.DbType.StringFixedLength;
            p.SourceColumn = "Action";
            this._adapter.InsertCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Description";
            p.DbType = System.Data.DbType.StringFixedLength;
            p.DbType = System.Data.DbType.StringFixedLength;
            p.SourceColumn = "Description";
            this._adapter.InsertCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@MethodID";
            p.DbType = System.Data.DbType.Int32;
            p.DbType = System.Data.DbType.Int32;
            p.SourceColumn = "MethodID";
            this._adapter.InsertCommand.Parameters.Add(p);
            this._adapter.UpdateCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = @"UPDATE [main].[sqlite_default_schema].[EventLog] SET [UserName] = @UserName, [ComputerName] = @ComputerName, [EventDate] = @EventDate, [Action] = @Action, [Description] = @Description, [MethodID] = @MethodID WHERE (([AutoKey] = @Original_AutoKey) AND ((@IsNull_UserName = 1 AND [UserName] IS NULL) OR ([UserName] = @Original_UserName)) AND ((@IsNull_ComputerName = 1 AND [ComputerName] IS NULL) OR ([ComputerName] = @Original_ComputerName)) AND ((@IsNull_EventDate = 1 AND [EventDate] IS NULL) OR ([EventDate] = @Original_EventDate)) AND ((@IsNull_Action = 1 AND [Action] IS NULL) OR ([Action] = @Original_Action)) AND ((@IsNull_Description = 1 AND [Description] IS NULL) OR ([Description] = @Original_Description)) AND ([MethodID] = @Original_MethodID))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@UserName";
            p.DbType = System.Data.DbType.StringFixedLength;
            p.DbType = System.Data.DbType.StringFixedLength;
            p.SourceColumn = "UserName";
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@ComputerName";
            p.DbType = System.Data.DbType.StringFixedLength;
            p.DbType = System.Data.DbType.StringFixedLength;
            p.SourceColumn = "ComputerName";
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@EventDate";
            p.DbType = System.Data.DbType.DateTime;
            p.DbType = System.Data.DbType.DateTime;
            p.SourceColumn = "EventDate";
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Action";
            p.DbType = System.Data.DbType.StringFixedLength;
            p.DbType = System.Data.DbType.StringFixedLength;
            p.SourceColumn = "Action";
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Description";
            p.DbType = System.Data.DbType.StringFixedLength;
            p.DbType = System.Data.DbType.StringFixedLength;
            p.SourceColumn = "Description";
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@MethodID";
            p.DbType = System.Data.DbType.Int32;
            p.DbType = System.Data.DbType.Int32;
            p.SourceColumn = "MethodID";
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Original_AutoKey";
            p.DbType = System.Data.DbType.Int64;
            p.DbType = System.Data.DbType.Int64;
            p.SourceColumn = "AutoKey";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@IsNull_UserName";
            p.DbType = System.Data.DbType.Int32;
            p.DbType = System.Data.DbType.Int32;
            p.SourceColumn = "UserName";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            p.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Original_UserName";
            p.DbType = System.Data.DbType.StringFixedLength;
            p.DbType = System.Data.DbType.StringFixedLength;
            p.SourceColumn = "UserName";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@IsNull_ComputerName";
            p.DbType = System.Data.DbType.Int32;
            p.DbType = System.Data.DbType.Int32;
            p.SourceColumn = "ComputerName";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            p.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Original_ComputerName";
            p.DbType = System.Data.DbType.StringFixedLength;
            p.DbType = System.Data.DbType.StringFixedLength;
            p.SourceColumn = "ComputerName";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@IsNull_EventDate";
            p.DbType = System.Data.DbType.Int32;
            p.DbType = System.Data.DbType.Int32;
            p.SourceColumn = "EventDate";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            p.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Original_EventDate";
            p.DbType = System.Data.DbType.DateTime;
            p.DbType = System.Data.DbType.DateTime;
            p.SourceColumn = "EventDate";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@IsNull_Action";
            p.DbType = System.Data.DbType.Int32;
            p.DbType = System.Data.DbType.Int32;
            p.SourceColumn = "Action";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            p.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Original_Action";
            p.DbType = System.Data.DbType.StringFixedLength;
            p.DbType = System.Data.DbType.StringFixedLength;
            p.SourceColumn = "Action";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@IsNull_Description";
            p.DbType = System.Data.DbType.Int32;
            p.DbType = System.Data.DbType.Int32;
            p.SourceColumn = "Description";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            p.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Original_Description";
            p.DbType = System.Data.DbType.StringFixedLength;
            p.DbType = System.Data.DbType.StringFixedLength;
            p.SourceColumn = "Description";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(p);
            p = new global::System.Data.SQLite.SQLiteParameter();
            p.ParameterName = "@Original_MethodID";
            p.DbType = System.Data.DbType.Int32;
            p.DbType = System.Data.DbType.Int32;
            p.SourceColumn = "MethodID";
            p.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(p);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::System.Data.SQLite.SQLiteConnection();
            this._connection.ConnectionString = ("data source=" 
                        + (global::System.IO.Path.GetDirectoryName(global::System.Reflection.Assembly.GetExecutingAssembly().Location) 
                        + ("" + (global::System.IO.Path.DirectorySeparatorChar + "SysLog.db3;Password=" + Properties.Resources.DatabasePassword))));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::System.Data.SQLite.SQLiteCommand[1];
            this._commandCollection[0] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SELECT [AutoKey], [UserName], [ComputerName], [EventDate], [Action], [Description" +
                "], [MethodID] FROM [EventLog]";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(SysLog.EventLogDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual SysLog.EventLogDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            SysLog.EventLogDataTable dataTable = new SysLog.EventLogDataTable();
            try {
                this.Adapter.Fill(dataTable);
            }
            catch (global::System.Data.ConstraintException) {
            }
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(SysLog.EventLogDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(SysLog dataSet) {
            return this.Adapter.Update(dataSet, "EventLog");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(long Original_AutoKey, string Original_UserName, string Original_ComputerName, System.Nullable<System.DateTime> Original_EventDate, string Original_Action, string Original_Description, System.Nullable<int> Original_MethodID) {
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((long)(Original_AutoKey));
            if ((Original_UserName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((string)(Original_UserName));
            }
            if ((Original_ComputerName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((string)(Original_ComputerName));
            }
            if ((Original_EventDate.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = ((System.DateTime)(Original_EventDate.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            if ((Original_Action == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[7])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[7])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[8])).Value = ((string)(Original_Action));
            }
            if ((Original_Description == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[9])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[9])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[10])).Value = ((string)(Original_Description));
            }
            if ((Original_MethodID.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[11])).Value = ((int)(Original_MethodID.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string UserName, string ComputerName, System.Nullable<System.DateTime> EventDate, string Action, string Description, System.Nullable<int> MethodID) {
            if ((UserName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((string)(UserName));
            }
            if ((ComputerName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(ComputerName));
            }
            if ((EventDate.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((System.DateTime)(EventDate.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            if ((Action == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((string)(Action));
            }
            if ((Description == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((string)(Description));
            }
            if ((MethodID.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((int)(MethodID.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string UserName, string ComputerName, System.Nullable<System.DateTime> EventDate, string Action, string Description, System.Nullable<int> MethodID, long Original_AutoKey, string Original_UserName, string Original_ComputerName, System.Nullable<System.DateTime> Original_EventDate, string Original_Action, string Original_Description, System.Nullable<int> Original_MethodID) {
            if ((UserName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((string)(UserName));
            }
            if ((ComputerName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((string)(ComputerName));
            }
            if ((EventDate.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((System.DateTime)(EventDate.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            if ((Action == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((string)(Action));
            }
            if ((Description == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((string)(Description));
            }
            if ((MethodID.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((int)(MethodID.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((long)(Original_AutoKey));
            if ((Original_UserName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((string)(Original_UserName));
            }
            if ((Original_ComputerName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((string)(Original_ComputerName));
            }
            if ((Original_EventDate.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((System.DateTime)(Original_EventDate.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            if ((Original_Action == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = ((string)(Original_Action));
            }
            if ((Original_Description == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = ((string)(Original_Description));
            }
            if ((Original_MethodID.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = ((int)(Original_MethodID.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}

#pragma warning restore 1591
