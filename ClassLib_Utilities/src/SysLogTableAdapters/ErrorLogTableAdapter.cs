/*
 * Moves rows of an ErrorLog table between a SQLite database file and a SysLog.ErrorLogDataTable.
 * The adapter, the connection and the query command array are each created lazily on first
 * property access. The Init methods read Connection, so every command built so far is bound to one
 * SQLiteConnection. Reads go through the single SELECT in the command array. Writes go one of two
 * ways. DataAdapter.Update picks the INSERT, UPDATE or DELETE command from each row's state. The
 * typed Insert, Update and Delete methods fill those same commands' parameters by position and run
 * them directly, opening the connection only if it was closed and closing it again afterwards.
 */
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
    public class ErrorLogTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// The adapter that holds the table mapping and the INSERT, UPDATE and DELETE commands. It
        /// stays null until the Adapter getter first calls InitAdapter, so the rest of the class
        /// always reaches it through Adapter rather than this field.
        /// </summary>
        private global::System.Data.SQLite.SQLiteDataAdapter _adapter;
        
        /// <summary>
        /// The connection every command is bound to. It stays null until the Connection getter runs
        /// InitConnection or a caller assigns one. Each command takes whatever this field holds at
        /// the moment the command is created, and the Connection setter later retargets them.
        /// </summary>
        private global::System.Data.SQLite.SQLiteConnection _connection;
        
        /// <summary>
        /// The transaction last assigned through Transaction. It is only stored and copied onto the
        /// commands; nothing here begins, commits or rolls it back, so its lifetime belongs to
        /// whoever assigned it.
        /// </summary>
        private global::System.Data.SQLite.SQLiteTransaction _transaction;
        
        /// <summary>
        /// The query commands used by Fill and GetData. InitCommandCollection always builds it with
        /// exactly one SELECT, at index 0.
        /// </summary>
        private global::System.Data.SQLite.SQLiteCommand[] _commandCollection;

        /// <summary>
        /// Backing value for ClearBeforeFill. The constructor sets it to true, so a new instance
        /// replaces a table's rows on Fill unless told otherwise.
        /// </summary>
        private bool _clearBeforeFill;

        /// <summary>
        /// Only sets ClearBeforeFill. No connection, adapter or command exists until one of the
        /// lazy properties is first read, so constructing an instance touches neither the file
        /// system nor the database.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public ErrorLogTableAdapter() {
            this.ClearBeforeFill = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::System.Data.SQLite.SQLiteDataAdapter Adapter {
            // The first read builds the adapter and its three write commands. InitAdapter reads
            // Connection, so this first access also creates the default connection if none has
            // been assigned yet.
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
            // On the first read with nothing assigned, InitConnection builds the default
            // connection string. The connection is only created here, not opened; Fill and the
            // direct write methods open it when they need it.
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            // Stores the new connection first and only then retargets the adapter's write commands
            // and every query command. The order matters. If the adapter or the command array does
            // not exist yet, reading Adapter or CommandCollection here builds them. Their Init
            // methods read Connection, which already returns the new value, so they are created on
            // it rather than on a default connection.
            set {
                this._connection = value;
                // Each write command is retargeted only if the adapter holds one. A command left
                // on the old connection would run outside any transaction opened on the new one.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Null entries are skipped. With the single SELECT that InitCommandCollection
                // builds, the loop runs once.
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
            // Copies the transaction onto every query command and onto each write command that
            // exists, so all statements run inside it. The caller has to pass a transaction begun
            // on the same connection these commands use, which is why Connection is normally
            // assigned first. Assigning null detaches all of them again.
            set {
                this._transaction = value;
                // Unlike the loop in the Connection setter, this loop does not test entries for
                // null. InitCommandCollection always fills index 0, so the single entry is always
                // set.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                // Reading Adapter here also creates the adapter and its commands if they did not
                // exist yet, so a transaction assigned before any other use still reaches the
                // write commands.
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
        
        /// <summary>
        /// Builds the query command array on first read. Like Adapter, this goes through the
        /// Connection getter, so the SELECT is bound to the connection current at that moment.
        /// </summary>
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
        
        /// <summary>
        /// When true, Fill empties the given table before loading, so the table ends up holding
        /// only the rows of this query. When false, the loaded rows are added to the rows already
        /// present. GetData does not read this flag because it always starts from a new table.
        /// </summary>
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
            // Creates the adapter, maps its columns and builds the three write commands. Each
            // command's parameters are added in a fixed order, and the typed Delete, Insert and
            // Update methods below set them by index. Reordering, inserting or removing an Add
            // call here shifts those indexes, and those methods would then write values into the
            // wrong placeholders.
            this._adapter = new System.Data.SQLite.SQLiteDataAdapter();
            // The adapter names the first result set of a fill "Table". This mapping sends that
            // result set, and each same-named column, to the DataSet's ErrorLog table. Renaming a
            // column therefore needs both names changed here.
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "ErrorLog";
            tableMapping.ColumnMappings.Add("AutoKey", "AutoKey");
            tableMapping.ColumnMappings.Add("UserName", "UserName");
            tableMapping.ColumnMappings.Add("ComputerName", "ComputerName");
            tableMapping.ColumnMappings.Add("EventDate", "EventDate");
            tableMapping.ColumnMappings.Add("ErrorCode", "ErrorCode");
            tableMapping.ColumnMappings.Add("Description", "Description");
            tableMapping.ColumnMappings.Add("MethodID", "MethodID");
            this._adapter.TableMappings.Add(tableMapping);
            // The DELETE removes a row only if every column still holds the value the row had when
            // it was loaded; this is optimistic concurrency. Each nullable text or date column
            // gets a pair in the WHERE clause: (@IsNull_X = 1 AND X IS NULL) OR (X = @Original_X).
            // The IS NULL branch is needed because SQL never treats X = NULL as true. AutoKey and
            // MethodID are compared with = alone.
            this._adapter.DeleteCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = @"DELETE FROM [main].[sqlite_default_schema].[ErrorLog] WHERE (([AutoKey] = @Original_AutoKey) AND ((@IsNull_UserName = 1 AND [UserName] IS NULL) OR ([UserName] = @Original_UserName)) AND ((@IsNull_ComputerName = 1 AND [ComputerName] IS NULL) OR ([ComputerName] = @Original_ComputerName)) AND ((@IsNull_EventDate = 1 AND [EventDate] IS NULL) OR ([EventDate] = @Original_EventDate)) AND ((@IsNull_ErrorCode = 1 AND [ErrorCode] IS NULL) OR ([ErrorCode] = @Original_ErrorCode)) AND ((@IsNull_Description = 1 AND [Description] IS NULL) OR ([Description] = @Original_Description)) AND ([MethodID] = @Original_MethodID))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // During DataAdapter.Update each parameter reads its SourceColumn from the row being
            // saved. SourceVersion Original selects the value from before the row was edited, and
            // that is the value the WHERE clause must find in the database.
            global::System.Data.SQLite.SQLiteParameter sqliteParameter1 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter1.ParameterName = "@Original_AutoKey";
            sqliteParameter1.DbType = global::System.Data.DbType.Int64;
            sqliteParameter1.DbType = global::System.Data.DbType.Int64;
            sqliteParameter1.SourceColumn = "AutoKey";
            sqliteParameter1.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(sqliteParameter1);
            // SourceColumnNullMapping makes the adapter send 1 for this flag when the row's
            // original value is DBNull and 0 otherwise. Example: an original UserName of null
            // gives @IsNull_UserName = 1 and @Original_UserName = DBNull, so the first branch
            // tests UserName IS NULL. An original "abc" gives 0 and "abc", so the first branch is
            // false and only UserName = 'abc' can match.
            global::System.Data.SQLite.SQLiteParameter sqliteParameter2 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter2.ParameterName = "@IsNull_UserName";
            sqliteParameter2.DbType = global::System.Data.DbType.Int32;
            sqliteParameter2.DbType = global::System.Data.DbType.Int32;
            sqliteParameter2.SourceColumn = "UserName";
            sqliteParameter2.SourceVersion = global::System.Data.DataRowVersion.Original;
            sqliteParameter2.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(sqliteParameter2);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter3 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter3.ParameterName = "@Original_UserName";
            sqliteParameter3.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter3.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter3.SourceColumn = "UserName";
            sqliteParameter3.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(sqliteParameter3);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter4 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter4.ParameterName = "@IsNull_ComputerName";
            sqliteParameter4.DbType = global::System.Data.DbType.Int32;
            sqliteParameter4.DbType = global::System.Data.DbType.Int32;
            sqliteParameter4.SourceColumn = "ComputerName";
            sqliteParameter4.SourceVersion = global::System.Data.DataRowVersion.Original;
            sqliteParameter4.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(sqliteParameter4);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter5 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter5.ParameterName = "@Original_ComputerName";
            sqliteParameter5.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter5.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter5.SourceColumn = "ComputerName";
            sqliteParameter5.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(sqliteParameter5);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter6 = new global::System.Data.SQLite.SQLiteParameter();
            // EventDate follows the same flag-and-value pattern, with the value parameter typed
            // DateTime. The stored date must therefore equal the loaded one exactly for the row to
            // match.
            sqliteParameter6.ParameterName = "@IsNull_EventDate";
            sqliteParameter6.DbType = global::System.Data.DbType.Int32;
            sqliteParameter6.DbType = global::System.Data.DbType.Int32;
            sqliteParameter6.SourceColumn = "EventDate";
            sqliteParameter6.SourceVersion = global::System.Data.DataRowVersion.Original;
            sqliteParameter6.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(sqliteParameter6);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter7 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter7.ParameterName = "@Original_EventDate";
            sqliteParameter7.DbType = global::System.Data.DbType.DateTime;
            sqliteParameter7.DbType = global::System.Data.DbType.DateTime;
            sqliteParameter7.SourceColumn = "EventDate";
            sqliteParameter7.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(sqliteParameter7);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter8 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter8.ParameterName = "@IsNull_ErrorCode";
            sqliteParameter8.DbType = global::System.Data.DbType.Int32;
            sqliteParameter8.DbType = global::System.Data.DbType.Int32;
            sqliteParameter8.SourceColumn = "ErrorCode";
            sqliteParameter8.SourceVersion = global::System.Data.DataRowVersion.Original;
            sqliteParameter8.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(sqliteParameter8);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter9 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter9.ParameterName = "@Original_ErrorCode";
            sqliteParameter9.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter9.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter9.SourceColumn = "ErrorCode";
            sqliteParameter9.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(sqliteParameter9);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter10 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter10.ParameterName = "@IsNull_Description";
            sqliteParameter10.DbType = global::System.Data.DbType.Int32;
            sqliteParameter10.DbType = global::System.Data.DbType.Int32;
            sqliteParameter10.SourceColumn = "Description";
            sqliteParameter10.SourceVersion = global::System.Data.DataRowVersion.Original;
            sqliteParameter10.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(sqliteParameter10);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter11 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter11.ParameterName = "@Original_Description";
            sqliteParameter11.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter11.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter11.SourceColumn = "Description";
            sqliteParameter11.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(sqliteParameter11);
            // MethodID has no IsNull flag, so the WHERE clause compares it with = only. A row
            // whose stored MethodID is null cannot satisfy that comparison.
            global::System.Data.SQLite.SQLiteParameter sqliteParameter12 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter12.ParameterName = "@Original_MethodID";
            sqliteParameter12.DbType = global::System.Data.DbType.Int32;
            sqliteParameter12.DbType = global::System.Data.DbType.Int32;
            sqliteParameter12.SourceColumn = "MethodID";
            sqliteParameter12.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(sqliteParameter12);
            // AutoKey is left out of the column list, so the database supplies it. The six
            // parameters are added in the order of the VALUES list and of the Insert method's
            // arguments, at indexes 0 to 5. No SourceVersion is set, so during Update they take
            // the row's current values.
            this._adapter.InsertCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = @"INSERT INTO [main].[sqlite_default_schema].[ErrorLog] ([UserName], [ComputerName], [EventDate], [ErrorCode], [Description], [MethodID]) VALUES (@UserName, @ComputerName, @EventDate, @ErrorCode, @Description, @MethodID)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter sqliteParameter13 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter13.ParameterName = "@UserName";
            sqliteParameter13.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter13.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter13.SourceColumn = "UserName";
            this._adapter.InsertCommand.Parameters.Add(sqliteParameter13);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter14 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter14.ParameterName = "@ComputerName";
            sqliteParameter14.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter14.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter14.SourceColumn = "ComputerName";
            this._adapter.InsertCommand.Parameters.Add(sqliteParameter14);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter15 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter15.ParameterName = "@EventDate";
            sqliteParameter15.DbType = global::System.Data.DbType.DateTime;
            sqliteParameter15.DbType = global::System.Data.DbType.DateTime;
            sqliteParameter15.SourceColumn = "EventDate";
            this._adapter.InsertCommand.Parameters.Add(sqliteParameter15);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter16 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter16.ParameterName = "@ErrorCode";
            sqliteParameter16.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter16.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter16.SourceColumn = "ErrorCode";
            this._adapter.InsertCommand.Parameters.Add(sqliteParameter16);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter17 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter17.ParameterName = "@Description";
            sqliteParameter17.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter17.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter17.SourceColumn = "Description";
            this._adapter.InsertCommand.Parameters.Add(sqliteParameter17);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter18 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter18.ParameterName = "@MethodID";
            sqliteParameter18.DbType = global::System.Data.DbType.Int32;
            sqliteParameter18.DbType = global::System.Data.DbType.Int32;
            sqliteParameter18.SourceColumn = "MethodID";
            this._adapter.InsertCommand.Parameters.Add(sqliteParameter18);
            // UPDATE parameter layout: indexes 0 to 5 carry the new values from the row's current
            // version, and index 6 carries the original AutoKey. Indexes 7 to 16 are five IsNull
            // and original pairs, for UserName, ComputerName, EventDate, ErrorCode and
            // Description. Index 17 is the original MethodID. The typed Update method relies on
            // exactly this layout.
            this._adapter.UpdateCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = @"UPDATE [main].[sqlite_default_schema].[ErrorLog] SET [UserName] = @UserName, [ComputerName] = @ComputerName, [EventDate] = @EventDate, [ErrorCode] = @ErrorCode, [Description] = @Description, [MethodID] = @MethodID WHERE (([AutoKey] = @Original_AutoKey) AND ((@IsNull_UserName = 1 AND [UserName] IS NULL) OR ([UserName] = @Original_UserName)) AND ((@IsNull_ComputerName = 1 AND [ComputerName] IS NULL) OR ([ComputerName] = @Original_ComputerName)) AND ((@IsNull_EventDate = 1 AND [EventDate] IS NULL) OR ([EventDate] = @Original_EventDate)) AND ((@IsNull_ErrorCode = 1 AND [ErrorCode] IS NULL) OR ([ErrorCode] = @Original_ErrorCode)) AND ((@IsNull_Description = 1 AND [Description] IS NULL) OR ([Description] = @Original_Description)) AND ([MethodID] = @Original_MethodID))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter sqliteParameter19 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter19.ParameterName = "@UserName";
            sqliteParameter19.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter19.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter19.SourceColumn = "UserName";
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter19);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter20 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter20.ParameterName = "@ComputerName";
            sqliteParameter20.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter20.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter20.SourceColumn = "ComputerName";
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter20);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter21 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter21.ParameterName = "@EventDate";
            sqliteParameter21.DbType = global::System.Data.DbType.DateTime;
            sqliteParameter21.DbType = global::System.Data.DbType.DateTime;
            sqliteParameter21.SourceColumn = "EventDate";
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter21);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter22 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter22.ParameterName = "@ErrorCode";
            sqliteParameter22.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter22.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter22.SourceColumn = "ErrorCode";
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter22);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter23 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter23.ParameterName = "@Description";
            sqliteParameter23.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter23.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter23.SourceColumn = "Description";
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter23);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter24 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter24.ParameterName = "@MethodID";
            sqliteParameter24.DbType = global::System.Data.DbType.Int32;
            sqliteParameter24.DbType = global::System.Data.DbType.Int32;
            sqliteParameter24.SourceColumn = "MethodID";
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter24);
            // From here on the parameters read the Original version and rebuild the DELETE's WHERE
            // clause. An update therefore succeeds only if the stored row has not changed since it
            // was loaded.
            global::System.Data.SQLite.SQLiteParameter sqliteParameter25 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter25.ParameterName = "@Original_AutoKey";
            sqliteParameter25.DbType = global::System.Data.DbType.Int64;
            sqliteParameter25.DbType = global::System.Data.DbType.Int64;
            sqliteParameter25.SourceColumn = "AutoKey";
            sqliteParameter25.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter25);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter26 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter26.ParameterName = "@IsNull_UserName";
            sqliteParameter26.DbType = global::System.Data.DbType.Int32;
            sqliteParameter26.DbType = global::System.Data.DbType.Int32;
            sqliteParameter26.SourceColumn = "UserName";
            sqliteParameter26.SourceVersion = global::System.Data.DataRowVersion.Original;
            sqliteParameter26.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter26);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter27 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter27.ParameterName = "@Original_UserName";
            sqliteParameter27.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter27.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter27.SourceColumn = "UserName";
            sqliteParameter27.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter27);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter28 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter28.ParameterName = "@IsNull_ComputerName";
            sqliteParameter28.DbType = global::System.Data.DbType.Int32;
            sqliteParameter28.DbType = global::System.Data.DbType.Int32;
            sqliteParameter28.SourceColumn = "ComputerName";
            sqliteParameter28.SourceVersion = global::System.Data.DataRowVersion.Original;
            sqliteParameter28.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter28);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter29 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter29.ParameterName = "@Original_ComputerName";
            sqliteParameter29.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter29.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter29.SourceColumn = "ComputerName";
            sqliteParameter29.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter29);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter30 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter30.ParameterName = "@IsNull_EventDate";
            sqliteParameter30.DbType = global::System.Data.DbType.Int32;
            sqliteParameter30.DbType = global::System.Data.DbType.Int32;
            sqliteParameter30.SourceColumn = "EventDate";
            sqliteParameter30.SourceVersion = global::System.Data.DataRowVersion.Original;
            sqliteParameter30.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter30);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter31 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter31.ParameterName = "@Original_EventDate";
            sqliteParameter31.DbType = global::System.Data.DbType.DateTime;
            sqliteParameter31.DbType = global::System.Data.DbType.DateTime;
            sqliteParameter31.SourceColumn = "EventDate";
            sqliteParameter31.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter31);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter32 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter32.ParameterName = "@IsNull_ErrorCode";
            sqliteParameter32.DbType = global::System.Data.DbType.Int32;
            sqliteParameter32.DbType = global::System.Data.DbType.Int32;
            sqliteParameter32.SourceColumn = "ErrorCode";
            sqliteParameter32.SourceVersion = global::System.Data.DataRowVersion.Original;
            sqliteParameter32.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter32);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter33 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter33.ParameterName = "@Original_ErrorCode";
            sqliteParameter33.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter33.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter33.SourceColumn = "ErrorCode";
            sqliteParameter33.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter33);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter34 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter34.ParameterName = "@IsNull_Description";
            sqliteParameter34.DbType = global::System.Data.DbType.Int32;
            sqliteParameter34.DbType = global::System.Data.DbType.Int32;
            sqliteParameter34.SourceColumn = "Description";
            sqliteParameter34.SourceVersion = global::System.Data.DataRowVersion.Original;
            sqliteParameter34.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter34);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter35 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter35.ParameterName = "@Original_Description";
            sqliteParameter35.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter35.DbType = global::System.Data.DbType.StringFixedLength;
            sqliteParameter35.SourceColumn = "Description";
            sqliteParameter35.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter35);
            global::System.Data.SQLite.SQLiteParameter sqliteParameter36 = new global::System.Data.SQLite.SQLiteParameter();
            sqliteParameter36.ParameterName = "@Original_MethodID";
            sqliteParameter36.DbType = global::System.Data.DbType.Int32;
            sqliteParameter36.DbType = global::System.Data.DbType.Int32;
            sqliteParameter36.SourceColumn = "MethodID";
            sqliteParameter36.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(sqliteParameter36);
        }
        
        /// <summary>
        /// Points the connection at SysLog.db3 in the folder of the executing assembly, with the
        /// password taken from the project's resources. Example: an assembly loaded from
        /// C:\App\Lib.dll gives "data source=C:\App\SysLog.db3;Password=" followed by that resource
        /// value. The connection is only constructed here and starts out closed.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::System.Data.SQLite.SQLiteConnection();
            // Assembly.GetExecutingAssembly returns the assembly that contains this class, not the
            // calling program. The database file is therefore looked for next to this library's
            // file, wherever the host application runs from.
            this._connection.ConnectionString = ("data source=" + System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + 
                    System.IO.Path.DirectorySeparatorChar + "SysLog.db3;Password=" + Properties.Resources.DatabasePassword);
        }
        
        /// <summary>
        /// Builds a one-element array holding the SELECT. Fill and GetData both use index 0, so
        /// adding another query means growing this array and referring to the new index.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::System.Data.SQLite.SQLiteCommand[1];
            this._commandCollection[0] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[0].Connection = this.Connection;
            // Selects every column of every row, with no WHERE clause or ORDER BY. The table
            // receives the whole log, in whatever order SQLite returns it.
            this._commandCollection[0].CommandText = "SELECT [AutoKey], [UserName], [ComputerName], [EventDate], [ErrorCode], [Descrip" +
                "tion], [MethodID] FROM [ErrorLog]";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        /// <summary>
        /// Loads every row into the caller's table and returns the number of rows the adapter added
        /// or refreshed. The SELECT is handed to the adapter on each call rather than in
        /// InitAdapter, so the adapter has no select command until Fill or GetData runs. Whether
        /// existing rows are removed first depends on ClearBeforeFill. A null table fails at Clear
        /// when ClearBeforeFill is true and at Fill otherwise.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(SysLog.ErrorLogDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // The data adapter opens the connection itself when it is closed and closes it again
            // afterwards. An open connection, for example one carrying a transaction, is left
            // open.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Runs the same query as Fill, but into a fresh ErrorLogDataTable that it returns, so
        /// ClearBeforeFill has no effect here. A ConstraintException raised while loading is
        /// caught, and the table is returned with whatever rows it holds at that point. Any other
        /// exception propagates to the caller.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual SysLog.ErrorLogDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            SysLog.ErrorLogDataTable dataTable = new SysLog.ErrorLogDataTable();
            try {
                this.Adapter.Fill(dataTable);
            }
            catch (global::System.Data.ConstraintException) {
            }
            return dataTable;
        }
        
        /// <summary>
        /// Sends every added, modified and deleted row of the table to the database and returns the
        /// number of rows affected. The command is chosen by each row's RowState, and unchanged
        /// rows are skipped. When an UPDATE or DELETE affects no row because of the original-value
        /// WHERE clause, the adapter raises DBConcurrencyException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(SysLog.ErrorLogDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        /// <summary>
        /// Passes the dataset together with the source table name "ErrorLog". The adapter resolves
        /// the DataTable from that name through its table mappings, then saves the changed rows as
        /// the DataTable overload does.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(SysLog dataSet) {
            return this.Adapter.Update(dataSet, "ErrorLog");
        }
        
        /// <summary>
        /// Wraps the single row in a one-element array so it goes through the array overload. The
        /// row's RowState picks the command, and an unchanged row leads to no statement and a
        /// result of 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        /// <summary>
        /// Saves only the given rows, in array order, reading each row's values through the
        /// SourceColumn names set in InitAdapter. The result is the total number of rows affected
        /// across all the statements run.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        /// <summary>
        /// Deletes one row, identified by all of its original column values rather than by the key
        /// alone. It fills the DELETE's twelve parameters by index and runs the statement directly,
        /// with no DataTable involved. It returns the number of rows affected, which is 0 when no
        /// row has that AutoKey together with all the given values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(long Original_AutoKey, string Original_UserName, string Original_ComputerName, System.Nullable<System.DateTime> Original_EventDate, string Original_ErrorCode, string Original_Description, System.Nullable<int> Original_MethodID) {
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((long)(Original_AutoKey));
            // For each nullable text column the flag and the value are set together. Null gives
            // flag 1 and DBNull, so the WHERE clause's IS NULL branch applies. A string gives flag
            // 0 and the string, so only equality can match. An empty string counts as a value: it
            // sets flag 0 and does not match a stored NULL.
            if ((Original_UserName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((string)(Original_UserName));
            }
            // ComputerName uses indexes 3 and 4, with the same rule. Example: "PC1" sets index 3
            // to 0 and index 4 to "PC1".
            if ((Original_ComputerName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((string)(Original_ComputerName));
            }
            // The date pair is tested the other way round, through HasValue, but gives the same
            // flags. A value gives 0 and the date; no value gives 1 and DBNull.
            if ((Original_EventDate.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = ((System.DateTime)(Original_EventDate.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            // ErrorCode uses indexes 7 and 8, and Description below uses 9 and 10. Both follow the
            // null-to-flag-1 rule of the earlier text columns.
            if ((Original_ErrorCode == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[7])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[7])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[8])).Value = ((string)(Original_ErrorCode));
            }
            if ((Original_Description == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[9])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[9])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[10])).Value = ((string)(Original_Description));
            }
            // MethodID has no flag parameter. A missing value is sent as DBNull into [MethodID] =
            // @Original_MethodID, a comparison SQL never treats as true, so such a call affects no
            // row.
            if ((Original_MethodID.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[11])).Value = ((int)(Original_MethodID.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            // The state is captured before opening so the finally block can restore it. A
            // connection the caller already opened, for example to run a transaction, stays open.
            // One opened here is closed again even if ExecuteNonQuery throws.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            // ConnectionState is a flags value, so masking with Open tests only the Open bit. Any
            // state without that bit leads to Open() being called.
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            try {
                // ExecuteNonQuery returns the number of rows the DELETE removed, and that number
                // becomes the method's result.
                returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally {
                // Only a connection that was exactly Closed before this call is closed here. Any
                // other earlier state is left as it was.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Adds one row from the six given values and returns the number of rows affected, which is
        /// 1 after a successful insert. The new AutoKey is assigned by the database and is not
        /// returned here; reading it back needs a separate query.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string UserName, string ComputerName, System.Nullable<System.DateTime> EventDate, string ErrorCode, string Description, System.Nullable<int> MethodID) {
            // Indexes 0 to 5 follow the order of the INSERT parameters in InitAdapter. A null
            // string is sent as DBNull, so the column is stored as NULL, while an empty string is
            // stored as an empty string.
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
            // Nullable arguments are tested with HasValue. An empty EventDate or MethodID is
            // stored as NULL rather than as a default date or zero.
            if ((EventDate.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((System.DateTime)(EventDate.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            if ((ErrorCode == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((string)(ErrorCode));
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
            // The connection handling is the same as in Delete: open only if needed, and close in
            // finally only if it was Closed on entry.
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
        
        /// <summary>
        /// Rewrites one row with the six new values, but only where AutoKey and every other column
        /// still equal the given originals. It returns 1 when such a row was found and 0 when no
        /// row has that AutoKey with all the given original values. AutoKey itself is never
        /// changed, because it appears only in the WHERE clause.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(
                    string UserName, 
                    string ComputerName, 
                    System.Nullable<System.DateTime> EventDate, 
                    string ErrorCode, 
                    string Description, 
                    System.Nullable<int> MethodID, 
                    long Original_AutoKey, 
                    string Original_UserName, 
                    string Original_ComputerName, 
                    System.Nullable<System.DateTime> Original_EventDate, 
                    string Original_ErrorCode, 
                    string Original_Description, 
                    System.Nullable<int> Original_MethodID) {
            // New values go to indexes 0 to 5. Null becomes DBNull, so passing null for a column
            // sets it to NULL rather than leaving it unchanged; every column is always rewritten.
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
            if ((ErrorCode == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((string)(ErrorCode));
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
            // Original values start at index 7, after the AutoKey at index 6, and use the same
            // flag-and-value pairs as Delete. Example: a null Original_ComputerName sets index 9
            // to 1 and index 10 to DBNull, so the WHERE clause tests ComputerName IS NULL.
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
            // As in Delete, the date pair is tested through HasValue. A value gives flag 0 and the
            // date at index 12; no value gives flag 1 and DBNull.
            if ((Original_EventDate.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((System.DateTime)(Original_EventDate.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            if ((Original_ErrorCode == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = ((string)(Original_ErrorCode));
            }
            if ((Original_Description == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = ((string)(Original_Description));
            }
            // Like Delete's last parameter, index 17 has no flag. A missing Original_MethodID goes
            // in as DBNull and the equality test cannot match, so no row is updated.
            if ((Original_MethodID.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = ((int)(Original_MethodID.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = global::System.DBNull.Value;
            }
            // The connection is opened only if it is not already open, and in finally it is closed
            // only if it was Closed on entry. A caller's open connection and transaction stay
            // untouched.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                // ExecuteNonQuery returns the number of rows the UPDATE changed, which becomes the
                // method's result. A 0 means the WHERE clause found no matching row.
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
