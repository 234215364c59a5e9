/*
 * Drives UserForm through registration, login, password change and their refusals by filling its
 * text boxes and clicking its buttons. It then checks the shown message, the csever row, the
 * visible panel and the saved settings. Each test makes its own account name. The tests that need
 * an existing account insert its row before the form opens. The version test calls Program.Query
 * and Program.quchudl directly, then points the ConnectionString setting at a closed port and
 * restores it afterwards.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace HpEdge.Tests
{
    /// <summary>The account jobs against the SQL Server stand-in that .ci/run starts.</summary>
    public class AccountTests
    {
        /// <summary>
        /// A 't' plus the first nine hex digits of a new GUID, ten characters in all, so each test
        /// works on a row that no other test or earlier run touches.
        /// </summary>
        private static string NewName()
        {
            return "t" + Guid.NewGuid().ToString("N").Substring(0, 9);
        }

        private static UserForm Open()
        {
            var form = new UserForm();
            form.Show();
            return form;
        }

        private static void Fill(Control form, string name, string text)
        {
            Ui.Find<TextBox>(form, name).Text = text;
        }

        private static void Click(Control form, string name)
        {
            Ui.Find<Button>(form, name).PerformClick();
        }

        [Fact]
        public void RegisterAddsTheAccountAndReturnsToLogin()
        {
            string name = NewName();
            Ui.Run(() =>
            {
                UserForm form = Open();
                Click(form, "UserReg");
                Fill(form, "UserNamer", name);
                Fill(form, "Passwordr1", "secret1");
                Fill(form, "Passwordr2", "secret1");
                Click(form, "UserRegs");
                Assert.Equal("您已注册成功！", Ui.Message());
                // The account row must hold the typed password and a non-null zctime, which shows
                // the registration reached the table.
                Assert.Equal("secret1", Ui.Db("select possword from csever where username=@p0", name));
                Assert.NotNull(Ui.Db("select zctime from csever where username=@p0", name));
                // After success the form is back on the Loginjm panel, with the new name filled in
                // and kept as the UserName setting.
                Assert.True(Ui.Find<Panel>(form, "Loginjm").Visible);
                Assert.Equal(name, Ui.Find<TextBox>(form, "UserName").Text);
                Assert.Equal(name, SystemConfig.GetConfigData("UserName", ""));
                form.Dispose();
            });
        }

        [Fact]
        public void LoginMarksTheAccountAndClosesTheForm()
        {
            string name = NewName();
            // Inserted with no login value, unlike the busy account in
            // RefusalsThatTheDatabaseDecides, which is inserted with login 1 and refused.
            Ui.Db("insert into csever(username,possword) values (@p0,@p1)", name, "secret1");
            Ui.Run(() =>
            {
                UserForm form = Open();
                Fill(form, "UserName", name);
                Fill(form, "Password", "secret1");
                Click(form, "UserLg");
                Assert.True(Program.loginyes);
                Assert.Equal(name, Program.usern);
                // A successful login sets login to 1 and stamps dltime; a row with login 1 is what
                // the refusal test treats as already logged in.
                Assert.Equal(1, Convert.ToInt32(Ui.Db("select login from csever where username=@p0", name)));
                Assert.NotNull(Ui.Db("select dltime from csever where username=@p0", name));
                Assert.Equal("secret1", SystemConfig.GetConfigData("Password", ""));
                // Closing may dispose the form or only hide it, so either counts, and the test
                // waits for it rather than checking at once.
                Assert.True(Ui.Until(() => form.IsDisposed || !form.Visible));
            });
        }

        [Fact]
        public void ChangePasswordUpdatesTheAccount()
        {
            string name = NewName();
            Ui.Db("insert into csever(username,possword) values (@p0,@p1)", name, "secret1");
            Ui.Run(() =>
            {
                UserForm form = Open();
                Click(form, "Changpw");
                Fill(form, "UserNamec", name);
                Fill(form, "Passwordc", "secret1");
                Fill(form, "Passwordc1", "secret2");
                Fill(form, "Passwordc2", "secret2");
                Click(form, "Changpws");
                Assert.Equal("您已修改密码成功,请记住密码！", Ui.Message());
                Assert.Equal("secret2", Ui.Db("select possword from csever where username=@p0", name));
                Assert.True(Ui.Find<Panel>(form, "Loginjm").Visible);
                form.Dispose();
            });
        }

        [Fact]
        public void RefusalsThatTheDatabaseDecides()
        {
            string taken = NewName(), busy = NewName();
            Ui.Db("insert into csever(username,possword) values (@p0,@p1)", taken, "secret1");
            Ui.Db("insert into csever(username,possword,login) values (@p0,@p1,1)", busy, "secret1");
            Ui.Run(() =>
            {
                UserForm form = Open();
                Click(form, "UserReg");
                Fill(form, "UserNamer", taken);
                Fill(form, "Passwordr1", "secret1");
                Fill(form, "Passwordr2", "secret1");
                Click(form, "UserRegs");
                Assert.Equal("该用户名已被注册，请使用其他用户名", Ui.Message());

                Click(form, "UserRegst");
                Fill(form, "UserName", taken);
                Fill(form, "Password", "wrong12");
                Click(form, "UserLg");
                Assert.Equal("用户名或者密码错误!", Ui.Message());
                Fill(form, "UserName", busy);
                Fill(form, "Password", "secret1");
                Click(form, "UserLg");
                Assert.Equal("账号已经被登录", Ui.Message());

                Click(form, "Changpw");
                Fill(form, "UserNamec", taken);
                Fill(form, "Passwordc", "wrong12");
                Fill(form, "Passwordc1", "secret2");
                Fill(form, "Passwordc2", "secret2");
                Click(form, "Changpws");
                Assert.Equal("修改失败,用户密码错误！", Ui.Message());
                // Only the name changes; the other change boxes still hold the earlier values, so
                // the nonexistent name is the only reason left for refusal.
                Fill(form, "UserNamec", NewName());
                Click(form, "Changpws");
                Assert.Equal("修改失败,用户名不存在！", Ui.Message());
                form.Dispose();
            });
            // Checked after the form is gone: none of the refused attempts, including the change
            // with a wrong old password, altered the stored password.
            Assert.Equal("secret1", Ui.Db("select possword from csever where username=@p0", taken));
        }

        [Fact]
        public void VersionQueryAndReleasingTheAccount()
        {
            string name = NewName();
            Ui.Db("insert into csever(username,possword,login) values (@p0,@p1,1)", name, "secret1");
            Assert.Equal(typeof(Program).Assembly.GetName().Version.ToString(), Program.Query("banben"));
            Program.usern = name;
            // quchudl logs out the account named in Program.usern, setting its login back to 0.
            Program.quchudl();
            Assert.Equal(0, Convert.ToInt32(Ui.Db("select login from csever where username=@p0", name)));

            // With the server out of reach the query gives no version instead of failing.
            string setting = SystemConfig.GetConfigData("ConnectionString", "");
            try
            {
                // Swaps port 1433 in the setting for a free port where nothing listens and adds a
                // one-second connect timeout. The finally block puts the setting back even if the
                // assertion throws.
                SystemConfig.WriteConfigData("ConnectionString", setting.Replace(",1433;", "," + BrowserFormTests.FreePort() + ";") + ";Connect Timeout=1");
                Assert.Null(Program.Query("banben"));
            }
            finally
            {
                SystemConfig.WriteConfigData("ConnectionString", setting);
            }
        }
    }
}
