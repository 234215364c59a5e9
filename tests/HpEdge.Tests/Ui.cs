/*
 * Starts one background single-threaded apartment (STA) thread with a message loop and runs each
 * test body there through Invoke, rethrowing any failure on the test thread. A timer on that
 * thread closes open message boxes every 50 ms and keeps their texts, which Message drains. Helper
 * and Browser create their windows once and reuse them in later tests, so tests share their state;
 * the assembly attribute stops tests from running side by side against them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using WebView2WindowsFormsBrowser;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace HpEdge.Tests
{
    /// <summary>
    /// All forms live on one UI thread, as in the programs, and each test body runs there. Message
    /// boxes are closed as they open and their texts kept in Messages.
    /// </summary>
    internal static class Ui
    {
        private static readonly List<string> messages = new List<string>();
        /// <summary>
        /// Built during static initialisation, so the UI thread starts on first use of Ui.
        /// </summary>
        private static readonly Control marshal = Start();
        private static Form1 helper;
        private static BrowserForm browser;

        private static Control Start()
        {
            Control created = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                created = new Control();
                // Forces the handle onto this thread; Invoke needs a created handle to marshal
                // calls here.
                created.CreateControl();
                var closer = new System.Windows.Forms.Timer { Interval = 50, Enabled = true };
                closer.Tick += CloseMessageBoxes;
                // Calls invoked before Application.Run starts wait in the queue until the loop
                // pumps them.
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            // Windows Forms controls expect an STA thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            return created;
        }

        public static void Run(Action body)
        {
            ExceptionDispatchInfo failure = null;
            marshal.Invoke((MethodInvoker)(() =>
            {
                try { body(); }
                catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
            }));
            // Keeps the body's original stack trace.
            failure?.Throw();
        }

        /// <summary>
        /// Pumps messages while waiting, so the closer timer and the windows keep working when
        /// called from the UI thread. With the default 5000 ms and 10 ms sleeps, this means at most
        /// about 500 polls. The last check counts even after the timeout.
        /// </summary>
        public static bool Until(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        /// <summary>Waits for the next message box and gives its text.</summary>
        public static string Message()
        {
            // On timeout the list is empty, so null is returned; Clear drops any texts beyond the
            // first.
            Until(() => { lock (messages) return messages.Count > 0; });
            lock (messages)
            {
                string text = messages.FirstOrDefault();
                messages.Clear();
                return text;
            }
        }

        private static void CloseMessageBoxes(object sender, EventArgs e)
        {
            // Copied with ToList because closing a box changes OpenForms.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                // Locked because Message reads the list.
                lock (messages) messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
            }
        }

        /// <summary>拍牌助手, beside a window titled HpEdge that stands for the console, as Hp_Edge looks for them.</summary>
        public static Form1 Helper()
        {
            if (helper == null)
            {
                // Opened once and not kept in a field.
                new Form { Text = "HpEdge" }.Show();
                helper = new Form1();
                helper.Show();
            }
            return helper;
        }

        public static BrowserForm Browser()
        {
            Helper();
            if (browser == null)
            {
                browser = new BrowserForm();
                browser.Show();
            }
            return browser;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; throws if nothing matches.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>The first value of a query on the csever database, through HpEdge's connection setting.</summary>
        public static object Db(string sql, params object[] values)
        {
            using (var connection = new SqlConnection(SystemConfig.GetConfigData("ConnectionString", "")))
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                // Gives the first column of the first row, or null when no rows are returned.
                return command.ExecuteScalar();
            }
        }
    }

    /// <summary>A window that keeps the 0xBFFF commands it is sent, as BrowserForm receives them.</summary>
    internal class Receiver : Form
    {
        public readonly List<int> Commands = new List<int>();

        protected override void WndProc(ref Message m)
        {
            // Only WParam is kept, and the message still reaches the base handler.
            if (m.Msg == 0xBFFF)
                Commands.Add(m.WParam.ToInt32());
            base.WndProc(ref m);
        }
    }
}
