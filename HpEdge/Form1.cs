/*
 * Main window that turns the strategy text boxes, buttons and global hotkeys into writes on shared
 * static fields in Program. Every 200 ms it reads other Program fields back to show price, time
 * and bid. The browser and render window handles arrive as custom messages whose WParam is stored
 * in Program, and the page buttons and the topmost box then send commands to the stored browser
 * handle. Hotkeys 100 to 106 are registered on load and released on close, just before the process
 * is killed.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace HpEdge
{
    public partial class Form1 : Form
    {
        private const int WM_APP = 0xBFFF; //浏览器窗口句柄，也是发给浏览器的命令
        private const int WM_WEBCK = 0x7fff; //网页渲染窗口句柄
        private const int WM_HOTKEY = 0x0312;

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            Program.jmdlcg = true;
            AppHotKey.RegKey(this.Handle, 100, AppHotKey.KeyModifiers.None, Keys.Enter);
            AppHotKey.RegKey(this.Handle, 101, AppHotKey.KeyModifiers.None, Keys.F1);
            AppHotKey.RegKey(this.Handle, 102, AppHotKey.KeyModifiers.None, Keys.F2);
            AppHotKey.RegKey(this.Handle, 103, AppHotKey.KeyModifiers.None, Keys.F3);
            AppHotKey.RegKey(this.Handle, 104, AppHotKey.KeyModifiers.None, Keys.F4);
            AppHotKey.RegKey(this.Handle, 105, AppHotKey.KeyModifiers.None, Keys.F5);
            AppHotKey.RegKey(this.Handle, 106, AppHotKey.KeyModifiers.None, Keys.F6);
            // Runs the parse once so the designer defaults (700, 40, 48 and so on) reach Program
            // before any box is edited.
            this.Celue_TextChanged(sender, e);
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_APP:
                    // Kept so Yemian_Click and Zhiding_CheckedChanged know which window to send
                    // commands to.
                    Program.ckf = m.WParam;
                    break;
                case WM_WEBCK:
                    Program.ck = m.WParam;
                    break;
                case WM_HOTKEY:
                    switch (m.WParam.ToInt32())
                    {
                        case 100: //回车：验证码已输入，可以点击确定
                            Program.kydj = true;
                            break;
                        case 101:
                            Program.yijianchujia300 = true;
                            break;
                        case 102:
                            Program.yijianchujia400 = true;
                            break;
                        case 103:
                            Program.yijianchujia00 = true;
                            break;
                        case 104:
                            // F4 toggles rather than sets, so each press flips the current state.
                            Program.shifzhijiecj = !Program.shifzhijiecj;
                            break;
                        case 105:
                            // F5 and F6 do the same as the start and stop buttons.
                            Program.shifoujs = "1";
                            break;
                        case 106:
                            Program.shifoujs = "0";
                            break;
                    }
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Every box's TextChanged event lands here, and all nine fields are reparsed, not just the
        /// one that was edited.
        /// </summary>
        private void Celue_TextChanged(object sender, EventArgs e)
        {
            Program.shoucjjje = Zhengshu(this.shoucjjje, Program.shoucjjje);
            Program.shoucxgsj = Xiaoshu(this.shoucxgsj, Program.shoucxgsj);
            Program.ercjjje = Zhengshu(this.ercjjje, Program.ercjjje);
            Program.ercxgsj = Xiaoshu(this.ercxgsj, Program.ercxgsj);
            Program.zhintjsj = Xiaoshu(this.zhintjsj, Program.zhintjsj);
            Program.zhintjcj = Zhengshu(this.zhintjcj, Program.zhintjcj);
            Program.qiangztjsj = Xiaoshu(this.qiangztjsj, Program.qiangztjsj);
            Program.zhijcjje = Zhengshu(this.zhijcjje, Program.zhijcjje);
            Program.yijcjje = Zhengshu(this.yijcjje, Program.yijcjje);
        }

        private static int Zhengshu(TextBox box, int jiuzhi)
        {
            // Unparsable text keeps the previous value, so typing "7a" mid-edit leaves the field
            // at its last good number, while " 700 " gives 700 after trimming.
            return int.TryParse(box.Text.Trim(), out int zhi) ? zhi : jiuzhi;
        }

        private static double Xiaoshu(TextBox box, double jiuzhi)
        {
            // Parsing uses the current culture, so the decimal separator follows the system
            // settings.
            return double.TryParse(box.Text.Trim(), out double zhi) ? zhi : jiuzhi;
        }

        private void Kaishi_Click(object sender, EventArgs e)
        {
            Program.shifoujs = "1";
        }

        private void Tingzhi_Click(object sender, EventArgs e)
        {
            Program.shifoujs = "0";
        }

        private void Yemian_Click(object sender, EventArgs e)
        {
            // Tag holds the page number as a string ("1" to "5"), which becomes the WParam of the
            // command.
            MouseHookHelper.SendMessage(Program.ckf, WM_APP, int.Parse((string)((Button)sender).Tag), 0);
        }

        private void Zhiding_CheckedChanged(object sender, EventArgs e)
        {
            // A checked box sends 7 and an unchecked box sends 8 as the WParam.
            MouseHookHelper.SendMessage(Program.ckf, WM_APP, this.zhiding.Checked ? 7 : 8, 0);
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Time is shown with one decimal, so 41.27 becomes 41.3.
            this.zhuangtai.Text = "当前价格：" + Program.ssjiage + "  时间：" + Program.shijian.ToString("F1") + "  出价：" + Program.xschujiajg + "\r\n" + Program.wenzizong;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            for (int id = 100; id <= 106; id++)
            {
                AppHotKey.UnRegKey(this.Handle, id);
            }
            Program.quchudl();
            // Killing the process ends it at once, so nothing after this handler runs.
            Process.GetCurrentProcess().Kill();
        }
    }
}
