using System;
using System.ComponentModel;
using System.IO;
using System.Net;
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
            client.DownloadProgressChanged += (s, a) => this.jindu.Value = a.ProgressPercentage;
            client.DownloadFileCompleted += this.Client_DownloadFileCompleted;
            client.DownloadFileAsync(new Uri(Dirurl), filepath);
        }

        private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            client.Dispose();
            if (e.Error != null || e.Cancelled)
            {
                File.Delete(filepath);
                MessageBox.Show("浏览器驱动下载失败：" + e.Error?.Message, "拍牌助手", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.Close();
        }
    }
}
