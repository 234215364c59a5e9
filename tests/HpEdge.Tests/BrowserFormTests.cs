/*
 * Exercises BrowserForm through its WebView2 control: the window handle it reports, the 0xBFFF
 * command messages, the title it takes from a page, and how it answers zoom and moves. A
 * navigation here is the stub's plain HTTP GET. The title test therefore serves one page from a
 * local HttpListener and uses an unused port for the failure case.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Web.WebView2.WinForms;
using Xunit;

namespace HpEdge.Tests
{
    public class BrowserFormTests
    {
        private static WebView2 View()
        {
            // Single throws unless the form holds exactly one WebView2.
            return Ui.Browser().Controls.OfType<WebView2>().Single();
        }

        /// <summary>
        /// Port 0 lets the system pick a free loopback port. Stopping the listener leaves that port
        /// with nothing listening, so a connection to it is refused.
        /// </summary>
        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void StartsBesideTheHelperAndSendsItsHandle()
        {
            Ui.Run(() =>
            {
                Ui.Helper();
                var browser = new WebView2WindowsFormsBrowser.BrowserForm();
                browser.Show();
                Assert.True(Ui.Until(() => Program.ckf == browser.Handle));
                browser.Hide();
            });
        }

        [Fact]
        public void CommandsSetTopMostAndOpenTheirPage()
        {
            Ui.Run(() =>
            {
                var browser = Ui.Browser();
                string opened = null;
                // Records the address and cancels, so command 1 is checked without any fetch; the
                // stub's Navigate returns at once on Cancel.
                EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs> cancel = (s, e) => { opened = e.Uri; e.Cancel = true; };
                View().NavigationStarting += cancel;

                MouseHookHelper.SendMessage(browser.Handle, 0xBFFF, 7, 0);
                Assert.True(Ui.Until(() => browser.TopMost));
                MouseHookHelper.SendMessage(browser.Handle, 0xBFFF, 8, 0);
                Assert.True(Ui.Until(() => !browser.TopMost));
                MouseHookHelper.SendMessage(browser.Handle, 0xBFFF, 1, 0);
                Assert.True(Ui.Until(() => opened != null));
                Assert.Equal("https://www.alltobid.com/contents/16/68.html", opened);

                // Removed so that later navigations on the same browser go ahead.
                View().NavigationStarting -= cancel;
            });
        }

        [Fact]
        public void TitleFollowsThePageAndReportsToTheHelper()
        {
            int port = FreePort();
            using (var server = new HttpListener())
            {
                server.Prefixes.Add("http://127.0.0.1:" + port + "/");
                server.Start();
                // Only one request is accepted, which is enough for the single navigation to this
                // port.
                server.BeginGetContext(result =>
                {
                    HttpListenerResponse answer = server.EndGetContext(result).Response;
                    byte[] page = Encoding.UTF8.GetBytes("<html><head><title>模拟拍卖</title></head></html>");
                    answer.ContentType = "text/html; charset=utf-8";
                    answer.OutputStream.Write(page, 0, page.Length);
                    answer.Close();
                }, null);

                Ui.Run(() =>
                {
                    var browser = Ui.Browser();
                    // A nonzero ck, which the page load is expected to reset to zero.
                    Program.ck = (IntPtr)1;
                    View().Source = new Uri("http://127.0.0.1:" + port + "/");
                    Assert.True(Ui.Until(() => browser.Text == "Hp助手EDGE__模拟拍卖"));
                    Assert.True(Ui.Until(() => Program.ck == IntPtr.Zero));

                    // Nothing listens on a fresh free port, so the GET fails and the title
                    // switches to the failure text.
                    View().Source = new Uri("http://127.0.0.1:" + FreePort() + "/");
                    Assert.True(Ui.Until(() => browser.Text == "Hp助手EDGE__网络连接失败或者服务器无响应"));
                });
            }
        }

        [Fact]
        public void ZoomIsPutBackAndMovesSnapToTheCorner()
        {
            Ui.Run(() =>
            {
                var browser = Ui.Browser();
                View().ZoomFactor = 1.5;
                Assert.Equal(1, View().ZoomFactor);
                Assert.Equal("禁止缩放网页", Ui.Message());

                browser.Left = 120;
                Assert.True(Ui.Until(() => browser.Left == 0 && browser.Top == 0));
            });
        }
    }
}
