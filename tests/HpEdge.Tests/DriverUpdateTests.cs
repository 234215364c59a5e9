/*
 * Runs Program.Qudonggengxin inside a fresh AppDomain and reads its outcome back through the
 * domain's data slots. closed tells whether the update thread ended in time, message holds a
 * message box text, and proxy and closing coordinate with a local TCP proxy. One test fakes an
 * installed Edge Beta version in the registry and expects the downloaded zip to hold
 * msedgedriver.exe. The other delays the download through the proxy, closes every window, and
 * expects a failure message and no zip.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace HpEdge.Tests
{
    /// <summary>The driver update against the outside-site stand-in (stubs/web) that .ci/run starts.</summary>
    public class DriverUpdateTests
    {
        /// <summary>
        /// The zip lands beside the test assembly; both tests delete it before and after.
        /// </summary>
        private static readonly string zip = AppDomain.CurrentDomain.BaseDirectory + "msedgedriver.zip";

        [Fact]
        public void UpdateAfterLoginDownloadsTheDriverAndClosesItsWindow()
        {
            // The original version value is saved so that finally can restore it, or delete the
            // value if it did not exist.
            RegistryKey edge = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Edge Beta\BLBeacon");
            object version = edge.GetValue("version");
            // A domain of its own, where no UI thread has run yet, as in HpEdge before its login form.
            AppDomain program = AppDomain.CreateDomain("HpEdge", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                edge.SetValue("version", "93.0.1.1");
                edge.Flush();
                File.Delete(zip);
                program.DoCallBack(LoginThenUpdate);
                Assert.True((bool)program.GetData("closed"), "更新浏览器驱动 stays open");
                using (var archive = Ionic.Zip.ZipFile.Read(zip))
                    Assert.True(archive.ContainsEntry("msedgedriver.exe"));
            }
            finally
            {
                if (version == null) edge.DeleteValue("version", false); else edge.SetValue("version", version);
                edge.Dispose();
                File.Delete(zip);
            }
        }

        [Fact]
        public void ClosingTheWindowDuringTheDownloadCancelsIt()
        {
            // A slow network: the proxy holds the download's tunnel until the window has been closed.
            AppDomain program = AppDomain.CreateDomain("HpEdge", null, AppDomain.CurrentDomain.SetupInformation);
            var proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            Task.Run(async () =>
            {
                using (TcpClient client = await proxy.AcceptTcpClientAsync())
                {
                    // Holds the accepted connection until the domain reports a window being
                    // closed, for at most 30 seconds. It then waits half a second more before
                    // tunnelling to the site on port 8888.
                    SpinWait.SpinUntil(() => program.GetData("closing") != null, 30000);
                    Thread.Sleep(500);
                    using (var site = new TcpClient("127.0.0.1", 8888))
                    {
                        _ = client.GetStream().CopyToAsync(site.GetStream());
                        await site.GetStream().CopyToAsync(client.GetStream());
                    }
                }
            }).ContinueWith(t => proxy.Stop());
            program.SetData("proxy", ((IPEndPoint)proxy.LocalEndpoint).Port);
            try
            {
                File.Delete(zip);
                program.DoCallBack(UpdateThenCloseEveryWindow);
                Assert.True((bool)program.GetData("closed"), "更新浏览器驱动 stays open");
                Assert.StartsWith("浏览器驱动下载失败", (string)program.GetData("message"));
                Thread.Sleep(1000);
                // After a second for the cancelled download to clean up, no zip may remain.
                Assert.False(File.Exists(zip));
            }
            finally
            {
                // Also releases the proxy's wait if the test failed before any window closed.
                program.SetData("closing", true);
                File.Delete(zip);
            }
        }

        private static void UpdateThenCloseEveryWindow()
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + AppDomain.CurrentDomain.GetData("proxy"));
            var update = new Thread(Program.Qudonggengxin) { IsBackground = true };
            update.Start();
            DateTime end = DateTime.Now.AddSeconds(30);
            while (update.IsAlive && DateTime.Now < end)
            {
                foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.IsHandleCreated).ToList())
                {
                    // The message box text is read from a private field by reflection.
                    if (window.GetType().Name == "MessageBoxForm")
                        AppDomain.CurrentDomain.SetData("message", window.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window));
                    // BeginInvoke closes each window on the thread that owns it, since this loop
                    // runs on another thread.
                    window.BeginInvoke((Action)window.Close);
                    AppDomain.CurrentDomain.SetData("closing", true);
                }
                Thread.Sleep(100);
            }
            // True only if the update thread ended within the 30-second loop.
            AppDomain.CurrentDomain.SetData("closed", !update.IsAlive);
        }

        private static void LoginThenUpdate()
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:8888");
            // The login form's UI thread ends first.
            var login = new Thread(() => { var form = new Form(); form.Shown += (s, e) => form.Close(); Application.Run(form); });
            login.Start();
            login.Join();
            var update = new Thread(Program.Qudonggengxin) { IsBackground = true };
            update.Start();
            // Join returns false when the update is still running after 30 seconds.
            AppDomain.CurrentDomain.SetData("closed", update.Join(30000));
        }
    }
}
