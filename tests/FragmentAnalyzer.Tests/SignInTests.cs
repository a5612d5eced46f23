using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClassLib_Utilities;
using ClassLib_Utilities.SysLogTableAdapters;
using FragmentAnalyzer;
using Xunit;

// The test classes open windows on their own threads; Mono's Windows Forms runs them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FragmentAnalyzer.Tests
{
    /// <summary>
    /// A new SysLog.db3 beside the library (its default users, empty passwords) for the sign-in
    /// and user windows; removed afterwards. The windows are driven as a user does: fields typed,
    /// buttons clicked, each modal window answered as it opens.
    /// </summary>
    [CollectionDefinition("SignIn")]
    public class SignInCollection : ICollectionFixture<SignInFixture> { }

    public class SignInFixture : IDisposable
    {
        private static readonly string DbPath = Path.Combine(Path.GetDirectoryName(typeof(CurrentUser).Assembly.Location), "SysLog.db3");

        public SignInFixture()
        {
            File.Delete(DbPath);
            typeof(CurrentUser).TypeInitializer.Invoke(null, null);
        }

        public void Dispose()
        {
            File.Delete(DbPath);
        }
    }

    [Collection("SignIn")]
    public class SignInTests
    {
        /// <summary>
        /// Runs <paramref name="run"/> while a timer answers the windows named in
        /// <paramref name="steps"/>, one after the other, as each one shows.
        /// </summary>
        internal static void Drive(Action run, params (string Form, Action<Form> Act)[] steps)
        {
            var pending = new Queue<(string Form, Action<Form> Act)>(steps);
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (pending.Count == 0) { timer.Stop(); return; }
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Name == pending.Peek().Form && x.Visible);
                // Posted, so that a window the action opens can be answered by the next ticks.
                if (f != null) f.BeginInvoke(pending.Dequeue().Act, f);
            };
            timer.Start();
            try { run(); } finally { timer.Dispose(); }
            Assert.Empty(pending);
        }

        internal static void Type(Form f, string control, string text) => f.Controls[control].Text = text;

        internal static void Click(Form f, string button) => ((Button)f.Controls[button]).PerformClick();

        internal static Action<Form> LogIn(string id, string password) => f =>
        {
            Type(f, "textUserID", id);
            Type(f, "textPassword", password);
            Click(f, "buttonOK");
        };

        internal static bool GetLogin(params (string Form, Action<Form> Act)[] steps)
        {
            bool result = false;
            Drive(() => result = Login.GetLogin("Test", true), steps);
            return result;
        }

        [Fact]
        public void DefaultUserSignsInWrongPasswordIsCountedCancelReturnsFalse()
        {
            ConfigTable.UpdateParam(clsPasswordUtils.keyPasswordLen, 0, 'L');
            Assert.True(GetLogin(("Login", LogIn("User", ""))));
            Assert.Equal("user", CurrentUser.UserID);
            Assert.Equal(1, CurrentUser.AccessLevel);
            Assert.True(Login.LoggedIn);

            int attempts = 0;
            Assert.False(GetLogin(("Login", LogIn("administrator", "wrong")), ("Login", f =>
            {
                attempts = ((Login)f).CurrentLoginAttempts;
                Assert.Equal("Invalid user ID or password.", f.Controls["labelMessage"].Text);
                Click(f, "buttonCancel");
            })));
            Assert.Equal(1, attempts);
            Assert.True(Login.Canceled);
        }

        [Fact]
        public void PasswordThatMustChangeLeadsToTheChangeWindow()
        {
            ConfigTable.UpdateParam(clsPasswordUtils.keyPasswordLen, 4, 'L');
            try
            {
                Assert.True(GetLogin(("Login", LogIn("service", "")), ("FormChangePassword", f =>
                {
                    Type(f, "textNew", "abc");
                    Type(f, "textConfirm", "abc");
                    Click(f, "btnOK");   // too short: refused, the window stays
                    Assert.Contains("at least 4", f.Controls["labelMessage"].Text);
                    Type(f, "textNew", "abcd");
                    Type(f, "textConfirm", "abcd");
                    Click(f, "btnOK");
                })));
                Assert.Equal("abcd", new UsersTableAdapter().GetData().First(u => u.UserID.Trim() == "service").Password.Trim());
                Assert.True(GetLogin(("Login", LogIn("service", "abcd"))));
            }
            finally
            {
                ConfigTable.UpdateParam(clsPasswordUtils.keyPasswordLen, 0, 'L');
            }
        }
    }
}
