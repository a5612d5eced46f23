namespace ClassLib_Utilities.SysLogTableAdapters
{
    /// <summary>
    /// Reads and saves the configuration parameters (table ParamsConfig of SysLog.db3).
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public class ParamsConfigTableAdapter : System.ComponentModel.Component
    {
        public virtual SysLog.ParamsConfigDataTable GetData()
        {
            return SysLog.Fill(new SysLog.ParamsConfigDataTable(), "SELECT [ParamName], [txtValue], [ParamType] FROM [ParamsConfig]");
        }

        /// <summary>
        /// Saves the row's value under its name; returns the number of rows changed.
        /// </summary>
        public virtual int Update(SysLog.ParamsConfigRow row)
        {
            return SysLog.Execute("UPDATE [ParamsConfig] SET [txtValue] = @txtValue WHERE [ParamName] = @ParamName",
                ("@txtValue", row.txtValue), ("@ParamName", row.ParamName));
        }

        public virtual int Insert(string ParamName, string txtValue, string ParamType)
        {
            return SysLog.Execute("INSERT INTO [ParamsConfig] ([ParamName], [txtValue], [ParamType]) VALUES (@ParamName, @txtValue, @ParamType)",
                ("@ParamName", ParamName), ("@txtValue", txtValue), ("@ParamType", ParamType));
        }
    }
}
