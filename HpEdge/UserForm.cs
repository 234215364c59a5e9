/*
 * Runs one fixed-size window holding three overlapping panels, for login, registration and
 * password change, and every handler that changes visibility leaves exactly one of them showing.
 * Each submit handler first checks the trimmed text locally. It then opens its own SqlConnection,
 * using a connection string obtained from MouseHookHelper.DESDecrypt, and runs parameterised
 * queries against the csever table. A successful login, registration or password change saves the
 * username and password through SystemConfig, and GetUsername reloads that pair into every panel.
 * Login sets Program.loginyes before closing the form, which lets UserForm_FormClosing tell a
 * completed login from a plain close.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace HpEdge
{
    public partial class UserForm : Form
    {
        public UserForm()
        {
            // Wires every Click handler plus Load and FormClosing, so the handlers below run only
            // through those events.
            InitializeComponent();
        }

        private void UserForm_Load(object sender, EventArgs e)
        {
            // Centres the login panel. At the designer's 427x275 form size (minimum equals
            // maximum), this gives Top = (275 - 179) / 2 - 20 = 28 and Left = (427 - 362) / 2 - 8
            // = 24, with integer division dropping the half pixel.
            this.Loginjm.Top = (this.Height - this.Loginjm.Height) / 2 - 20;
            this.Loginjm.Left = (this.Width - this.Loginjm.Width) / 2 - 8;
            this.Loginjm.Visible = true;
            this.Regjm.Visible = false;
            this.Changjm.Visible = false;
            // Fills every panel from the saved configuration before the test below reads
            // UserName.Text.
            this.GetUsername();
            // The form is not yet visible during Load, and Focus has no effect on a control that
            // cannot take focus, so the form is shown first. When a username is remembered, the
            // login button gets focus.
            this.Show();
            if (this.UserName.Text != "")
                this.UserLg.Focus();
        }

        private void UserForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close without a successful login unregisters hotkey ids 100 to 106 for this
            // window handle and sends message 16 (the Win32 WM_CLOSE) to the window in
            // Program.ckm.
            if (!Program.loginyes)
            {
                AppHotKey.UnRegKey(this.Handle, 100);
                AppHotKey.UnRegKey(this.Handle, 101);
                AppHotKey.UnRegKey(this.Handle, 102);
                AppHotKey.UnRegKey(this.Handle, 103);
                AppHotKey.UnRegKey(this.Handle, 104);
                AppHotKey.UnRegKey(this.Handle, 105);
                AppHotKey.UnRegKey(this.Handle, 106);
                MouseHookHelper.SendMessage(Program.ckm, 16U, 0, 0);
            }
        }

        private void UserLg_Click(object sender, EventArgs e)
        {
            // Both inputs are trimmed, so surrounding spaces neither count toward the length rule
            // nor reach the query; the text boxes already cap input at 16 characters.
            string username = this.UserName.Text.Trim();
            string password = this.Password.Text.Trim();
            // Length > 5 means at least six characters after trimming. For "user01" with "12345",
            // the password fails this test, is not blank, and so reaches the shorter-than-six
            // message at the end.
            if (username.Length > 5 && password.Length > 5)
            {
				// 用户名大于5位
                string conn = MouseHookHelper.DESDecrypt("52GJzkaCaayJZUoa8Q3vAx00NItYyGkZ9x81sNFaolKlR4wYTGzNJ2PTKRhBZrKdMT + nN + GWHGVUmcJNHNwBM15gxzQHDhb3sfcOXRSiYfJGi2gLt0JkQibC73JjV7b5M3Ov6Y2IJo54j7os9XqRzA ==", "CHANGEME");
                // Opens a connection for this click alone; on every path that does not throw, it
                // is closed and disposed at the end of this branch.
                SqlConnection sqlConnection = new SqlConnection(conn);
                sqlConnection.Open();
                // Matches the exact username and password pair. Read followed by HasRows only
                // decides whether a row exists; no column is read.
                SqlCommand sqlCommand = new SqlCommand("select * from csever where username=@username and possword=@possword", sqlConnection);
                sqlCommand.Parameters.AddWithValue("@username", username);
                sqlCommand.Parameters.AddWithValue("@possword", password);
                SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
                sqlDataReader.Read();
                if (sqlDataReader.HasRows)
                {
                    // Closed before the next command, because by default a SqlConnection allows
                    // only one open reader at a time.
                    sqlDataReader.Close();
                    // Same pair plus login=0. An account whose login flag is not 0 gets the
                    // already-logged-in message instead.
                    sqlCommand = new SqlCommand("select * from csever where username=@username and possword=@possword and login=0", sqlConnection);
                    sqlCommand.Parameters.AddWithValue("@username", username);
                    sqlCommand.Parameters.AddWithValue("@possword", password);
                    sqlDataReader = sqlCommand.ExecuteReader();
                    sqlDataReader.Read();
                    if (sqlDataReader.HasRows)
                    {
                        sqlDataReader.Close();
                        // Sets login to 1 and stamps dltime with nchar(19) text from CONVERT style
                        // 113 of the server's getdate().
                        string cmdText = "update csever set   dltime=CONVERT(nchar(19) ,getdate(), 113 ) ,login=1 where username=@username";
                        SqlCommand sqlCommand2 = new SqlCommand(cmdText, sqlConnection);
                        sqlCommand2.Parameters.AddWithValue("@username", username);
                        sqlCommand2.ExecuteNonQuery();
                        sqlCommand2.Dispose();
                        // Stores the credentials under the keys "UserName" and "Password" (the
                        // designer Names of the login boxes), which GetUsername reads back.
                        SystemConfig.WriteConfigData(this.UserName.Name, this.UserName.Text.Trim());
                        SystemConfig.WriteConfigData(this.Password.Name, this.Password.Text.Trim());
                        this.GetUsername();
                        // loginyes must be set before the close message below, so that
                        // UserForm_FormClosing skips its cleanup. Program.usern receives the
                        // logged-in name.
                        Program.loginyes = true;
                        Program.usern = username;
                        // Message 16 is WM_CLOSE, so the form closes through the normal
                        // FormClosing path.
                        MouseHookHelper.SendMessage(this.Handle, 16U, 0, 0);
                    }
                    else
                        MessageBox.Show("账号已经被登录", "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("用户名或者密码错误!", "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // Reached after each of the three outcomes; closing a reader that was already
                // closed above has no effect.
                sqlDataReader.Close();
                sqlDataReader.Dispose();
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
            else if (string.IsNullOrWhiteSpace(username) || string.IsNullOrWhiteSpace(password))
            {
                // Blank or whitespace-only fields are reported here, before the length message.
                MessageBox.Show("用户名或密码不可为空", "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (username.Length < 6 || password.Length < 6)
            {
                // Any remaining failure of the first test: some field has one to five characters
                // after trimming.
                MessageBox.Show("用户名或密码应为不少于6位的非空格等特殊字符", "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void UserRegs_Click(object sender, EventArgs e)
        {
            string username = this.UserNamer.Text.Trim();
            // This gate checks for non-blank fields, a username of at least six trimmed characters
            // and matching passwords, but not password length. A pair such as "12345"/"12345"
            // therefore passes, runs the duplicate-name query, and only then gets the length
            // message from the inner checks.
            if (!string.IsNullOrWhiteSpace(this.UserNamer.Text) && !string.IsNullOrWhiteSpace(this.Passwordr1.Text) && (!string.IsNullOrWhiteSpace(this.Passwordr2.Text) && this.UserNamer.Text.Trim().Length > 5) && this.Passwordr1.Text.Trim() == this.Passwordr2.Text.Trim())
            {
                string conn = MouseHookHelper.DESDecrypt("52GJzkaCaayJZUoa8Q3vAx00NItYyGkZ9x81sNFaolKlR4wYTGzNJ2PTKRhBZrKdMT + nN + GWHGVUmcJNHNwBM15gxzQHDhb3sfcOXRSiYfJGi2gLt0JkQibC73JjV7b5M3Ov6Y2IJo54j7os9XqRzA ==", "CHANGEME");
                SqlConnection sqlConnection = new SqlConnection(conn);
                sqlConnection.Open();
                // Registration is refused if any row already has this username, whatever its
                // password.
                SqlCommand sqlCommand = new SqlCommand("select * from csever where username=@username", sqlConnection);
                sqlCommand.Parameters.AddWithValue("@username", username);
                SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
                sqlDataReader.Read();
                if (sqlDataReader.HasRows)
                {
                    MessageBox.Show("该用户名已被注册，请使用其他用户名", "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.UserNamer.Focus();
                }
                else
                {
                    // Closed before the insert, since only one reader can be open on the
                    // connection.
                    sqlDataReader.Close();
                    // Repeats the outer test and adds the password length rule; checking
                    // Passwordr2 is enough because both entries must be equal.
                    if (this.UserNamer.Text.Trim().Length > 5 && this.Passwordr2.Text.Trim().Length > 5 && this.Passwordr1.Text.Trim() == this.Passwordr2.Text.Trim())
                    {
                        // Supplies only the username, the password and a zctime stamp; any other
                        // columns are left to the table's defaults.
                        string cmdText = "insert into csever(username,possword,zctime) values (@username,@possword,CONVERT(nchar(19) ,getdate(), 113 ))";
                        SqlCommand sqlCommand1 = new SqlCommand(cmdText, sqlConnection);
                        sqlCommand1.Parameters.AddWithValue("@username", this.UserNamer.Text.Trim());
                        sqlCommand1.Parameters.AddWithValue("@possword", this.Passwordr1.Text.Trim());
                        sqlCommand1.ExecuteNonQuery();
                        sqlCommand1.Dispose();
                        MessageBox.Show("您已注册成功！", "拍牌助手");
                        // Saves the new credentials under the login boxes' keys, so GetUsername
                        // prefills the login panel before it is shown again.
                        SystemConfig.WriteConfigData(this.UserName.Name, this.UserNamer.Text.Trim());
                        SystemConfig.WriteConfigData(this.Password.Name, this.Passwordr1.Text.Trim());
                        this.GetUsername();
                        // Returns to the login panel with the same placement as UserForm_Load.
                        this.Loginjm.Top = (this.Height - this.Loginjm.Height) / 2 - 20;
                        this.Loginjm.Left = (this.Width - this.Loginjm.Width) / 2 - 8;
                        this.Loginjm.Visible = true;
                        this.Regjm.Visible = false;
                        this.Changjm.Visible = false;
                    }
                    else if (this.Passwordr1.Text.Trim() != this.Passwordr2.Text.Trim())
                    {
                        MessageBox.Show("注册失败，两次输入的密码不一致！", "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (this.UserNamer.Text.Trim().Length < 6 || this.Passwordr1.Text.Trim().Length < 6 || this.Passwordr2.Text.Trim().Length < 6)
                    {
                        // Reached when the two passwords match but are shorter than six
                        // characters.
                        MessageBox.Show("注册失败，用户名和密码长度均不得少于6位", "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                sqlDataReader.Dispose();
                sqlDataReader.Dispose();
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
            else if (string.IsNullOrWhiteSpace(this.UserNamer.Text) || string.IsNullOrWhiteSpace(this.Passwordr1.Text) || string.IsNullOrWhiteSpace(this.Passwordr2.Text))
            {
                // Failures of the outer gate are reported in this order: a blank field, a short
                // username, then a password mismatch.
                MessageBox.Show("注册失败，用户名或者密码不可为空！", "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (this.UserNamer.Text.Trim().Length < 6)
            {
                // The upper bound of 16 in this message comes from MaxLength on the text boxes,
                // not from a check here.
                MessageBox.Show("注册失败，用户名应不少于6位,不多于16位！", "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (this.Passwordr1.Text.Trim() != this.Passwordr2.Text.Trim())
            {
                MessageBox.Show("注册失败，两次输入的密码不一致！", "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void Changpws_Click(object sender, EventArgs e)
        {
            // Requires at least six trimmed characters in the username, the old password and the
            // confirmation, plus a new password that differs from the old one and equals its
            // confirmation. The new password's length follows from that equality.
            if (this.UserNamec.Text.Trim().Length > 5 && this.Passwordc.Text.Trim().Length > 5 && (this.Passwordc2.Text.Trim().Length > 5 && this.Passwordc.Text.Trim() != this.Passwordc1.Text.Trim()) && this.Passwordc1.Text.Trim() == this.Passwordc2.Text.Trim())
            {
                string conn = MouseHookHelper.DESDecrypt("52GJzkaCaayJZUoa8Q3vAx00NItYyGkZ9x81sNFaolKlR4wYTGzNJ2PTKRhBZrKdMT + nN + GWHGVUmcJNHNwBM15gxzQHDhb3sfcOXRSiYfJGi2gLt0JkQibC73JjV7b5M3Ov6Y2IJo54j7os9XqRzA ==", "CHANGEME");
                string username = this.UserNamec.Text.Trim();
                string password = this.Passwordc.Text.Trim();
                SqlConnection sqlConnection = new SqlConnection(conn);
                sqlConnection.Open();
                // Verifies the old password against the stored pair before anything is changed.
                SqlCommand sqlCommand = new SqlCommand("select * from csever where username=@username and possword=@possword", sqlConnection);
                sqlCommand.Parameters.AddWithValue("@username", username);
                sqlCommand.Parameters.AddWithValue("@possword", password);
                SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
                sqlDataReader.Read();
                if (sqlDataReader.HasRows)
                {
                    sqlDataReader.Close();
                    // Same test as the entry condition, applied to the same field values.
                    if (this.UserNamec.Text.Trim().Length > 5 && this.Passwordc.Text.Trim().Length > 5 && (this.Passwordc2.Text.Trim().Length > 5 && this.Passwordc.Text.Trim() != this.Passwordc1.Text.Trim()) && this.Passwordc1.Text.Trim() == this.Passwordc2.Text.Trim())
                    {
                        // Updates by username alone; the old password was already matched by the
                        // query above.
                        string cmdText = "update csever set   possword=@possword where username=@username";
                        Console.WriteLine(cmdText);
                        SqlCommand sqlCommand2 = new SqlCommand(cmdText, sqlConnection);
                        sqlCommand2.Parameters.AddWithValue("@possword", this.Passwordc1.Text.Trim());
                        sqlCommand2.Parameters.AddWithValue("@username", username);
                        sqlCommand2.ExecuteNonQuery();
                        MessageBox.Show("您已修改密码成功,请记住密码！", "拍牌助手");
                        sqlCommand2.Dispose();
                        // Stores the new password as the remembered one, so the login panel is
                        // refilled with it.
                        SystemConfig.WriteConfigData(this.UserName.Name, this.UserNamec.Text.Trim());
                        SystemConfig.WriteConfigData(this.Password.Name, this.Passwordc1.Text.Trim());
                        this.GetUsername();
                        this.Loginjm.Top = (this.Height - this.Loginjm.Height) / 2 - 20;
                        this.Loginjm.Left = (this.Width - this.Loginjm.Width) / 2 - 8;
                        this.Loginjm.Visible = true;
                        this.Regjm.Visible = false;
                        this.Changjm.Visible = false;
                    }
                }
                else
                {
                    // No row matches the pair, so a second lookup by username alone tells a wrong
                    // password apart from an unknown user.
                    sqlDataReader.Close();
                    sqlCommand = new SqlCommand("select * from csever where username=@username", sqlConnection);
                    sqlCommand.Parameters.AddWithValue("@username", username);
                    sqlDataReader = sqlCommand.ExecuteReader();
                    sqlDataReader.Read();
                    if (sqlDataReader.HasRows)
                    {
                        MessageBox.Show("修改失败,用户密码错误！", "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("修改失败,用户名不存在！", "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                sqlDataReader.Close();
                sqlDataReader.Dispose();
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
            else if (string.IsNullOrWhiteSpace(this.UserNamec.Text) || string.IsNullOrWhiteSpace(this.Passwordc.Text) || (string.IsNullOrWhiteSpace(this.Passwordc1.Text) || string.IsNullOrWhiteSpace(this.Passwordc2.Text)))
            {
                // Failures are reported in this order: a blank field, any field under six
                // characters, a new password equal to the old one, then a confirmation mismatch.
                MessageBox.Show("修改失败，用户名或者密码不可为空！", "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (this.UserNamec.Text.Trim().Length < 6 || this.Passwordc.Text.Trim().Length < 6 || (this.Passwordc1.Text.Trim().Length < 6 || this.Passwordc2.Text.Trim().Length < 6))
            {
                MessageBox.Show("修改失败,用户名或密码长度少于6位", "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (this.Passwordc.Text.Trim() == this.Passwordc1.Text.Trim())
            {
                MessageBox.Show("修改失败,新密码和原密码一致！", "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (this.Passwordc1.Text.Trim() != this.Passwordc2.Text.Trim())
            {
                MessageBox.Show("修改失败,确认密码和新密码输入不一致！", "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void UserRegst_Click(object sender, EventArgs e)
        {
            // Returns from registration to the login panel with the load-time placement.
            // GetUsername is not called, so typed text stays in the registration fields.
            this.Loginjm.Top = (this.Height - this.Loginjm.Height) / 2 - 20;
            this.Loginjm.Left = (this.Width - this.Loginjm.Width) / 2 - 8;
            this.Loginjm.Visible = true;
            this.Regjm.Visible = false;
            this.Changjm.Visible = false;
            this.UserLg.Focus();
        }

        private void Changpwst_Click(object sender, EventArgs e)
        {
            // Same as UserRegst_Click, for leaving the password change panel.
            this.Loginjm.Top = (this.Height - this.Loginjm.Height) / 2 - 20;
            this.Loginjm.Left = (this.Width - this.Loginjm.Width) / 2 - 8;
            this.Loginjm.Visible = true;
            this.Regjm.Visible = false;
            this.Changjm.Visible = false;
            this.UserLg.Focus();
        }

        private void Changpw_Click(object sender, EventArgs e)
        {
            // The 289x223 panel uses smaller offsets: at 427x275, Top = (275 - 223) / 2 - 15 = 11
            // and Left = (427 - 289) / 2 - 10 = 59.
            this.Changjm.Top = (this.Height - this.Changjm.Height) / 2 - 15;
            this.Changjm.Left = (this.Width - this.Changjm.Width) / 2 - 10;
            this.Loginjm.Visible = false;
            this.Regjm.Visible = false;
            this.Changjm.Visible = true;
            this.Changpws.Focus();
        }

        private void UserReg_Click(object sender, EventArgs e)
        {
            // Same placement as Changpw_Click, since Regjm is also 289x223.
            this.Regjm.Top = (this.Height - this.Regjm.Height) / 2 - 15;
            this.Regjm.Left = (this.Width - this.Regjm.Width) / 2 - 10;
            this.Loginjm.Visible = false;
            this.Regjm.Visible = true;
            this.Changjm.Visible = false;
            this.UserRegs.Focus();
        }

        /// <summary>
        /// Reads the two remembered values, each defaulting to empty when absent, and copies them
        /// into all three panels. Every password box, including the change panel's new and confirm
        /// fields, receives the same saved password.
        /// </summary>
        private void GetUsername()
        {
            this.UserName.Text = SystemConfig.GetConfigData(this.UserName.Name, string.Empty).Trim();
            this.Password.Text = SystemConfig.GetConfigData(this.Password.Name, string.Empty).Trim();
            // The registration and change panels reuse the login boxes' keys, so all panels share
            // one remembered pair.
            this.UserNamer.Text = SystemConfig.GetConfigData(this.UserName.Name, string.Empty).Trim();
            this.Passwordr1.Text = SystemConfig.GetConfigData(this.Password.Name, string.Empty).Trim();
            this.Passwordr2.Text = SystemConfig.GetConfigData(this.Password.Name, string.Empty).Trim();
            this.UserNamec.Text = SystemConfig.GetConfigData(this.UserName.Name, string.Empty).Trim();
            this.Passwordc.Text = SystemConfig.GetConfigData(this.Password.Name, string.Empty).Trim();
            this.Passwordc1.Text = SystemConfig.GetConfigData(this.Password.Name, string.Empty).Trim();
            this.Passwordc2.Text = SystemConfig.GetConfigData(this.Password.Name, string.Empty).Trim();
        }
    }
}
