/*
 * Checks the users and log database from a first program start onward. It covers creation with
 * four default users, keeping data across a later start, loading users, password rules held in the
 * parameter table, the error, event and text logs, and kit barcode volume tracking. StartFresh
 * deletes the file and reruns CurrentUser's static set-up, while Start only reruns it, so the
 * first test can tell a created database from a kept one. The tests share one database through the
 * SysLog collection, and each marks its rows with a GUID or a unique barcode so leftovers from
 * other tests do not interfere.
 */
using System;
using System.IO;
using System.Linq;
using ClassLib_Utilities.SysLogTableAdapters;
using Xunit;

namespace ClassLib_Utilities.Tests
{
    /// <summary>The users and log database SysLog.db3 and what reads and writes it.</summary>
    [Collection("SysLog")]
    public class SysLogTests
    {
        [Fact]
        public void FirstStart_CreatesDatabaseWithDefaultUsers_SecondStartKeepsIt()
        {
            SysLogFixture.StartFresh();

            Assert.True(File.Exists(SysLogFixture.DbPath));
            var users = new UsersTableAdapter().GetData();
            // The IDs are sorted before the comparison, so the order in which the rows come back
            // does not matter.
            Assert.Equal(new[] { "administrator", "ralmenex", "service", "user" }, users.Select(u => u.UserID).OrderBy(id => id));
            Assert.Equal(4, users.Single(u => u.UserID == "ralmenex").AccessLevel);
            Assert.All(users, u => Assert.Equal("", u.Password));

            // A row written before the second start must survive it, which tells a kept database
            // from one made again.
            new ParamsConfigTableAdapter().Insert("marker", "kept", "T");
            SysLogFixture.Start();
            Assert.Contains(new ParamsConfigTableAdapter().GetData(), p => p.ParamName == "marker");
        }

        [Fact]
        public void ConfigureAll_LoadsUserByAnyCase_UnknownIdKeepsValuesAndShowsError()
        {
            SysLogFixture.Start();
            // The lookup ignores case, and UserName takes the database's spelling, as SERVICE
            // loading as Service shows below.
            CurrentUser.ConfigureAll("Administrator");
            Assert.Equal("Administrator", CurrentUser.UserName);
            Assert.True(CurrentUser.IsAdmin && !CurrentUser.IsService);

            CurrentUser.ConfigureAll("SERVICE");
            Assert.True(CurrentUser.IsService && !CurrentUser.IsRALMENEX);
            Assert.True(CurrentUser.Active);

            string caption = SysLogFixture.WithDialog(() => CurrentUser.ConfigureAll("nobody"));
            Assert.StartsWith("Database Error", caption);
            // The unknown ID leaves the previous user, Service with access level 3, in place after
            // the error dialog.
            Assert.Equal("Service", CurrentUser.UserName);
            Assert.Equal(3, CurrentUser.AccessLevel);
        }

        [Fact]
        public void PasswordRules_FromParamsConfig()
        {
            ConfigTable.UpdateParam(clsPasswordUtils.keyPasswordLen, 6, 'L');
            ConfigTable.UpdateParam(clsPasswordUtils.keyChangePWTime, 2, 'L');
            ConfigTable.WriteParams();
            // 99 is set only in memory; ReadParams must replace it with the 6 written to the
            // database.
            ConfigTable.UpdateParam(clsPasswordUtils.keyPasswordLen, 99, 'L');
            ConfigTable.ReadParams();
            Assert.Equal(6, ConfigTable.GetParam(clsPasswordUtils.keyPasswordLen, 0, 'L'));

            CurrentUser.PasswordDate = DateTime.Now.AddMonths(-1);
            // With a minimum length of 6, secret1 has 7 characters and short has 5; the change
            // period of 2 is passed by a one-month-old date and failed by a three-month-old one.
            Assert.False(clsPasswordUtils.PasswordChangeNeeded("secret1"));
            Assert.True(clsPasswordUtils.PasswordChangeNeeded("short"));
            CurrentUser.PasswordDate = DateTime.Now.AddMonths(-3);
            Assert.True(clsPasswordUtils.PasswordChangeNeeded("secret1"));

            Assert.True(clsPasswordUtils.PasswordIsOK("secret1", "secret1"));
            Assert.False(clsPasswordUtils.PasswordIsOK("secret2", "secret1"));
            // A null new password against an empty stored one counts as matching.
            Assert.True(clsPasswordUtils.PasswordIsOK(null, ""));
        }

