using System.Windows.Forms;

namespace HpEdge
{
    partial class UserForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.Windows.Forms.Panel Loginjm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button Changpw;
        private System.Windows.Forms.Button UserLg;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox Password;
        private System.Windows.Forms.TextBox UserName;
        private System.Windows.Forms.Button UserReg;
        private System.Windows.Forms.Panel Regjm;
        private System.Windows.Forms.TextBox UserNamer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox Passwordr2;
        private System.Windows.Forms.TextBox Passwordr1;
        private System.Windows.Forms.Button UserRegst;
        private System.Windows.Forms.Button UserRegs;
        private System.Windows.Forms.Panel Changjm;
        private System.Windows.Forms.Button Changpwst;
        private System.Windows.Forms.Button Changpws;
        private System.Windows.Forms.TextBox Passwordc2;
        private System.Windows.Forms.TextBox Passwordc1;
        private System.Windows.Forms.TextBox UserNamec;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox Passwordc;
        private System.Windows.Forms.Label label9;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserForm));
            this.Loginjm = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.Changpw = new System.Windows.Forms.Button();
            this.UserLg = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.Password = new System.Windows.Forms.TextBox();
            this.UserName = new System.Windows.Forms.TextBox();
            this.UserReg = new System.Windows.Forms.Button();
            this.Regjm = new System.Windows.Forms.Panel();
            this.UserRegst = new System.Windows.Forms.Button();
            this.UserRegs = new System.Windows.Forms.Button();
            this.Passwordr2 = new System.Windows.Forms.TextBox();
            this.Passwordr1 = new System.Windows.Forms.TextBox();
            this.UserNamer = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.Changjm = new System.Windows.Forms.Panel();
            this.Passwordc = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.Changpwst = new System.Windows.Forms.Button();
            this.Changpws = new System.Windows.Forms.Button();
            this.Passwordc2 = new System.Windows.Forms.TextBox();
            this.Passwordc1 = new System.Windows.Forms.TextBox();
            this.UserNamec = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.Loginjm.SuspendLayout();
            this.Regjm.SuspendLayout();
            this.Changjm.SuspendLayout();
            this.SuspendLayout();
            // 
            // Loginjm
            // 
            this.Loginjm.Controls.Add(this.label1);
            this.Loginjm.Controls.Add(this.Changpw);
            this.Loginjm.Controls.Add(this.UserLg);
            this.Loginjm.Controls.Add(this.label3);
            this.Loginjm.Controls.Add(this.Password);
            this.Loginjm.Controls.Add(this.UserName);
            this.Loginjm.Controls.Add(this.UserReg);
            this.Loginjm.Location = new System.Drawing.Point(18, 31);
            this.Loginjm.Margin = new System.Windows.Forms.Padding(0);
            this.Loginjm.Name = "Loginjm";
            this.Loginjm.Size = new System.Drawing.Size(362, 179);
            this.Loginjm.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(48, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 27);
            this.label1.TabIndex = 23;
            this.label1.Text = "用 户 名：";
            this.label1.UseCompatibleTextRendering = true;
            // 
            // Changpw
            // 
            this.Changpw.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Changpw.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Changpw.Location = new System.Drawing.Point(255, 126);
            this.Changpw.Name = "Changpw";
            this.Changpw.Size = new System.Drawing.Size(94, 39);
            this.Changpw.TabIndex = 21;
            this.Changpw.Text = "修改密码";
            this.Changpw.UseCompatibleTextRendering = true;
            this.Changpw.UseVisualStyleBackColor = false;
            this.Changpw.Click += new System.EventHandler(this.Changpw_Click);
            // 
            // UserLg
            // 
            this.UserLg.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.UserLg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.UserLg.Location = new System.Drawing.Point(134, 126);
            this.UserLg.Name = "UserLg";
            this.UserLg.Size = new System.Drawing.Size(94, 39);
            this.UserLg.TabIndex = 20;
            this.UserLg.Text = "用户登录";
            this.UserLg.UseCompatibleTextRendering = true;
            this.UserLg.UseMnemonic = false;
            this.UserLg.UseVisualStyleBackColor = false;
            this.UserLg.Click += new System.EventHandler(this.UserLg_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(54, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 27);
            this.label3.TabIndex = 22;
            this.label3.Text = "密    码：";
            this.label3.UseCompatibleTextRendering = true;
            // 
            // Password
            // 
            this.Password.Location = new System.Drawing.Point(134, 65);
            this.Password.Margin = new System.Windows.Forms.Padding(0);
            this.Password.MaxLength = 16;
            this.Password.Name = "Password";
            this.Password.Size = new System.Drawing.Size(164, 29);
            this.Password.TabIndex = 18;
            this.Password.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Password.UseSystemPasswordChar = true;
            this.Password.WordWrap = false;
            // 
            // UserName
            // 
            this.UserName.Location = new System.Drawing.Point(134, 18);
            this.UserName.Margin = new System.Windows.Forms.Padding(0);
            this.UserName.MaxLength = 16;
            this.UserName.Name = "UserName";
            this.UserName.Size = new System.Drawing.Size(164, 29);
            this.UserName.TabIndex = 17;
            this.UserName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.UserName.WordWrap = false;
            // 
            // UserReg
            // 
            this.UserReg.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.UserReg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.UserReg.Location = new System.Drawing.Point(13, 126);
            this.UserReg.Name = "UserReg";
            this.UserReg.Size = new System.Drawing.Size(94, 39);
            this.UserReg.TabIndex = 19;
            this.UserReg.Text = "用户注册";
            this.UserReg.UseCompatibleTextRendering = true;
            this.UserReg.UseVisualStyleBackColor = false;
            this.UserReg.Click += new System.EventHandler(this.UserReg_Click);
            // 
            // Regjm
            // 
            this.Regjm.Controls.Add(this.UserRegst);
            this.Regjm.Controls.Add(this.UserRegs);
            this.Regjm.Controls.Add(this.Passwordr2);
            this.Regjm.Controls.Add(this.Passwordr1);
            this.Regjm.Controls.Add(this.UserNamer);
            this.Regjm.Controls.Add(this.label5);
            this.Regjm.Controls.Add(this.label4);
            this.Regjm.Controls.Add(this.label2);
            this.Regjm.Location = new System.Drawing.Point(474, 12);
            this.Regjm.Name = "Regjm";
            this.Regjm.Size = new System.Drawing.Size(289, 223);
            this.Regjm.TabIndex = 18;
            // 
            // UserRegst
            // 
            this.UserRegst.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.UserRegst.Cursor = System.Windows.Forms.Cursors.Hand;
            this.UserRegst.Location = new System.Drawing.Point(178, 164);
            this.UserRegst.Name = "UserRegst";
            this.UserRegst.Size = new System.Drawing.Size(94, 39);
            this.UserRegst.TabIndex = 31;
            this.UserRegst.Text = "退出注册";
            this.UserRegst.UseCompatibleTextRendering = true;
            this.UserRegst.UseVisualStyleBackColor = false;
            this.UserRegst.Click += new System.EventHandler(this.UserRegst_Click);
            // 
            // UserRegs
            // 
            this.UserRegs.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.UserRegs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.UserRegs.Location = new System.Drawing.Point(17, 164);
            this.UserRegs.Name = "UserRegs";
            this.UserRegs.Size = new System.Drawing.Size(94, 39);
            this.UserRegs.TabIndex = 30;
            this.UserRegs.Text = "注册";
            this.UserRegs.UseCompatibleTextRendering = true;
            this.UserRegs.UseVisualStyleBackColor = false;
            this.UserRegs.Click += new System.EventHandler(this.UserRegs_Click);
            // 
            // Passwordr2
            // 
            this.Passwordr2.Location = new System.Drawing.Point(108, 118);
            this.Passwordr2.Margin = new System.Windows.Forms.Padding(0);
            this.Passwordr2.MaxLength = 16;
            this.Passwordr2.Name = "Passwordr2";
            this.Passwordr2.Size = new System.Drawing.Size(164, 29);
            this.Passwordr2.TabIndex = 29;
            this.Passwordr2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Passwordr2.UseSystemPasswordChar = true;
            this.Passwordr2.WordWrap = false;
            // 
            // Passwordr1
            // 
            this.Passwordr1.Location = new System.Drawing.Point(108, 72);
            this.Passwordr1.Margin = new System.Windows.Forms.Padding(0);
            this.Passwordr1.MaxLength = 16;
            this.Passwordr1.Name = "Passwordr1";
            this.Passwordr1.Size = new System.Drawing.Size(164, 29);
            this.Passwordr1.TabIndex = 28;
            this.Passwordr1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Passwordr1.UseSystemPasswordChar = true;
            this.Passwordr1.WordWrap = false;
            // 
            // UserNamer
            // 
            this.UserNamer.Location = new System.Drawing.Point(108, 23);
            this.UserNamer.Margin = new System.Windows.Forms.Padding(0);
            this.UserNamer.MaxLength = 16;
            this.UserNamer.Name = "UserNamer";
            this.UserNamer.Size = new System.Drawing.Size(164, 29);
            this.UserNamer.TabIndex = 27;
            this.UserNamer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.UserNamer.WordWrap = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.SystemColors.Control;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(17, 121);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 27);
            this.label5.TabIndex = 26;
            this.label5.Text = "确认密码：";
            this.label5.UseCompatibleTextRendering = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.SystemColors.Control;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(24, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 27);
            this.label4.TabIndex = 25;
            this.label4.Text = "密     码：";
            this.label4.UseCompatibleTextRendering = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(24, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 27);
            this.label2.TabIndex = 24;
            this.label2.Text = "用 户 名：";
            this.label2.UseCompatibleTextRendering = true;
            // 
            // Changjm
            // 
            this.Changjm.Controls.Add(this.Passwordc);
            this.Changjm.Controls.Add(this.label9);
            this.Changjm.Controls.Add(this.Changpwst);
            this.Changjm.Controls.Add(this.Changpws);
            this.Changjm.Controls.Add(this.Passwordc2);
            this.Changjm.Controls.Add(this.Passwordc1);
            this.Changjm.Controls.Add(this.UserNamec);
            this.Changjm.Controls.Add(this.label6);
            this.Changjm.Controls.Add(this.label7);
            this.Changjm.Controls.Add(this.label8);
            this.Changjm.Location = new System.Drawing.Point(166, 250);
            this.Changjm.Name = "Changjm";
            this.Changjm.Size = new System.Drawing.Size(289, 223);
            this.Changjm.TabIndex = 19;
            // 
            // Passwordc
            // 
            this.Passwordc.Location = new System.Drawing.Point(108, 49);
            this.Passwordc.Margin = new System.Windows.Forms.Padding(0);
            this.Passwordc.MaxLength = 16;
            this.Passwordc.Name = "Passwordc";
            this.Passwordc.Size = new System.Drawing.Size(164, 29);
            this.Passwordc.TabIndex = 28;
            this.Passwordc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Passwordc.UseSystemPasswordChar = true;
            this.Passwordc.WordWrap = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.SystemColors.Control;
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(24, 52);
            this.label9.Margin = new System.Windows.Forms.Padding(0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(81, 27);
            this.label9.TabIndex = 33;
            this.label9.Text = "原 密 码：";
            this.label9.UseCompatibleTextRendering = true;
            // 
            // Changpwst
            // 
            this.Changpwst.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Changpwst.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Changpwst.Location = new System.Drawing.Point(178, 178);
            this.Changpwst.Name = "Changpwst";
            this.Changpwst.Size = new System.Drawing.Size(94, 39);
            this.Changpwst.TabIndex = 32;
            this.Changpwst.Text = "退出修改";
            this.Changpwst.UseCompatibleTextRendering = true;
            this.Changpwst.UseVisualStyleBackColor = false;
            this.Changpwst.Click += new System.EventHandler(this.Changpwst_Click);
            // 
            // Changpws
            // 
            this.Changpws.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Changpws.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Changpws.Location = new System.Drawing.Point(17, 178);
            this.Changpws.Name = "Changpws";
            this.Changpws.Size = new System.Drawing.Size(94, 39);
            this.Changpws.TabIndex = 31;
            this.Changpws.Text = "确认修改";
            this.Changpws.UseCompatibleTextRendering = true;
            this.Changpws.UseVisualStyleBackColor = false;
            this.Changpws.Click += new System.EventHandler(this.Changpws_Click);
            // 
            // Passwordc2
            // 
            this.Passwordc2.Location = new System.Drawing.Point(107, 135);
            this.Passwordc2.Margin = new System.Windows.Forms.Padding(0);
            this.Passwordc2.MaxLength = 16;
            this.Passwordc2.Name = "Passwordc2";
            this.Passwordc2.Size = new System.Drawing.Size(164, 29);
            this.Passwordc2.TabIndex = 30;
            this.Passwordc2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Passwordc2.UseSystemPasswordChar = true;
            this.Passwordc2.WordWrap = false;
            // 
            // Passwordc1
            // 
            this.Passwordc1.Location = new System.Drawing.Point(107, 92);
            this.Passwordc1.Margin = new System.Windows.Forms.Padding(0);
            this.Passwordc1.MaxLength = 16;
            this.Passwordc1.Name = "Passwordc1";
            this.Passwordc1.Size = new System.Drawing.Size(164, 29);
            this.Passwordc1.TabIndex = 29;
            this.Passwordc1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Passwordc1.UseSystemPasswordChar = true;
            this.Passwordc1.WordWrap = false;
            // 
            // UserNamec
            // 
            this.UserNamec.Location = new System.Drawing.Point(108, 6);
            this.UserNamec.Margin = new System.Windows.Forms.Padding(0);
            this.UserNamec.MaxLength = 16;
            this.UserNamec.Name = "UserNamec";
            this.UserNamec.Size = new System.Drawing.Size(164, 29);
            this.UserNamec.TabIndex = 27;
            this.UserNamec.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.UserNamec.WordWrap = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.SystemColors.Control;
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(17, 138);
            this.label6.Margin = new System.Windows.Forms.Padding(0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 27);
            this.label6.TabIndex = 26;
            this.label6.Text = "确认密码：";
            this.label6.UseCompatibleTextRendering = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.SystemColors.Control;
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(24, 95);
            this.label7.Margin = new System.Windows.Forms.Padding(0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 27);
            this.label7.TabIndex = 25;
            this.label7.Text = "新 密 码：";
            this.label7.UseCompatibleTextRendering = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.SystemColors.Control;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(24, 9);
            this.label8.Margin = new System.Windows.Forms.Padding(0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(81, 27);
            this.label8.TabIndex = 24;
            this.label8.Text = "用 户 名：";
            this.label8.UseCompatibleTextRendering = true;
            // 
            // UserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(411, 236);
            this.Controls.Add(this.Changjm);
            this.Controls.Add(this.Regjm);
            this.Controls.Add(this.Loginjm);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(427, 275);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(427, 275);
            this.Name = "UserForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户登录界面";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserForm_FormClosing);
            this.Load += new System.EventHandler(this.UserForm_Load);
            this.Loginjm.ResumeLayout(false);
            this.Loginjm.PerformLayout();
            this.Regjm.ResumeLayout(false);
            this.Regjm.PerformLayout();
            this.Changjm.ResumeLayout(false);
            this.Changjm.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
