namespace HpEdge
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox shoucjjje;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox shoucxgsj;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ercjjje;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox ercxgsj;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox zhintjsj;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox zhintjcj;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox qiangztjsj;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox zhijcjje;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox yijcjje;
        private System.Windows.Forms.Button kaishi;
        private System.Windows.Forms.Button tingzhi;
        private System.Windows.Forms.Button gonggao;
        private System.Windows.Forms.Button dating;
        private System.Windows.Forms.Button gerendl;
        private System.Windows.Forms.Button moni;
        private System.Windows.Forms.Button lianxi;
        private System.Windows.Forms.CheckBox zhiding;
        private System.Windows.Forms.Label zhuangtai;
        private System.Windows.Forms.Timer timer1;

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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.shoucjjje = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.shoucxgsj = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ercjjje = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ercxgsj = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.zhintjsj = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.zhintjcj = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.qiangztjsj = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.zhijcjje = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.yijcjje = new System.Windows.Forms.TextBox();
            this.kaishi = new System.Windows.Forms.Button();
            this.tingzhi = new System.Windows.Forms.Button();
            this.gonggao = new System.Windows.Forms.Button();
            this.dating = new System.Windows.Forms.Button();
            this.gerendl = new System.Windows.Forms.Button();
            this.moni = new System.Windows.Forms.Button();
            this.lianxi = new System.Windows.Forms.Button();
            this.zhiding = new System.Windows.Forms.CheckBox();
            this.zhuangtai = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "首次加价金额：";
            // 
            // shoucjjje
            // 
            this.shoucjjje.Location = new System.Drawing.Point(122, 15);
            this.shoucjjje.Name = "shoucjjje";
            this.shoucjjje.Size = new System.Drawing.Size(90, 23);
            this.shoucjjje.TabIndex = 1;
            this.shoucjjje.Text = "700";
            this.shoucjjje.TextChanged += new System.EventHandler(this.Celue_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "首次修改时间：";
            // 
            // shoucxgsj
            // 
            this.shoucxgsj.Location = new System.Drawing.Point(122, 47);
            this.shoucxgsj.Name = "shoucxgsj";
            this.shoucxgsj.Size = new System.Drawing.Size(90, 23);
            this.shoucxgsj.TabIndex = 3;
            this.shoucxgsj.Text = "40";
            this.shoucxgsj.TextChanged += new System.EventHandler(this.Celue_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "二次加价金额：";
            // 
            // ercjjje
            // 
            this.ercjjje.Location = new System.Drawing.Point(122, 79);
            this.ercjjje.Name = "ercjjje";
            this.ercjjje.Size = new System.Drawing.Size(90, 23);
            this.ercjjje.TabIndex = 5;
            this.ercjjje.Text = "700";
            this.ercjjje.TextChanged += new System.EventHandler(this.Celue_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 17);
            this.label4.TabIndex = 6;
            this.label4.Text = "二次修改时间：";
            // 
            // ercxgsj
            // 
            this.ercxgsj.Location = new System.Drawing.Point(122, 111);
            this.ercxgsj.Name = "ercxgsj";
            this.ercxgsj.Size = new System.Drawing.Size(90, 23);
            this.ercxgsj.TabIndex = 7;
            this.ercxgsj.Text = "48";
            this.ercxgsj.TextChanged += new System.EventHandler(this.Celue_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 146);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 17);
            this.label5.TabIndex = 8;
            this.label5.Text = "智能提交时间：";
            // 
            // zhintjsj
            // 
            this.zhintjsj.Location = new System.Drawing.Point(122, 143);
            this.zhintjsj.Name = "zhintjsj";
            this.zhintjsj.Size = new System.Drawing.Size(90, 23);
            this.zhintjsj.TabIndex = 9;
            this.zhintjsj.Text = "55";
            this.zhintjsj.TextChanged += new System.EventHandler(this.Celue_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(232, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 17);
            this.label6.TabIndex = 10;
            this.label6.Text = "智能提交差价：";
            // 
            // zhintjcj
            // 
            this.zhintjcj.Location = new System.Drawing.Point(342, 15);
            this.zhintjcj.Name = "zhintjcj";
            this.zhintjcj.Size = new System.Drawing.Size(90, 23);
            this.zhintjcj.TabIndex = 11;
            this.zhintjcj.Text = "100";
            this.zhintjcj.TextChanged += new System.EventHandler(this.Celue_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(232, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(96, 17);
            this.label7.TabIndex = 12;
            this.label7.Text = "强制提交时间：";
            // 
            // qiangztjsj
            // 
            this.qiangztjsj.Location = new System.Drawing.Point(342, 47);
            this.qiangztjsj.Name = "qiangztjsj";
            this.qiangztjsj.Size = new System.Drawing.Size(90, 23);
            this.qiangztjsj.TabIndex = 13;
            this.qiangztjsj.Text = "56";
            this.qiangztjsj.TextChanged += new System.EventHandler(this.Celue_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(232, 82);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(96, 17);
            this.label8.TabIndex = 14;
            this.label8.Text = "直接出价金额：";
            // 
            // zhijcjje
            // 
            this.zhijcjje.Location = new System.Drawing.Point(342, 79);
            this.zhijcjje.Name = "zhijcjje";
            this.zhijcjje.Size = new System.Drawing.Size(90, 23);
            this.zhijcjje.TabIndex = 15;
            this.zhijcjje.Text = "0";
            this.zhijcjje.TextChanged += new System.EventHandler(this.Celue_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(232, 114);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(96, 17);
            this.label9.TabIndex = 16;
            this.label9.Text = "一键出价金额：";
            // 
            // yijcjje
            // 
            this.yijcjje.Location = new System.Drawing.Point(342, 111);
            this.yijcjje.Name = "yijcjje";
            this.yijcjje.Size = new System.Drawing.Size(90, 23);
            this.yijcjje.TabIndex = 17;
            this.yijcjje.Text = "700";
            this.yijcjje.TextChanged += new System.EventHandler(this.Celue_TextChanged);
            // 
            // kaishi
            // 
            this.kaishi.Location = new System.Drawing.Point(232, 143);
            this.kaishi.Name = "kaishi";
            this.kaishi.Size = new System.Drawing.Size(100, 32);
            this.kaishi.TabIndex = 18;
            this.kaishi.Text = "开始";
            this.kaishi.UseVisualStyleBackColor = true;
            this.kaishi.Click += new System.EventHandler(this.Kaishi_Click);
            // 
            // tingzhi
            // 
            this.tingzhi.Location = new System.Drawing.Point(340, 143);
            this.tingzhi.Name = "tingzhi";
            this.tingzhi.Size = new System.Drawing.Size(100, 32);
            this.tingzhi.TabIndex = 19;
            this.tingzhi.Text = "停止";
            this.tingzhi.UseVisualStyleBackColor = true;
            this.tingzhi.Click += new System.EventHandler(this.Tingzhi_Click);
            // 
            // gonggao
            // 
            this.gonggao.Location = new System.Drawing.Point(12, 183);
            this.gonggao.Name = "gonggao";
            this.gonggao.Size = new System.Drawing.Size(100, 32);
            this.gonggao.TabIndex = 20;
            this.gonggao.Tag = "1";
            this.gonggao.Text = "拍卖公告";
            this.gonggao.UseVisualStyleBackColor = true;
            this.gonggao.Click += new System.EventHandler(this.Yemian_Click);
            // 
            // dating
            // 
            this.dating.Location = new System.Drawing.Point(120, 183);
            this.dating.Name = "dating";
            this.dating.Size = new System.Drawing.Size(100, 32);
            this.dating.TabIndex = 21;
            this.dating.Tag = "2";
            this.dating.Text = "拍卖大厅";
            this.dating.UseVisualStyleBackColor = true;
            this.dating.Click += new System.EventHandler(this.Yemian_Click);
            // 
            // gerendl
            // 
            this.gerendl.Location = new System.Drawing.Point(228, 183);
            this.gerendl.Name = "gerendl";
            this.gerendl.Size = new System.Drawing.Size(100, 32);
            this.gerendl.TabIndex = 22;
            this.gerendl.Tag = "3";
            this.gerendl.Text = "个人登录";
            this.gerendl.UseVisualStyleBackColor = true;
            this.gerendl.Click += new System.EventHandler(this.Yemian_Click);
            // 
            // moni
            // 
            this.moni.Location = new System.Drawing.Point(336, 183);
            this.moni.Name = "moni";
            this.moni.Size = new System.Drawing.Size(100, 32);
            this.moni.TabIndex = 23;
            this.moni.Tag = "4";
            this.moni.Text = "模拟拍卖";
            this.moni.UseVisualStyleBackColor = true;
            this.moni.Click += new System.EventHandler(this.Yemian_Click);
            // 
            // lianxi
            // 
            this.lianxi.Location = new System.Drawing.Point(12, 223);
            this.lianxi.Name = "lianxi";
            this.lianxi.Size = new System.Drawing.Size(100, 32);
            this.lianxi.TabIndex = 24;
            this.lianxi.Tag = "5";
            this.lianxi.Text = "练习页面";
            this.lianxi.UseVisualStyleBackColor = true;
            this.lianxi.Click += new System.EventHandler(this.Yemian_Click);
            // 
            // zhiding
            // 
            this.zhiding.AutoSize = true;
            this.zhiding.Location = new System.Drawing.Point(124, 230);
            this.zhiding.Name = "zhiding";
            this.zhiding.Size = new System.Drawing.Size(51, 21);
            this.zhiding.TabIndex = 25;
            this.zhiding.Text = "置顶";
            this.zhiding.UseVisualStyleBackColor = true;
            this.zhiding.CheckedChanged += new System.EventHandler(this.Zhiding_CheckedChanged);
            // 
            // zhuangtai
            // 
            this.zhuangtai.Location = new System.Drawing.Point(12, 265);
            this.zhuangtai.Name = "zhuangtai";
            this.zhuangtai.Size = new System.Drawing.Size(428, 40);
            this.zhuangtai.TabIndex = 26;
            this.zhuangtai.Text = "未开始";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(452, 313);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.shoucjjje);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.shoucxgsj);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ercjjje);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ercxgsj);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.zhintjsj);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.zhintjcj);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.qiangztjsj);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.zhijcjje);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.yijcjje);
            this.Controls.Add(this.kaishi);
            this.Controls.Add(this.tingzhi);
            this.Controls.Add(this.gonggao);
            this.Controls.Add(this.dating);
            this.Controls.Add(this.gerendl);
            this.Controls.Add(this.moni);
            this.Controls.Add(this.lianxi);
            this.Controls.Add(this.zhiding);
            this.Controls.Add(this.zhuangtai);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "拍牌助手";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
