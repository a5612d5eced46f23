/*
 * Moves rows of the Users table of SysLog.db3 to and from the typed UsersDataTable through
 * SysLog.Fill and SysLog.Execute, each call opening and closing its own connection. Update and
 * Insert share the parameter list built by Values, so the twelve column placeholders in both
 * statements must match the names in that list.
 */
namespace ClassLib_Utilities.SysLogTableAdapters
{
    /// <summary>
    /// Reads the Users table of SysLog.db3.
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public class UsersTableAdapter : System.ComponentModel.Component
    {
        /// <summary>
        /// Each call returns a new table, so a table read earlier does not see later changes.
        /// </summary>
        public virtual SysLog.UsersDataTable GetData()
        {
            return SysLog.Fill(new SysLog.UsersDataTable(), "SELECT [UserID], [UserName], [Password], [Password1], [Password2], [Password3], [Password4], " +
                "[PasswordDate], [AccessLevel], [Active], [Email], [Flags] FROM [Users]");
        }

        /// <summary>
        /// Saves the row under its UserID; returns the number of rows changed.
        /// </summary>
        public virtual int Update(SysLog.UsersRow row)
        {
            // Rows are matched on UserID, which is not in the SET list, so a user cannot be
            // renamed here; a UserID missing from the table changes nothing and returns 0 instead
            // of inserting.
            return SysLog.Execute("UPDATE [Users] SET [UserName] = @UserName, [Password] = @Password, [Password1] = @Password1, [Password2] = @Password2, " +
                "[Password3] = @Password3, [Password4] = @Password4, [PasswordDate] = @PasswordDate, [AccessLevel] = @AccessLevel, [Active] = @Active, " +
                "[Email] = @Email, [Flags] = @Flags WHERE [UserID] = @UserID", Values(row));
        }

        public virtual int Insert(SysLog.UsersRow row)
        {
            // UserID is the primary key, so inserting an existing UserID makes the statement fail
            // and the exception passes out of Execute to the caller.
            return SysLog.Execute("INSERT INTO [Users] ([UserID], [UserName], [Password], [Password1], [Password2], [Password3], [Password4], " +
                "[PasswordDate], [AccessLevel], [Active], [Email], [Flags]) VALUES (@UserID, @UserName, @Password, @Password1, @Password2, " +
                "@Password3, @Password4, @PasswordDate, @AccessLevel, @Active, @Email, @Flags)", Values(row));
        }

        private static (string Name, object Value)[] Values(SysLog.UsersRow row)
        {
            return new (string, object)[] { ("@UserID", row.UserID), ("@UserName", row.UserName), ("@Password", row.Password),
                ("@Password1", row.Password1), ("@Password2", row.Password2), ("@Password3", row.Password3), ("@Password4", row.Password4),
                ("@PasswordDate", row.PasswordDate), ("@AccessLevel", row.AccessLevel), ("@Active", row.Active), ("@Email", row.Email), ("@Flags", row.Flags) };
        }
    }
}
