/*
 * Adds a user through the users window as the administrator and checks the stored row. It then
 * raises the user's level, changes the password and signs in with it through the Login window
 * driven by the SignInTests helpers. After deactivation the same sign-in must fail. It shares the
 * "SignIn" collection's fresh SysLog.db3 with the sign-in tests.
 */
using System.Linq;
using System.Windows.Forms;
using ClassLib_Utilities;
using ClassLib_Utilities.SysLogTableAdapters;
using FragmentAnalyzer;
using Xunit;
using static FragmentAnalyzer.Tests.SignInTests;

namespace FragmentAnalyzer.Tests
{
    [Collection("SignIn")]
    public class UsersTests
    {
        [Fact]
        public void AddedUserSignsInWithItsLevelAndPasswordUntilDeactivated()
        {
            // The form acts for the administrator signed in here, which also limits the levels it
            // offers.
            CurrentUser.ConfigureAll("administrator");
            using (FormUsers frm = new FormUsers())
            {
                frm.EnableEmail = true;
                frm.Show();
                Click(frm, "btnAdd");
                // The message after an Add with empty fields is kept, to show that the filled-in
                // Add below changes it.
                string refused = frm.Controls["labelMessage"].Text;
                Type(frm, "textUserID", "Tech1");
                Type(frm, "textUserName", "Tech One");
                Type(frm, "textPassword", "pw1");
                ((ComboBox)frm.Controls["comboLevel"]).SelectedItem = AxsLvl.User;
                Click(frm, "btnAdd");
                Assert.NotEqual(refused, frm.Controls["labelMessage"].Text);
                // The ID typed as "Tech1" is looked up as "tech1" with trimming, so exactly one
                // such row must exist.
                SysLog.UsersRow row = new UsersTableAdapter().GetData().Single(u => u.UserID.Trim() == "tech1");
                Assert.Equal(1, row.AccessLevel);
                Assert.True(row.Active);

                // Levels above the signed-in administrator's own are not offered.
                Assert.DoesNotContain(AxsLvl.Service, ((ComboBox)frm.Controls["comboLevel"]).Items.Cast<AxsLvl>());
                ((ListBox)frm.Controls["listUsers"]).SelectedItem = "tech1";
                ((ComboBox)frm.Controls["comboLevel"]).SelectedItem = AxsLvl.Administrator;
                Type(frm, "textPassword", "pw2");
                // Save applies the new level and password to the user selected in the list.
                Click(frm, "btnSave");

                Assert.True(GetLogin(("Login", LogIn("tech1", "pw2"))));
                Assert.Equal(2, CurrentUser.AccessLevel);
                Assert.Equal("Tech One", CurrentUser.UserName);
                // Password1 still holds pw1, the password given at Add, while pw2 is the one that
                // signs in.
                Assert.Equal("pw1", CurrentUser.Password1);

                ((ListBox)frm.Controls["listUsers"]).SelectedItem = "tech1";
                Click(frm, "btnDeactivate");
            }
            // The failed sign-in leaves Login open, and the second step cancels it, so GetLogin
            // returns false.
            Assert.False(GetLogin(("Login", LogIn("tech1", "pw2")), ("Login", f => Click(f, "buttonCancel"))));
        }
    }
}
