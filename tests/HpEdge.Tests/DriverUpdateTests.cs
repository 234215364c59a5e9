using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace HpEdge.Tests
{
    /// <summary>The driver update against the outside-site stand-in (stubs/web) that .ci/run starts.</summary>
    public class DriverUpdateTests
    {
        private static readonly string zip = AppDomain.CurrentDomain.BaseDirectory + "msedgedriver.zip";

        [Fact]
        public void UpdateAfterLoginDownloadsTheDriverAndClosesItsWindow()
        {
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

        private static void LoginThenUpdate()
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:8888");
            // The login form's UI thread ends first.
            var login = new Thread(() => { var form = new Form(); form.Shown += (s, e) => form.Close(); Application.Run(form); });
            login.Start();
            login.Join();
            var update = new Thread(Program.j) { IsBackground = true };
            update.Start();
            AppDomain.CurrentDomain.SetData("closed", update.Join(30000));
        }
    }
}