        [Fact]
        public void ClsLog_WritesErrorAndEventRows_AndTextLines()
        {
            string tag = Guid.NewGuid().ToString("N");
            clsLog.ErrorLog("Pump Board", "error " + tag);
            // The third argument lands in the MethodID column, which is read by name below.
            clsLog.EventLog("Method", "event " + tag, 7);

            var error = new ErrorLogTableAdapter().GetData().Single(r => r.Description == "error " + tag);
            Assert.Equal("Pump Board", error.ErrorCode);
            Assert.Equal(CurrentUser.UserName, error.UserName);
            // Machine names are compared without regard to case.
            Assert.Equal(Environment.MachineName, error.ComputerName, StringComparer.OrdinalIgnoreCase);
            Assert.InRange(error.EventDate, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            var evt = new EventLogTableAdapter().GetData().Single(r => r.Description == "event " + tag);
            Assert.Equal("Method", evt.Action);
            Assert.Equal(7, evt["MethodID"]);

            string file = Path.Combine(Path.GetTempPath(), "TxtLog_" + tag + ".txt");
            clsLog.TxtLog(file, "first");
            clsLog.TxtLog(file, "second");
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            Assert.Equal(2, lines.Length);
            // Each call appends one line, and the message comes after a space at the end of that
            // line.
            Assert.EndsWith(" second", lines[1]);
        }

        [Fact]
        public void Barcode_ValidKitAccumulatesVolume_BadChecksumAndOverUseRefused()
        {
            string krf = cls_RALMENEX_KRF.GetKitReferenceFileName();
            // The kit reference file is created empty, then filled with a single DN kit, and
            // deleted in finally.
            File.WriteAllBytes(krf, new byte[0]);
            try
            {
                cls_RALMENEX_KRF.WriteFile(krf, new System.Collections.Generic.Dictionary<string, KitProperties>
                    { { "DN", new KitProperties { KitType = "DN", KitName = "kit", GelName = "gel", UsedML = 10 } } });
                // Ten fixed characters plus five random ones make a new barcode on each run; the
                // checksum character is appended after them.
                string data = "DN12345678" + Guid.NewGuid().ToString("N").Substring(0, 5).ToUpper();
                string barcode = data + clsBarcodeProcessor.ComputeChecksum(data);
                // Swapping between 0 and 1 makes sure that this checksum differs from the correct
                // one.
                string badSum = data + (clsBarcodeProcessor.ComputeChecksum(data) == "0" ? "1" : "0");

                Assert.Equal(BarcodeOutcome.INVALID_BARCODE, clsBarcodeProcessor.UpdateOrInsertBarcode(badSum, 1));
                Assert.Equal(BarcodeOutcome.NEW_BARCODE, clsBarcodeProcessor.UpdateOrInsertBarcode(barcode, 10));
                Assert.Equal(BarcodeOutcome.KNOWN_BARCODE, clsBarcodeProcessor.UpdateOrInsertBarcode(barcode, 5));
                // 10 and then 5 add up to 15 for this barcode.
                Assert.Equal(15, clsBarcodeProcessor.Get_ml_usedByBarcode(barcode));
                Assert.Equal(BarcodeOutcome.EXPIRED_BARCODE, clsBarcodeProcessor.UpdateOrInsertBarcode(barcode, 1));
                // The refused third use is not added, so the row still holds 15.
                Assert.Equal(15, new tbl_Kit_IDTableAdapter().GetData().Single(k => k.barcode == barcode).UsedML);
            }
            finally
            {
                File.Delete(krf);
            }
        }
    }
}
