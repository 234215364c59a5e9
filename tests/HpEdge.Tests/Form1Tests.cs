/*
 * Checks how Form1 feeds Program's static engine state through its strategy text boxes and the
 * 0xBFFF and 0x7fff window messages. It also covers the WM_HOTKEY ids 100 to 106, sent directly or
 * through real F5 and F6 presses. It then checks the commands its buttons and check box send to
 * the window in Program.ckf. Because these fields are static and shared, some tests clear values
 * first or put them back last.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

namespace HpEdge.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void StrategyBoxesFeedTheEngineAndUnparsableTextKeepsTheValue()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Helper();
                Assert.True(Program.jmdlcg);
                Assert.Equal(700, Program.yijcjje);
                Assert.Equal(48, Program.ercxgsj);

                Ui.Find<TextBox>(form, "shoucjjje").Text = "800";
                Ui.Find<TextBox>(form, "zhintjsj").Text = "55.5";
                Assert.Equal(800, Program.shoucjjje);
                Assert.Equal(55.5, Program.zhintjsj);

                Ui.Find<TextBox>(form, "shoucjjje").Text = "8a";
                Assert.Equal(800, Program.shoucjjje);
                // Put back to 700 so that later tests see the default.
                Ui.Find<TextBox>(form, "shoucjjje").Text = "700";
            });
        }

        [Fact]
        public void MessagesFromTheBrowserAndHotKeysSetTheEngineState()
        {
            Ui.Run(() =>
            {
                IntPtr handle = Ui.Helper().Handle;
                MouseHookHelper.SendMessage(handle, 0xBFFF, 4321, 0);
                Assert.True(Ui.Until(() => Program.ckf == (IntPtr)4321));
                MouseHookHelper.SendMessage(handle, 0x7fff, 1234, 0);
                Assert.True(Ui.Until(() => Program.ck == (IntPtr)1234));
                Program.ck = IntPtr.Zero;

                // Cleared first, so each flag below can only have been set by the hotkey messages.
                Program.kydj = Program.yijianchujia300 = Program.yijianchujia400 = Program.yijianchujia00 = Program.shifzhijiecj = false;
                for (int id = 100; id <= 104; id++)
                    MouseHookHelper.SendMessage(handle, 0x0312, id, 0);
                Assert.True(Ui.Until(() => Program.shifzhijiecj));
                Assert.True(Program.kydj && Program.yijianchujia300 && Program.yijianchujia400 && Program.yijianchujia00);
                // Id 104 set shifzhijiecj above, and a second 104 clears it, so that id toggles.
                MouseHookHelper.SendMessage(handle, 0x0312, 104, 0);
                Assert.True(Ui.Until(() => !Program.shifzhijiecj));

                // Ids 105 and 106 set shifoujs to "1" and "0", the same values the kaishi and
                // tingzhi buttons set.
                MouseHookHelper.SendMessage(handle, 0x0312, 105, 0);
                Assert.True(Ui.Until(() => Program.shifoujs == "1"));
                MouseHookHelper.SendMessage(handle, 0x0312, 106, 0);
                Assert.True(Ui.Until(() => Program.shifoujs == "0"));
            });
        }

        [Fact]
        public void KeysPressedOnTheDisplayReachTheRegisteredHotKeys()
        {
            Ui.Run(() =>
            {
                Ui.Helper();
                Program.shifoujs = "";
                // xdotool presses keys on the X display, so this checks that F5 and F6 come back
                // as the registered hotkeys without WM_HOTKEY being sent by hand.
                Process.Start("xdotool", "key F5").WaitForExit();
                Assert.True(Ui.Until(() => Program.shifoujs == "1"));
                Process.Start("xdotool", "key F6").WaitForExit();
                Assert.True(Ui.Until(() => Program.shifoujs == "0"));
            });
        }

        [Fact]
        public void PageButtonsAndTopMostBoxCommandTheBrowserWindow()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Helper();
                var browser = new Receiver();
                browser.Show();
                // Pointing ckf at a Receiver makes it the target of the form's commands.
                Program.ckf = browser.Handle;

                Ui.Find<Button>(form, "dating").PerformClick();
                Ui.Find<Button>(form, "lianxi").PerformClick();
                Ui.Find<CheckBox>(form, "zhiding").Checked = true;
                Ui.Find<CheckBox>(form, "zhiding").Checked = false;
                Assert.True(Ui.Until(() => browser.Commands.Count == 4));
                // dating sends 2 and lianxi sends 5. Checking and unchecking zhiding send 7 and 8,
                // the codes BrowserForm answers by setting and clearing TopMost.
                Assert.Equal(new[] { 2, 5, 7, 8 }, browser.Commands);

                Ui.Find<Button>(form, "kaishi").PerformClick();
                Assert.Equal("1", Program.shifoujs);
                Ui.Find<Button>(form, "tingzhi").PerformClick();
                Assert.Equal("0", Program.shifoujs);
                browser.Dispose();
            });
        }
    }
}
