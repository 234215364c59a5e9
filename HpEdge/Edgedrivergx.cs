/*
 * Downloads the driver zip for the version held in the Edge Beta registry value into the program
 * folder, shows progress in the bar and closes the window when the download ends. The client field
 * also serves as the in-progress flag: while it is set, closing is refused and turned into a
 * cancel, and the completion handler clears it before calling Close. On error or cancel the
 * partial zip is deleted and a message is shown.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace HpEdge
{
    public partial class Edgedrivergx : Form
    {
        private readonly string filepath = AppDomain.CurrentDomain.BaseDirectory + "msedgedriver.zip";
        private WebClient client;

        public Edgedrivergx()
        {
            InitializeComponent();
        }

        private void Edgedrivergx_Load(object sender, EventArgs e)
        {
            string Dirurl = "https://msedgedriver.azureedge.net/" + MouseHookHelper.Gtvalue("version") + "/edgedriver_win32.zip";
            client = new WebClient();
            client.DownloadProgressChanged += (s, a) => this.BeginInvoke((Action)(() => this.jindu.Value = a.ProgressPercentage));
            client.DownloadFileCompleted += (s, a) => this.BeginInvoke((Action)(() => this.Client_DownloadFileCompleted(s, a)));
            // 下载事件不经界面线程的同步上下文（Mono 下较早的界面线程结束后，它投递的回调不再执行），
            // 而是在下载线程上依次引发，再由 BeginInvoke 按顺序送回本窗口
            SynchronizationContext jiemian = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new Shunxushangxiawen());
            // DownloadFileAsync captures the current context when it starts, so swapping the
            // context only around this call is enough, and the UI thread gets its own context back
            // right after.
            client.DownloadFileAsync(new Uri(Dirurl), filepath);
            SynchronizationContext.SetSynchronizationContext(jiemian);
        }

        private class Shunxushangxiawen : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => d(state);
        }

        private void Edgedrivergx_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 下载中关闭窗口：取消下载，窗口等下载结束的回调送回后再关
            if (client != null)
            {
                e.Cancel = true;
                client.CancelAsync();
            }
        }

        private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The field is cleared before Close, so the FormClosing pass that Close triggers sees
            // null and lets the window close instead of cancelling again.
            client.Dispose();
            client = null;
            if (e.Error != null || e.Cancelled)
            {
                File.Delete(filepath);
                MessageBox.Show("浏览器驱动下载失败：" + e.Error?.Message, "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.Close();
        }
    }
}
