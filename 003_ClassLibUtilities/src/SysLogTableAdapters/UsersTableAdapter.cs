namespace ClassLib_Utilities.SysLogTableAdapters
{
    /// <summary>
    /// Reads the Users table of SysLog.db3.
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public class UsersTableAdapter : System.ComponentModel.Component
    {
        public virtual SysLog.UsersDataTable GetData()
        {
            return SysLog.Fill(new SysLog.UsersDataTable(), "SELECT [UserID], [UserName], [Password], [Password1], [Password2], [Password3], [Password4], " +
                "[PasswordDate], [AccessLevel], [Active], [Email], [Flags] FROM [Users]");
        }
    }
}
