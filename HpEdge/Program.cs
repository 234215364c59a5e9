/*
 * Automates one bidding session in an Edge WebView page through Selenium, while WinForms windows
 * run on their own threads and share state with it through static fields. Main first checks for a
 * single instance, waits for the login flags, compares versions against a database value and may
 * refresh the Edge driver, and only then starts the main window and the driver. It then runs
 * rounds: it locates page elements, starts Shishijiage to track the current second and price, and
 * places bids through Chujia in phases bounded by thresholds such as shoucxgsj and ercxgsj. The
 * string shifoujs is the shared control signal: "" while a round runs, "0" when it ends, "1" to
 * begin a round and "2" to exit.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Remote;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using Ionic.Zip;
namespace HpEdge
{
    /// <summary>
    /// All state is static because Main, Chujia, Shishijiage and the thread bodies started here
    /// read and write the same fields without locks. Each flag is a plain bool or string that is
    /// polled in Delay loops rather than awaited, so a value changes hands only at the next poll of
    /// the reading loop.
    /// </summary>
    internal class Program
    {
        public static int jk = 0;
        /// <summary>
        /// Passed to ShowWindow on the console handle at startup, so the console stays hidden for
        /// the whole run while the forms are shown.
        /// </summary>
        private const int SW_HIDE = 0;
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, string lParam);
        /// <summary>
        /// Returns the handle of the process's console window; Main stores it in ckm so that window
        /// can be hidden before any form appears.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetConsoleWindow")]
        private static extern nint GetConsoleWindow();
        /// <summary>
        /// Milliseconds since system start as an int. Every timing decision here is the difference
        /// of two readings (the jjtt gate in Chujia, the fractional second in Shishijiage), so only
        /// elapsed spans matter, not the absolute value.
        /// </summary>
        [DllImport("winmm.dll", EntryPoint = "timeGetTime")]
        public static extern int timeGetTime();
        [DllImport("DmReg.dll", EntryPoint = "SetDllPathA")]
        private static extern int SetDllPathA(string path, int mode);
        /// <summary>
        /// ShowWindowAsync and SetForegroundWindow are used only by HandleRunningInstance, to
        /// restore and raise the copy that is already running.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "ShowWindowAsync")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        [DllImport("User32.dll",EntryPoint = "SetForegroundWindow")]

        private static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Show command that restores a minimized or hidden window to its normal size and position.
        /// </summary>
        private const int SW_SHOWNORMAL = 1;
        /// <summary>
        /// Created on the intel thread once jmdlcg turns true, then shared by Main, Chujia,
        /// Shishijiage and IsElementExists with no locking. Main begins calling it after the wait
        /// for ck, so the driver thread has that wait to finish creating it.
        /// </summary>
        public static EdgeDriver driver;
        public static bool shifoujsa = false;
        /// <summary>
        /// Runs Shishijiage for a single round; Main creates a new thread for each round once the
        /// raise button has been found, so each round starts from freshly reset tracker values.
        /// </summary>
        public static Thread sjjgthread;
        /// <summary>
        /// Runs the Form1 message loop through Zhuchuangkou for the rest of the process.
        /// </summary>
        public static Thread css;
        /// <summary>
        /// Runs the UserForm message loop through Userlog; Main polls loginyes and loginno while
        /// this thread is alive.
        /// </summary>
        public static Thread UserLogin;
        /// <summary>
        /// Creates the EdgeDriver so that the slow driver start does not block Main's polling.
        /// </summary>
        public static Thread intel;
        /// <summary>
        /// Runs the Edgedrivergx form; Main waits for this thread to end before it looks for the
        /// downloaded zip.
        /// </summary>
        public static Thread ckgxxc;
        public static bool czqdzb = false; //出价确定按钮
        public static bool czjjzb = false; //一键出价定位
        /// <summary>
        /// Chujia clears it before it opens a bid dialog, and every confirm click clears it again,
        /// so each confirm loop waits until it reads true once more before clicking.
        /// </summary>
        public static bool kydj = false; //是否可以点击确定按钮
        public static bool js = false; //判断是否是进程退出让脚本退出
        public static bool zhijiechujiaqd = false; //立即出价前对
        public static bool  loginyes = false; //登录按钮点击确定
        public static bool  loginno = false; //停止按钮点击确定
        public static bool cztbzb = false; //拍牌页面元素
        public static bool xiugaijd = false; //是否修改定金价格
        public static bool shifyjcj = false; //是否正在一键出价
        public static bool shifzhijiecj = false; //是否正在直接出价
        public static bool yijianchujia300 = false; //是否进入300一键出价
        public static bool yijianchujia400 = false; //是否进入400一键出价
        public static bool yijianchujia00 = false; //是否进入0元以上一键出价
        public static bool jmdlcg = false; //进入用户登录成功


        public static bool sfjx = false; //是否结束加价
        /// <summary>
        /// Second mark that ends the first phase: once shijian passes it, Main's second-phase loop
        /// exits and Shishijiage stops retyping shoucjjje and moves on to the next timing loop.
        /// </summary>
        public static double shoucxgsj = 0;
        /// <summary>
        /// Second mark of the second bid. Shishijiage computes zjchujiajg 0.06 s before it, and
        /// Main types that price as soon as shijian is greater than it.
        /// </summary>
        public static double ercxgsj = 0;
        /// <summary>
        /// From this second on, the submit loops accept a current price up to zhintjcj below
        /// chujiajiage instead of requiring the full price.
        /// </summary>
        public static double zhintjsj = 0;
        /// <summary>
        /// From this second on, the submit loops click confirm whatever the current price is, as
        /// long as the dialog is open and kydj is true.
        /// </summary>
        public static double qiangztjsj = 0;
        /// <summary>
        /// Whole seconds that Shishijiage reads from characters 3–4 of span.red before the phase
        /// switch; Main compares it with the number in div.proinfo.red to decide when to set
        /// xiugaijd.
        /// </summary>
        public static double zhshijian = 0;
        /// <summary>
        /// Estimated current second including a fraction, written only by Shishijiage as the last
        /// whole second shown plus the milliseconds elapsed since that display last changed. It is
        /// reset to 0 when the tracker thread ends.
        /// </summary>
        public static double shijian = 0;
        /// <summary>
        /// "" while a round runs, "0" when the round is over (set by Shishijiage at 59.5 s or by
        /// Main at 59.6 s), "1" to begin a new round and "2" to leave the idle loop and end the
        /// process.
        /// </summary>
        public static string shifoujs = "";
        /// <summary>
        /// Raise amount typed into the raise input at the start of each round; Shishijiage types it
        /// again if it changes before shoucxgsj.
        /// </summary>
        public static int shoucjjje = 0;
        /// <summary>
        /// Added to ssjiage, minus 300, to make the second-bid price: with ssjiage 90000 and
        /// ercjjje 700 the result is 90400.
        /// </summary>
        public static int ercjjje = 0;
        /// <summary>
        /// Tolerance used after zhintjsj: with chujiajiage 90600 and zhintjcj 200, confirm is
        /// clicked once ssjiage reaches 90400.
        /// </summary>
        public static int zhintjcj = 0;
        /// <summary>
        /// Fixed price typed in the direct-bid path whenever shifzhijiecj is true during the first
        /// phase.
        /// </summary>
        public static int zhijcjje = 0;
        /// <summary>
        /// Used by the yijianchujia00 path, which types ssjiage + yijcjje − 300; with 90000 and 500
        /// that gives 90200.
        /// </summary>
        public static int yijcjje = 0;
        /// <summary>
        /// 一键出价时，加价300时的本场价格
        /// </summary>
        public static int ssjiage = 0;
        /// <summary>
        /// 校时出价价格
        /// </summary>
        public static int xschujiajg = 0;
        /// <summary>
        /// Screen point of the raise button plus (50, 20), shifted by the window origin px/py;
        /// bqzbx/bqzby use the offset (90, 80) from the same button.
        /// </summary>
        public static int zbx = 0;
        public static int zby = 0;
        public static int bqzbx = 0;
        public static int bqzby = 0;
        /// <summary>
        /// Top-left corner of window ck on screen, read once from GetWindowRect. Element locations
        /// from the page are relative to that window, so adding px/py turns them into screen
        /// coordinates.
        /// </summary>
        public static int px = 0;
        public static int py = 0;
        /// <summary>
        /// Screen point of the whbidTitle element plus (56, 297), fixed once when that title first
        /// reads 投标拍卖.
        /// </summary>
        public static int gx = 0;
        public static int gy = 0;
        /// <summary>
        /// Screen point of the confirm button plus (100, 15), recorded when the first-bid dialog
        /// opens.
        /// </summary>
        public static int blx = 0;
        public static int bly = 0;
        /// <summary>
        /// Point of the bid input plus (50, 20) in page coordinates, without px/py, passed together
        /// with handle ck to MouseHookHelper.Houtdj.
        /// </summary>
        public static int srkx = 0;
        public static int srky = 0;
        /// <summary>
        /// Last span.red text seen before the phase switch, so zhshijian is parsed again only when
        /// that text changes.
        /// </summary>
        public static string shijianxg = "";
        public static string tishixinxi = "";
        /// <summary>
        /// 倒数秒时加价信息，在打开确定按钮后存储
        /// </summary>
        public static string wenzizong = "";
        /// <summary>
        /// Username whose login flag quchudl clears in csever; a null value is sent as an empty
        /// string.
        /// </summary>
        public static string usern = "";
        /// <summary>
        /// Window handle Main waits for: it goes on only once the handle's integer value is above
        /// 100, then takes the window position from it.
        /// </summary>
        public static IntPtr ck = IntPtr.Zero;
        /// <summary>
        /// Console window handle, hidden at startup.
        /// </summary>
        public static IntPtr ckm = IntPtr.Zero;
        public static IntPtr ckf = IntPtr.Zero;
        /// <summary>
        /// Price computed by the 00, 400 and second-bid paths. Shishijiage sets it at ercxgsj −
        /// 0.06 s, and the second-bid step computes it only if it is still 0.
        /// </summary>
        public static int zjchujiajg = 0;
        /// <summary>
        /// Price of the bid currently entered, which the confirm loops compare with ssjiage. Chujia
        /// overwrites it with the number it reads from the dialog title.
        /// </summary>
        public static int chujiajiage= 0;
        /// <summary>
        /// timeGetTime reading taken at startup and again each time Chujia accepts a dialog; Chujia
        /// clicks the set-price button only once more than 5850 ms have passed since this value.
        /// </summary>
        public static int jjtt = 0;
        /// <summary>
        /// Runs the whole session on the startup thread. It returns normally only after handing off
        /// to an instance that is already running; every other completed path ends in Process.Kill,
        /// after quchudl on the early exits.
        /// </summary>
        static void Main(string[] args)
        {
            // A non-null result is another process with the same name started from this same
            // executable.
            Process process = RunningInstance();

            if (process == null)
            {
                Console.Title = "HpEdge";
                ckm = GetConsoleWindow();
                // Hides the console before the login window is shown, so only the forms are
                // visible.
                MouseHookHelper.ShowWindow(ckm, SW_HIDE);
                // Base directory of the application; the concatenations below (Hp_Edge.exe,
                // msedgedriver.zip, Driver_Notes) rely on it ending with a path separator.
                string lujing = System.AppDomain.CurrentDomain.BaseDirectory;

                    // The login form runs its own message loop on this thread, so Main can keep
                    // polling the login flags here without blocking it.
                    UserLogin = new Thread(Userlog);
                    UserLogin.Start();
                    Delay(500);
                    // Waits in 100 ms steps: loginyes lets startup continue, while loginno clears
                    // the database login flag and kills the process. If neither turns true, Main
                    // stays here.
                    while (true)
                    {
                        if (loginyes==true)
                        { break; }
                        if (loginno==true)
                        {
                            quchudl();
                            Process.GetCurrentProcess().Kill();
                        }
                        Delay(100);
                    }                
                    // Query returns the banben column of the first csever row as text; null means
                    // no row, an unknown column or a failed connection.
                    string banben = Query("banben");
                    string dqxbb = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    if (banben == null || banben.Trim() != dqxbb) // 读不到版本时同样按有更新处理
                    {
                        // Both answers end the process after quchudl. Yes first launches
                        // Hp_Update.exe from the base directory, and a failure to launch it is
                        // only reported in a message box.
                        DialogResult prompt = MessageBox.Show("检测到拍牌助手有更新,单击确定更新助手", "拍牌助手", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        if (prompt == System.Windows.Forms.DialogResult.Yes)
                        {
                            ProcessStartInfo info = new ProcessStartInfo();//建立ProcessStartInfo类型的变量info
                            info.FileName = AppDomain.CurrentDomain.BaseDirectory + "Hp_Update.exe";//为该变量赋值，以指向要启动的程序   
                            try
                            {
                                Process.Start(info);//启动更新程序进程
                            }

                            catch (Win32Exception ex)
                            {
                                MessageBox.Show(ex.Message + "==>" + AppDomain.CurrentDomain.BaseDirectory + "Hp_Update.exe" , "拍牌助手", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                        }
                        quchudl();
                        Process.GetCurrentProcess().Kill();

                    }

                    // Version string from MouseHookHelper.Gtvalue. An empty result skips
                    // everything below and goes to the else branch, which reports the missing
                    // browser and exits.
                    string banbenz = MouseHookHelper.Gtvalue("version");
                    if (banbenz != "")
                    {
                        // Driver version recorded by an earlier update; when it is empty or
                        // missing, the fixed default is compared instead.
                        string banbenq = SystemConfig.GetConfigData("msedgedriver", string.Empty);
                        if (banbenq == "" || banbenq == null)
                        { banbenq = "92.0.902.9"; }
                        if (banbenz != banbenq)
                        {
                            // The download address is built from banbenz, and the update runs only
                            // when RemoteFileExists finds a file there; otherwise the current
                            // driver is kept without any message.
                            string Dirurl = "https://msedgedriver.azureedge.net/" + banbenz + "/edgedriver_win32.zip";
                            if (MouseHookHelper.RemoteFileExists(Dirurl) == true)
                            {
                                // The update form runs on its own thread; Main only watches that
                                // the thread is still alive and does not pass it any data.
                                ckgxxc = new Thread(Qudonggengxin);
                                ckgxxc.Start();
                                string filepath = AppDomain.CurrentDomain.BaseDirectory + "msedgedriver.zip";

                                // Polls every 100 ms until the update thread has ended, so the zip
                                // is never unpacked while the form may still be writing it.
                                while (true)
                                {
                                    if (ckgxxc.IsAlive == false)
                                    {
                                        if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "msedgedriver.zip"))
                                        {

                                            // After the zip unpacks into the base directory, the
                                            // new version is recorded so the next start skips the
                                            // download, and the Driver_Notes folder and the zip
                                            // are deleted. If the file is missing or unpacking
                                            // fails, the old driver stays.
                                            if (MouseHookHelper.Decompression(filepath, lujing, true))
                                            {
                                                SystemConfig.WriteConfigData("msedgedriver", banbenz);
                                                Directory.Delete(lujing + "Driver_Notes",true);
                                                File.Delete(filepath);
                                                break;
                                            }

                                        }
                                        break; // 更新窗口已关闭，没有下载到或解压不成时沿用原驱动
                                    }
                                    Delay(100);
                                }
                            }
                        }


                        // Starts Chujia's 5850 ms gate from this moment, so the first set-price
                        // click can come no sooner than about 5.85 s after the main window is
                        // started.
                        jjtt = timeGetTime();

                        // The main window runs on its own thread for the rest of the process.
                        css = new Thread(Zhuchuangkou);
                        css.Start();

                        // Spins with no delay until jmdlcg turns true, then starts the driver
                        // thread once and leaves. cztbzb is still false here, so the loop ends
                        // only through that break.
                        while (cztbzb == false)
                        {
                            if (jmdlcg == true)
                            {
                                // The driver is started in WebView mode with Hp_Edge.exe as the
                                // browser binary, and msedgedriver.exe is taken from the base
                                // directory.
                                intel = new Thread(() =>
                                {
                                    string edgexe = lujing + "Hp_Edge.exe";
                                    EdgeOptions option;
                                    option = new EdgeOptions { UseWebView = true };
                                    option.BinaryLocation = edgexe;
                                    string zdyml = "msedgedriver.exe";
                                    var driverService = EdgeDriverService.CreateDefaultService(lujing, zdyml);


                                    driver = new EdgeDriver(driverService, option);
                                   

                                });
                                intel.Start();
                                // Main goes on after only 10 ms; the wait for ck that follows
                                // gives the driver thread time to finish creating the driver.
                                Delay(10);
                                break;
                            }
                        }
                        // Polls every 100 ms until ck holds a handle above 100, then reads that
                        // window's rectangle once to get px and py.
                        while (true)
                        {
                            if ((int)ck > 100)
                            {
                                MouseHookHelper.RECT rect = new MouseHookHelper.RECT();
                                MouseHookHelper.GetWindowRect(ck, ref rect);
                                px = rect.Left;
                                py = rect.Top;
                                break;
                            }
                            Delay(100);
                        }
                        // Polls the page every 100 ms until the whbidTitle element reads 投标拍卖. Its
                        // location plus (56, 297) plus the window origin gives gx and gy, and
                        // setting cztbzb ends the loop.
                        while (cztbzb == false)
                        {
                            var sfscby = By.ClassName("whbidTitle");
                            if (IsElementExists(sfscby))
                            {
                                string scby = driver.FindElementByClassName("whbidTitle").Text;

                                if (scby == "投标拍卖")
                                {
                                    Point p = driver.FindElementByClassName("whbidTitle").Location;
                                    gx = p.X + 56 + px;
                                    gy = p.Y + 297 + py;
                                    cztbzb = true;
                                }
                            }

                            Delay(100);
                        }
                        // wso is never changed, so the wait below ends only when shifoujs becomes
                        // "1".
                        bool wso = false;
                    // Start of each round; the zcgx idle loop jumps back here when shifoujs turns
                    // "1". The flags below are cleared so no bid request left from the previous
                    // round is acted on.
                    wshhop:;
                        yijianchujia300 = false;
                        yijianchujia400 = false;
                        yijianchujia00 = false; 
                        shifoujsa = false; 
                        czqdzb = false;
                        czjjzb = false;
                        kydj = false;
                        zhijiechujiaqd = false;
                        // Closes a confirm dialog still open from the previous round with its
                        // cancel button, before waiting for the start signal.
                        var sfscqx = By.TagName("div.whpdCancel.whpdBtnItem");
                        if (IsElementExists(sfscqx))
                        {
                            driver.FindElementByTagName("div.whpdCancel.whpdBtnItem").Click();
                        }

                        while (wso == false)
                        {
                            if (shifoujs == "1")
                                break;
                            Delay(100);
                        }
                            // Clears the signal so the loops below run while shifoujs is "", and
                            // stop as soon as Shishijiage or Main sets "0".
                            shifoujs = "";
                            Delay(50);
                            // First-bid stage: dismisses both alert kinds on each pass; once
                            // div.whmybidinfo exists, non-empty text leaves at once and empty text
                            // tries the first bid below. Any driver exception only repeats the
                            // pass.
                            while (shifoujs == "")
                            {
                                
                                try
                                {
                                    var sfscrcjjjla = By.ClassName("walertagreebtn");
                                    if (IsElementExists(sfscrcjjjla))
                                    {

                                        driver.FindElementByClassName("walertagreebtn").Click();

                                    }
                                    Delay(10);
                                    sfscrcjjjla = By.ClassName("wralertagreebtn");
                                    if (IsElementExists(sfscrcjjjla))
                                    {

                                        driver.FindElementByClassName("wralertagreebtn").Click();

                                    }
                                    Delay(10);
                                    var sfscrcjj = By.TagName("div.whmybidinfo");
                                    if (IsElementExists(sfscrcjj))
                                    {
                                        string scrcjj = driver.FindElementByTagName("div.whmybidinfo").Text;
                                        // Empty or null text in whmybidinfo means no bid has been
                                        // recorded yet; any other text skips the first bid through
                                        // the else branch.
                                        if (scrcjj == "" || scrcjj == null)
                                        {
                                            var sfytgjje = By.TagName("span#limitprice.red.limitprice");
                                            if (IsElementExists(sfytgjje))
                                            {
                                                string ytgjje = driver.FindElementByTagName("span#limitprice.red.limitprice").Text;
                                                // The last five characters of the limit-price text
                                                // are compared with two fixed values. Only on a
                                                // match are they typed into both price inputs;
                                                // otherwise the loop waits 500 ms and reads the text
                                                // again.
                                                string ytgjje2 = Right(ytgjje, 5);
                                                if (ytgjje2 == "87900" || ytgjje2 == "89500")
                                                {
                                                    driver.FindElementByTagName("input.firstpro-input.priceinput.whfinput01").Clear();
                                                    driver.FindElementByTagName("input.firstpro-input.priceinput.whfinput01").SendKeys(ytgjje2);
                                                    Delay(10);
                                                    // Checked between the two inputs so a round that
                                                    // ended meanwhile does not go on to click the bid
                                                    // button.
                                                    if (shifoujs == "0")
                                                        goto zcgx;

                                                    Delay(10);
                                                    driver.FindElementByTagName("input.firstpro-input.priceinput.whfinput02").Clear();
                                                    driver.FindElementByTagName("input.firstpro-input.priceinput.whfinput02").SendKeys(ytgjje2);
                                                    Delay(10);
                                                    // The bid button is clicked only while its text
                                                    // reads 出价; with any other text the stage falls back
                                                    // to the 500 ms retry.
                                                    string cj2 = driver.FindElementByClassName("whfbtn").Text;
                                                    if (cj2 == "出价")
                                                    {
                                                        driver.FindElementByClassName("whfbtn").Click();
                                                        Delay(500);
                                                        // After the click, waits for either an alert without
                                                        // the bid dialog, which is agreed (and whfbtn
                                                        // clicked again if the dialog then shows), or the
                                                        // bid dialog itself, handled in the else branch.
                                                        while (shifoujs == "")
                                                        {
                                                            if (shifoujs == "0")
                                                                goto zcgx;
                                                            Delay(10);
                                                            try
                                                            {
                                                            var sfscqrcjja1 = By.ClassName("walerttitle");
                                                            var sfscqrcjjja1 = By.ClassName("whpdTitleBox");
                                                            // Alert title present and bid dialog absent means
                                                            // the click produced a message instead of the
                                                            // dialog.
                                                            if (IsElementExists(sfscqrcjja1) && !IsElementExists(sfscqrcjjja1))
                                                            {

                                                                var sfscqrcjj1 = By.ClassName("walertagreebtn");
                                                                if (IsElementExists(sfscqrcjj1))
                                                                {
                                                                    driver.FindElementByClassName("walertagreebtn").Click();

                                                                    Delay(100);

                                                                }
                                                                Delay(100);
                                                                var sfscqrcjj = By.ClassName("whpdTitleBox");
                                                                if (IsElementExists(sfscqrcjj))
                                                                {
                                                                    driver.FindElementByClassName("whfbtn").Click();

                                                                    Delay(100);

                                                                }
                                                                Delay(100);
                                                            }
                                                            else
                                                            {
                                                                // Bid dialog is open: keep its tip text, record the
                                                                // confirm button's screen point at offset (100, 15),
                                                                // and send Houtdj to the bid input at its page point
                                                                // plus (50, 20).
                                                                wenzizong = driver.FindElementByClassName("whpdtip").Text;
                                                                Point dj = driver.FindElementByTagName("div.whpdConfirm.whpdBtnItem").Location;
                                                                blx = dj.X + 100 + px;
                                                                bly = dj.Y + 15 + py;
                                                                dj = driver.FindElementByTagName("input#bidprice").Location;
                                                                srkx = dj.X + 50;
                                                                srky = dj.Y + 20;
                                                                MouseHookHelper.Houtdj(ck, srkx, srky);

                                                                // Clicks confirm once kydj reads true, or gives up
                                                                // as soon as the raise button is shown again; either
                                                                // way czjjzb is cleared and the dialog loop ends.
                                                                while (shifoujs == "")
                                                                {
                                                                    if (IsElementExists(By.TagName("div.whpdConfirm.whpdBtnItem")) && kydj == true)
                                                                    {
                                                                        driver.FindElementByTagName("div.whpdConfirm.whpdBtnItem").Click();
                                                                        kydj = false;

                                                                        break;
                                                                    }
                                                                    Delay(10);
                                                                    var sfscqrcjjj = By.ClassName("whcusraisebtn");
                                                                    if (IsElementExists(sfscqrcjjj))
                                                                    {
                                                                        break;
                                                                    }

                                                                }
                                                                czjjzb = false;
                                                                break;
                                                            }
                                                            }
                                                            catch (Exception)
                                                            {
                                                            }

                                                            Delay(200);

                                                        }

                                                        // Leaves the first-bid stage right after the dialog
                                                        // loop, whether or not a bid was confirmed.
                                                        break;
                                                    }
                                                }
                                            }
                                            Delay(500);





                                        }
                                        else
                                        {
                                            // Text already present in whmybidinfo: no first bid is
                                            // made, and the stage ends.
                                            czjjzb = false;
                                            break;
                                        }
                                        Delay(20);
                                    }
                                    Delay(10);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        // Waits for the raise button, dismissing alerts on each pass. Its location
                        // fixes zbx/zby and bqzbx/bqzby for this round, and a "0" signal jumps
                        // straight to zcgx.
                        while (czjjzb == false)
                        {
                            if (shifoujs == "0")
                                goto zcgx;

                            try
                            {
                                var sfscrcjj = By.ClassName("walertagreebtn");
                                if (IsElementExists(sfscrcjj))
                                {

                                    driver.FindElementByClassName("walertagreebtn").Click();

                                }
                                Delay(10);
                                sfscrcjj = By.ClassName("wralertagreebtn");
                                if (IsElementExists(sfscrcjj))
                                {

                                    driver.FindElementByClassName("wralertagreebtn").Click();

                                }
                                Delay(10);
                                if (shifoujs == "0")
                                    goto zcgx;
                                Delay(10);
                                sfscrcjj = By.ClassName("whcusraisebtn");
                                if (IsElementExists(sfscrcjj))
                                {
                                    Point p = driver.FindElementByClassName("whcusraisebtn").Location;

                                    zbx = p.X + 50 + px;
                                    zby = p.Y + 20 + py;
                                    bqzbx = p.X + 90 + px;
                                    bqzby = p.Y + 80 + py;
                                    czjjzb = true;

                                    break;
                                }
                                Delay(10);
                            }
                            catch (Exception)
                            {
                            }

                            if (shifoujs == "0")
                                goto zcgx;
                            Delay(100);
                        }

                        // A new tracker thread per round; it resets ssjiage, shijian and
                        // chujiajiage when it starts, so values from the last round are not used.
                        sjjgthread = new Thread(Shishijiage);
                        sjjgthread.Start();
                        Delay(100);
                        // Fills the raise input with shoucjjje; Shishijiage later types it again
                        // only if the value changes before shoucxgsj.
                        if (shifoujs == "")
                        {
                            driver.FindElementByTagName("input.whcusraiseinput.whpriceinput").Clear();
                            Delay(10);

                            driver.FindElementByTagName("input.whcusraiseinput.whpriceinput").SendKeys(shoucjjje.ToString());
                        }
                        // ddq2 keeps its last value across passes in which div.proinfo.red is
                        // missing.
                        double ddq2 = 0;
                        xiugaijd = false;
                        // First phase, until xiugaijd is set: serves the direct-bid and quick-bid
                        // requests and watches the displayed second to decide when to switch.
                        // Meanwhile Shishijiage keeps updating zhshijian and ssjiage.
                        while (xiugaijd == false)
                        {
                            try
                            {
                                // Direct bid: types zhijcjje, opens the bid dialog through Chujia,
                                // and sets zhijiechujiaqd so that confirm is clicked once ssjiage
                                // reaches chujiajiage.
                                if (shifzhijiecj == true)
                                {
                                    var sfscqxzhij = By.TagName("div.whpdCancel.whpdBtnItem");
                                    if (IsElementExists(sfscqxzhij))
                                    {
                                        driver.FindElementByTagName("div.whpdCancel.whpdBtnItem").Click();
                                        Delay(100);

                                    }
                                    var sfscqxzh = By.TagName("input.whsetpriceinput.whpriceinput");
                                    if (IsElementExists(sfscqxzh))
                                    {
                                        driver.FindElementByTagName("input.whsetpriceinput.whpriceinput").Clear();
                                        Delay(10);

                                        driver.FindElementByTagName("input.whsetpriceinput.whpriceinput").SendKeys(zhijcjje.ToString());
                                        chujiajiage = zhijcjje;
                                        xschujiajg= zhijcjje;
                                        Delay(10);

                                        Chujia();
                                        Delay(10);
                                        zhijiechujiaqd = true;
                                    }
                                }
                                var sfscgxddq = By.TagName("div.proinfo.red");
                                if (IsElementExists(sfscgxddq))
                                {
                                    string ddq1 = driver.FindElementByTagName("div.proinfo.red").Text;
                                    // Reads the last two characters as a number; a failed parse or
                                    // a value of 0 both become 60, so text ending in "00" gives
                                    // 60.
                                    Double.TryParse(Right(ddq1, 2), out ddq2);
                                    if (ddq2 == 0)
                                    { ddq2 = 60; }
                                }
                                Delay(50);
                                if (shifoujs == "0")
                                    goto zcgx;
                                // Switches phase when the number shown is exactly one above
                                // zhshijian, for example ddq2 41 and zhshijian 40. Setting
                                // xiugaijd also moves Shishijiage from its reading loop into its
                                // timing loops.
                                if (ddq2 - zhshijian == 1)
                                {
                                    xiugaijd = true;
                                    break;
                                }
                                Delay(50);
                                // Quick bid +300: cancel any open dialog, press the +300 button,
                                // open the bid dialog through Chujia, click confirm once kydj is
                                // true, then agree the 系统提示 alert and keep agreeing until no alert
                                // is left.
                                if (yijianchujia300 == true)
                                {
                                    var sfscqx300 = By.TagName("div.whpdCancel.whpdBtnItem");
                                    if (IsElementExists(sfscqx300))
                                    {
                                        driver.FindElementByTagName("div.whpdCancel.whpdBtnItem").Click();
                                        Delay(100);
                                    }
                                    var sfscqxjr300 = By.TagName("div.whritembtn.bluebg.whritembtnadd300");
                                    if (IsElementExists(sfscqxjr300))
                                    {
                                        driver.FindElementByTagName("div.whritembtn.bluebg.whritembtnadd300").Click();
                                        Delay(100);
                                    }

                                    Chujia();
                                    Delay(10);
                                    while (shifoujs == "")
                                    {
                                        if (IsElementExists(By.TagName("div.whpdConfirm.whpdBtnItem")) && kydj == true)
                                        {
                                            driver.FindElementByTagName("div.whpdConfirm.whpdBtnItem").Click();
                                            kydj = false;
                                            break;
                                        }
                                        Delay(10);
                                    }
                                    Delay(10);
                                    while (shifoujs == "")
                                    {
                                        try
                                        {
                                            if (shifoujs == "0")
                                                goto zcgx;
                                            Delay(10);
                                            var sfscrcjj = By.ClassName("walerttitle");
                                            if (IsElementExists(sfscrcjj))
                                            {
                                                if (shifoujs == "0")
                                                    goto zcgx;
                                                Delay(10);
                                                string scrcjj = driver.FindElementByClassName("walerttitle").Text;
                                                if (scrcjj == "系统提示")
                                                {
                                                    sfscrcjj = By.ClassName("walertagreebtn");
                                                    if (IsElementExists(sfscrcjj))
                                                    {
                                                        driver.FindElementByClassName("walertagreebtn").Click();
                                                        Delay(100);
                                                        while (shifoujs == "")
                                                        {
                                                            sfscrcjj = By.ClassName("walerttitle");
                                                            if (!IsElementExists(sfscrcjj))
                                                            { break; }
                                                            driver.FindElementByClassName("walertagreebtn").Click();
                                                            Delay(100);
                                                            Delay(20);
                                                        }
                                                        yijianchujia300 = false;
                                                        break;
                                                    }
                                                }
                                            }
                                            Delay(30);

                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    yijianchujia300 = false;
                                }
                                // Quick bid on the current price: cancel any dialog, type ssjiage
                                // + yijcjje − 300, and open the dialog. Confirm then waits until
                                // ssjiage reaches chujiajiage, and the request is dropped once
                                // shijian passes shoucxgsj.
                                if (yijianchujia00 == true)
                                {
                                    var sfscqx300 = By.TagName("div.whpdCancel.whpdBtnItem");
                                    if (IsElementExists(sfscqx300))
                                    {
                                        driver.FindElementByTagName("div.whpdCancel.whpdBtnItem").Click();
                                        Delay(100);
                                    }
                                    var sfscqxjr300 = By.TagName("input.whsetpriceinput.whpriceinput");
                                    if (IsElementExists(sfscqxjr300))
                                    {
                                        driver.FindElementByTagName("input.whsetpriceinput.whpriceinput").Clear();
                                        Delay(10);

                                        // With ssjiage 90000 and yijcjje 700 this types 90400;
                                        // Chujia then replaces chujiajiage with the price it reads
                                        // from the dialog title.
                                        zjchujiajg = ssjiage + yijcjje - 300;
                                        driver.FindElementByTagName("input.whsetpriceinput.whpriceinput").SendKeys(zjchujiajg.ToString());
                                        chujiajiage = zjchujiajg;
                                        xschujiajg = zjchujiajg;
                                        Delay(10);
                                    }
                                    Chujia();
                                    Delay(10);
                                    while (shifoujs == "")
                                    {
                                        if (IsElementExists(By.TagName("div.whpdConfirm.whpdBtnItem")) && kydj == true && ssjiage >= chujiajiage)
                                        {
                                            driver.FindElementByTagName("div.whpdConfirm.whpdBtnItem").Click();
                                            kydj = false;
                                            Delay(10);
                                            while (shifoujs == "")
                                            {
                                                try
                                                {
                                                    if (shifoujs == "0")
                                                        goto zcgx;
                                                    Delay(10);
                                                    var sfscrcjj = By.ClassName("walerttitle");
                                                    if (IsElementExists(sfscrcjj))
                                                    {
                                                        if (shifoujs == "0")
                                                            goto zcgx;
                                                        Delay(10);
                                                        string scrcjj = driver.FindElementByClassName("walerttitle").Text;
                                                        if (scrcjj == "系统提示")
                                                        {
                                                            sfscrcjj = By.ClassName("walertagreebtn");
                                                            if (IsElementExists(sfscrcjj))
                                                            {
                                                                driver.FindElementByClassName("walertagreebtn").Click();
                                                                Delay(100);
                                                                while (shifoujs == "")
                                                                {
                                                                    sfscrcjj = By.ClassName("walerttitle");
                                                                    if (!IsElementExists(sfscrcjj))
                                                                    { break; }
                                                                    driver.FindElementByClassName("walertagreebtn").Click();
                                                                    Delay(100);
                                                                    Delay(20);
                                                                }
                                                                yijianchujia300 = false;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    Delay(30);
                                                }
                                                catch (Exception)
                                                {
                                                }


                                            }
                                            yijianchujia00 = false;
                                            break;
                                        }
                                        Delay(10);
                                        if (shijian > shoucxgsj)
                                        {
                                            yijianchujia00 = false;
                                            break;
                                        }
                                    }

                                }
                                // Confirm for a direct bid opened earlier in this phase: clicked
                                // only when ssjiage has reached chujiajiage and kydj is true;
                                // otherwise the check comes again on the next pass.
                                if (zhijiechujiaqd == true)
                                {
                                    if (ssjiage >= chujiajiage && IsElementExists(By.TagName("div.whpdConfirm.whpdBtnItem")) && kydj == true)
                                    {
                                        driver.FindElementByTagName("div.whpdConfirm.whpdBtnItem").Click();
                                        kydj = false;
                                        Delay(10);
                                        while (shifoujs == "")
                                        {
                                            try
                                            {
                                                if (shifoujs == "0")
                                                    goto zcgx;
                                                Delay(10);
                                                var sfscrcjj = By.ClassName("walerttitle");
                                                if (IsElementExists(sfscrcjj))
                                                {
                                                    if (shifoujs == "0")
                                                        goto zcgx;
                                                    Delay(10);
                                                    string scrcjj = driver.FindElementByClassName("walerttitle").Text;
                                                    if (scrcjj == "系统提示")
                                                    {
                                                        sfscrcjj = By.ClassName("walertagreebtn");
                                                        if (IsElementExists(sfscrcjj))
                                                        {
                                                            driver.FindElementByClassName("walertagreebtn").Click();
                                                            Delay(100);
                                                            while (shifoujs == "")
                                                            {
                                                                sfscrcjj = By.ClassName("walerttitle");
                                                                if (!IsElementExists(sfscrcjj))
                                                                { break; }
                                                                driver.FindElementByClassName("walertagreebtn").Click();
                                                                Delay(100);
                                                                Delay(20);
                                                            }
                                                            yijianchujia300 = false;
                                                            break;
                                                        }
                                                    }
                                                }
                                                Delay(30);
                                            }
                                            catch (Exception)
                                            {
                                            }

                                        }

                                        zhijiechujiaqd = false;
                                    }

                                }
                                Delay(10);
                            }
                            catch (Exception)
                            {
                            }

                        }
                        // Second phase, until shijian passes shoucxgsj: the same direct, +300 and
                        // 00 handlers as above, now timed by Shishijiage's shijian instead of the
                        // displayed second.
                        sfjx = false;
                        while (sfjx == false)
                        {

                            if (zhijiechujiaqd == true)
                            {
                                if (ssjiage >= chujiajiage && IsElementExists(By.TagName("div.whpdConfirm.whpdBtnItem")) && kydj == true)
                                {
                                    driver.FindElementByTagName("div.whpdConfirm.whpdBtnItem").Click();
                                    kydj = false;
                                    Delay(10);
                                    while (shifoujs == "")
                                    {
                                        try
                                        {
                                            if (shifoujs == "0")
                                                goto zcgx;
                                            Delay(10);
                                            var sfscrcjj = By.ClassName("walerttitle");
                                            if (IsElementExists(sfscrcjj))
                                            {
                                                if (shifoujs == "0")
                                                    goto zcgx;
                                                Delay(10);
                                                string scrcjj = driver.FindElementByClassName("walerttitle").Text;
                                                if (scrcjj == "系统提示")
                                                {
                                                    sfscrcjj = By.ClassName("walertagreebtn");
                                                    if (IsElementExists(sfscrcjj))
                                                    {
                                                        driver.FindElementByClassName("walertagreebtn").Click();
                                                        Delay(100);
                                                        while (shifoujs == "")
                                                        {
                                                            sfscrcjj = By.ClassName("walerttitle");
                                                            if (!IsElementExists(sfscrcjj))
                                                            { break; }
                                                            driver.FindElementByClassName("walertagreebtn").Click();
                                                            Delay(100);
                                                            Delay(20);
                                                        }
                                                        yijianchujia300 = false;
                                                        break;
                                                    }
                                                }
                                            }
                                            Delay(30);
                                        }
                                        catch (Exception)
                                        {
                                        }

                                    }

                                    zhijiechujiaqd = false;
                                }
                            }
                            Delay(50);
                            // Leaves the second phase once the estimated second is past shoucxgsj,
                            // even if a request flag is still set.
                            if (shijian > shoucxgsj)
                            {
                                break;
                            }

                            if (shifoujs == "0")
                                goto zcgx;
                            if (yijianchujia300 == true)
                            {

                                var sfscqx300 = By.TagName("div.whpdCancel.whpdBtnItem");

                                if (IsElementExists(sfscqx300))
                                {
                                    driver.FindElementByTagName("div.whpdCancel.whpdBtnItem").Click();
                                    
                                    Delay(100);
                                }
                                var sfscqxjr300 = By.TagName("div.whritembtn.bluebg.whritembtnadd300");
                                if (IsElementExists(sfscqxjr300))
                                {
                                    driver.FindElementByTagName("div.whritembtn.bluebg.whritembtnadd300").Click();
                                    Delay(100);
                                }
                                Chujia();
                                Delay(10);
                                while (shifoujs == "")
                                {
                                    if (IsElementExists(By.TagName("div.whpdConfirm.whpdBtnItem")) && kydj == true)
                                    {
                                        driver.FindElementByTagName("div.whpdConfirm.whpdBtnItem").Click();
                                        kydj = false;
                                        break;
                                    }
                                    Delay(10);
                                }
                                Delay(10);
                                while (shifoujs == "")
                                {
                                    try
                                    {
                                        if (shifoujs == "0")
                                            goto zcgx;
                                        Delay(10);
                                        var sfscrcjj = By.ClassName("walerttitle");
                                        if (IsElementExists(sfscrcjj))
                                        {
                                            if (shifoujs == "0")
                                                goto zcgx;
                                            Delay(10);
                                            string scrcjj = driver.FindElementByClassName("walerttitle").Text;
                                            if (scrcjj == "系统提示")
                                            {
                                                sfscrcjj = By.ClassName("walertagreebtn");
                                                if (IsElementExists(sfscrcjj))
                                                {
                                                    driver.FindElementByClassName("walertagreebtn").Click();
                                                    Delay(100);
                                                    while (shifoujs == "")
                                                    {
                                                        sfscrcjj = By.ClassName("walerttitle");
                                                        if (!IsElementExists(sfscrcjj))
                                                        { break; }
                                                        driver.FindElementByClassName("walertagreebtn").Click();
                                                        Delay(100);
                                                        Delay(20);
                                                    }
                                                    yijianchujia300 = false;
                                                    break;
                                                }
                                            }
                                        }
                                        Delay(30);
                                    }
                                    catch (Exception)
                                    {
                                    }




                                }
                                yijianchujia300 = false;
                            }
                            if (yijianchujia00 == true)
                            {
                                var sfscqx300 = By.TagName("div.whpdCancel.whpdBtnItem");
                                if (IsElementExists(sfscqx300))
                                {
                                    driver.FindElementByTagName("div.whpdCancel.whpdBtnItem").Click();
                                    Delay(100);
                                }
                                var sfscqxjr300 = By.TagName("input.whsetpriceinput.whpriceinput");
                                if (IsElementExists(sfscqxjr300))
                                {
                                    driver.FindElementByTagName("input.whsetpriceinput.whpriceinput").Clear();
                                    Delay(10);

                                    zjchujiajg = ssjiage + yijcjje - 300;
                                    driver.FindElementByTagName("input.whsetpriceinput.whpriceinput").SendKeys(zjchujiajg.ToString());
                                    chujiajiage = zjchujiajg;
                                    xschujiajg = zjchujiajg;
                                    Delay(10);
                                }
                                Chujia();
                                Delay(10);
                                while (shifoujs == "")
                                {
                                    if (IsElementExists(By.TagName("div.whpdConfirm.whpdBtnItem")) && kydj == true && ssjiage >= chujiajiage)
                                    {
                                        driver.FindElementByTagName("div.whpdConfirm.whpdBtnItem").Click();
                                        kydj = false;
                                        Delay(10);
                                        while (shifoujs == "")
                                        {
                                            try
                                            {
                                                if (shifoujs == "0")
                                                    goto zcgx;
                                                Delay(10);
                                                var sfscrcjj = By.ClassName("walerttitle");
                                                if (IsElementExists(sfscrcjj))
                                                {
                                                    if (shifoujs == "0")
                                                        goto zcgx;
                                                    Delay(10);
                                                    string scrcjj = driver.FindElementByClassName("walerttitle").Text;
                                                    if (scrcjj == "系统提示")
                                                    {
                                                        sfscrcjj = By.ClassName("walertagreebtn");
                                                        if (IsElementExists(sfscrcjj))
                                                        {
                                                            driver.FindElementByClassName("walertagreebtn").Click();
                                                            Delay(100);
                                                            while (shifoujs == "")
                                                            {
                                                                sfscrcjj = By.ClassName("walerttitle");
                                                                if (!IsElementExists(sfscrcjj))
                                                                { break; }
                                                                driver.FindElementByClassName("walertagreebtn").Click();
                                                                Delay(100);
                                                                Delay(20);
                                                            }
                                                            yijianchujia300 = false;
                                                            break;
                                                        }
                                                    }
                                                }
                                                Delay(30);
                                            }
                                            catch (Exception)
                                            {
                                            }

                                        }
                                        yijianchujia00 = false;
                                        break;
                                    }
                                    Delay(10);
                                    if (shijian > shoucxgsj)
                                    {
                                        yijianchujia00 = false;
                                        break;
                                    }
                                }


                            }

                        }
                        // Once the phase is over, if no bid dialog is open and the raise button
                        // exists, presses it (its input holds shoucjjje) and opens the dialog
                        // through Chujia.
                        if (shifoujs == "")
                        {
                            try
                            {
                                var sfdjgxsj = By.ClassName("whpdTitleBox");
                                var sfscqrcjjj = By.ClassName("whcusraisebtn");
                                if (!IsElementExists(sfdjgxsj) && IsElementExists(sfscqrcjjj))
                                {
                                    driver.FindElementByClassName("whcusraisebtn").Click();
                                    Delay(100);

                                    Chujia();

                                    Delay(10);
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // Submit rules, for example with chujiajiage 90600 and zhintjcj 200:
                        // before zhintjsj confirm needs ssjiage of 90600 or more, from zhintjsj on
                        // 90400 is enough, and from qiangztjsj on any price is accepted.
                        while (shifoujs == "")
                        {
                            if (IsElementExists(By.TagName("div.whpdConfirm.whpdBtnItem")) && kydj == true)
                            {
                                if (ssjiage >= chujiajiage || shijian >= qiangztjsj)
                                {
                                    driver.FindElementByTagName("div.whpdConfirm.whpdBtnItem").Click();
                                    kydj = false;
                                    break;
                                }
                                if (shijian >= zhintjsj && ssjiage >= (chujiajiage - zhintjcj))
                                {
                                    driver.FindElementByTagName("div.whpdConfirm.whpdBtnItem").Click();
                                    kydj = false;
                                    break;
                                }
                            }
                            Delay(10);
                            // Quick bid at ssjiage + 100, for example 90000 gives 90100.
                            // chujiajiage is set after Chujia returns, so here the typed price
                            // replaces the one Chujia read from the dialog.
                            if (yijianchujia400 == true)
                            {
                                var sfscqx300 = By.TagName("div.whpdCancel.whpdBtnItem");
                                if (IsElementExists(sfscqx300))
                                {
                                    driver.FindElementByTagName("div.whpdCancel.whpdBtnItem").Click();
                                }
                                var sfscqxjr300 = By.TagName("input.whsetpriceinput.whpriceinput");
                                if (IsElementExists(sfscqxjr300))
                                {
                                    driver.FindElementByTagName("input.whsetpriceinput.whpriceinput").Clear();
                                    Delay(10);

                                    zjchujiajg = ssjiage + 100;
                                    driver.FindElementByTagName("input.whsetpriceinput.whpriceinput").SendKeys(zjchujiajg.ToString());
                                    Chujia();
                                    chujiajiage = zjchujiajg;
                                    xschujiajg = zjchujiajg;
                                    Delay(10);
                                    yijianchujia400 = false;
                                }






                            }
                            // Same price rule as the earlier 00 handler; the new price is opened
                            // through Chujia and then waits for the submit checks at the top of
                            // this loop.
                            if (yijianchujia00 == true)
                            {
                                var sfscqx300 = By.TagName("div.whpdCancel.whpdBtnItem");
                                if (IsElementExists(sfscqx300))
                                {
                                    driver.FindElementByTagName("div.whpdCancel.whpdBtnItem").Click();
                                    Delay(100);
                                }
                                var sfscqxjr300 = By.TagName("input.whsetpriceinput.whpriceinput");
                                if (IsElementExists(sfscqxjr300))
                                {
                                    driver.FindElementByTagName("input.whsetpriceinput.whpriceinput").Clear();
                                    Delay(10);

                                    zjchujiajg = ssjiage + yijcjje - 300;
                                    driver.FindElementByTagName("input.whsetpriceinput.whpriceinput").SendKeys(zjchujiajg.ToString());
                                    chujiajiage = zjchujiajg;
                                    xschujiajg = zjchujiajg;
                                    Delay(10);
                                    Chujia();
                                    Delay(10);
                                    yijianchujia00 = false;
                                }

                            }
                            // Presses +300 and opens a new dialog; its confirm is left to the
                            // submit checks at the top of this loop.
                            if (yijianchujia300 == true)
                            {
                                var sfscqx300 = By.TagName("div.whpdCancel.whpdBtnItem");
                                if (IsElementExists(sfscqx300))
                                {
                                    driver.FindElementByTagName("div.whpdCancel.whpdBtnItem").Click();
                                    Delay(100);
                                }
                                var sfscqxjr300 = By.TagName("div.whritembtn.bluebg.whritembtnadd300");
                                if (IsElementExists(sfscqxjr300))
                                {
                                    driver.FindElementByTagName("div.whritembtn.bluebg.whritembtnadd300").Click();
                                    Delay(100);
                                }
                                Chujia();
                                Delay(10);
                                yijianchujia300 = false;
                            }
                        }
                        Delay(10);
                        // Waits for the 系统提示 alert after the submission, agrees it once and then
                        // waits until it is gone before the second bid.
                        while (shifoujs == "")
                        {
                            try
                            {
                                if (shifoujs == "0")
                                    goto zcgx;
                                Delay(10);
                                var sfscrcjj = By.ClassName("walerttitle");
                                if (IsElementExists(sfscrcjj))
                                {
                                    if (shifoujs == "0")
                                        goto zcgx;
                                    Delay(10);
                                    string scrcjj = driver.FindElementByClassName("walerttitle").Text;
                                    if (scrcjj == "系统提示")
                                    {
                                        sfscrcjj = By.ClassName("walertagreebtn");
                                        if (IsElementExists(sfscrcjj))
                                        {
                                            driver.FindElementByClassName("walertagreebtn").Click();
                                            Delay(100);
                                            while (shifoujs == "")
                                            {
                                                sfscrcjj = By.ClassName("walerttitle");
                                                if (!IsElementExists(sfscrcjj))
                                                { break; }
                                                Delay(20);
                                            }
                                            break;
                                        }
                                    }
                                }
                                Delay(30);
                            }
                            catch (Exception)
                            {
                            }
                        }

                        Delay(10);
                        // Once shijian passes ercxgsj and no dialog is open, types zjchujiajg
                        // (prepared by Shishijiage 0.06 s earlier, or ssjiage + ercjjje − 300 if
                        // it is still 0) and opens the dialog. The loop ends here even if the
                        // input was missing.
                        while (shifoujs == "")
                        {
                            if (shijian > ercxgsj)
                            {
                                var sfdjgxsj = By.ClassName("whpdTitleBox");
                                var sfscqrcjjj = By.TagName("input.whsetpriceinput.whpriceinput");
                                if (!IsElementExists(sfdjgxsj) && IsElementExists(sfscqrcjjj))
                                {
                                    driver.FindElementByTagName("input.whsetpriceinput.whpriceinput").Clear();
                                    Delay(10);
                                    if (zjchujiajg == 0)
                                    { zjchujiajg = ssjiage + ercjjje - 300; }

                                    driver.FindElementByTagName("input.whsetpriceinput.whpriceinput").SendKeys(zjchujiajg.ToString());
                                    chujiajiage = zjchujiajg;
                                    xschujiajg = zjchujiajg;
                                    Delay(10);
                                    Chujia();
                                    Delay(10);

                                }
                                break;

                            }
                            Delay(10);
                            // Quick bid at ssjiage + 100 before the second mark; its confirm waits
                            // until ssjiage reaches the price and is dropped once shijian passes
                            // ercxgsj.
                            if (yijianchujia400 == true)
                            {
                                var sfscqx300 = By.TagName("div.whpdCancel.whpdBtnItem");
                                if (IsElementExists(sfscqx300))
                                {
                                    driver.FindElementByTagName("div.whpdCancel.whpdBtnItem").Click();
                                }
                                var sfscqxjr300 = By.TagName("input.whsetpriceinput.whpriceinput");
                                if (IsElementExists(sfscqxjr300))
                                {
                                    driver.FindElementByTagName("input.whsetpriceinput.whpriceinput").Clear();
                                    Delay(10);

                                    zjchujiajg = ssjiage + 100;
                                    driver.FindElementByTagName("input.whsetpriceinput.whpriceinput").SendKeys(zjchujiajg.ToString());
                                    chujiajiage = zjchujiajg;
                                    xschujiajg = zjchujiajg;
                                    Delay(10);
                                    Chujia();
                                    Delay(10);
                                    while (shifoujs == "")
                                    {
                                        if (ssjiage >= chujiajiage && IsElementExists(By.TagName("div.whpdConfirm.whpdBtnItem")) && kydj == true)
                                        {
                                            driver.FindElementByTagName("div.whpdConfirm.whpdBtnItem").Click();


                                            kydj = false;
                                            while (shifoujs == "")
                                            {
                                                try
                                                {
                                                    if (shifoujs == "0")
                                                        goto zcgx;
                                                    Delay(10);
                                                    var sfscrcjj = By.ClassName("walerttitle");
                                                    if (IsElementExists(sfscrcjj))
                                                    {
                                                        if (shifoujs == "0")
                                                            goto zcgx;
                                                        Delay(10);
                                                        string scrcjj = driver.FindElementByClassName("walerttitle").Text;
                                                        if (scrcjj == "系统提示")
                                                        {
                                                            sfscrcjj = By.ClassName("walertagreebtn");
                                                            if (IsElementExists(sfscrcjj))
                                                            {
                                                                driver.FindElementByClassName("walertagreebtn").Click();
                                                                Delay(100);
                                                                while (shifoujs == "")
                                                                {
                                                                    sfscrcjj = By.ClassName("walerttitle");
                                                                    if (!IsElementExists(sfscrcjj))
                                                                    { break; }
                                                                    Delay(20);
                                                                }
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    Delay(30);
                                                }
                                                catch (Exception)
                                                {
                                                }

                                            }


                                            break;
                                        }
                                        Delay(10);
                                        if (shijian > ercxgsj)
                                        { break; }
                                    }
                                    yijianchujia400 = false;
                                }


                            }
                            // Quick bid at ssjiage + yijcjje − 300 before the second mark, with
                            // the same wait for the price and the same cut-off at ercxgsj as the
                            // 400 path above.
                            if (yijianchujia00 == true)
                            {
                                var sfscqx300 = By.TagName("div.whpdCancel.whpdBtnItem");
                                if (IsElementExists(sfscqx300))
                                {
                                    driver.FindElementByTagName("div.whpdCancel.whpdBtnItem").Click();
                                    Delay(100);
                                }
                                var sfscqxjr300 = By.TagName("input.whsetpriceinput.whpriceinput");
                                if (IsElementExists(sfscqxjr300))
                                {
                                    driver.FindElementByTagName("input.whsetpriceinput.whpriceinput").Clear();
                                    Delay(10);

                                    zjchujiajg = ssjiage + yijcjje - 300;
                                    driver.FindElementByTagName("input.whsetpriceinput.whpriceinput").SendKeys(zjchujiajg.ToString());
                                    chujiajiage = zjchujiajg;
                                    xschujiajg = zjchujiajg;
                                    Delay(10);
                                    Chujia();
                                    Delay(10);
                                    while (shifoujs == "")
                                    {
                                        if (ssjiage >= chujiajiage && IsElementExists(By.TagName("div.whpdConfirm.whpdBtnItem")) && kydj == true)
                                        {
                                            driver.FindElementByTagName("div.whpdConfirm.whpdBtnItem").Click();
                                            kydj = false;
                                            while (shifoujs == "")
                                            {
                                                try
                                                {
                                                    if (shifoujs == "0")
                                                        goto zcgx;
                                                    Delay(10);
                                                    var sfscrcjj = By.ClassName("walerttitle");
                                                    if (IsElementExists(sfscrcjj))
                                                    {
                                                        if (shifoujs == "0")
                                                            goto zcgx;
                                                        Delay(10);
                                                        string scrcjj = driver.FindElementByClassName("walerttitle").Text;
                                                        if (scrcjj == "系统提示")
                                                        {
                                                            sfscrcjj = By.ClassName("walertagreebtn");
                                                            if (IsElementExists(sfscrcjj))
                                                            {
                                                                driver.FindElementByClassName("walertagreebtn").Click();
                                                                Delay(100);
                                                                while (shifoujs == "")
                                                                {
                                                                    sfscrcjj = By.ClassName("walerttitle");
                                                                    if (!IsElementExists(sfscrcjj))
                                                                    { break; }
                                                                    Delay(20);
                                                                }
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    Delay(30);
                                                }
                                                catch (Exception)
                                                {
                                                }

                                            }


                                            break;
                                        }
                                        Delay(10);
                                        if (shijian > ercxgsj)
                                        { break; }
                                    }

                                }
                                yijianchujia00 = false;
                            }
                            // +300 request before the second mark: confirm as soon as kydj is
                            // true, then agree the alert that follows until none is left.
                            if (yijianchujia300 == true)
                            {
                                var sfscqx300 = By.TagName("div.whpdCancel.whpdBtnItem");
                                if (IsElementExists(sfscqx300))
                                {
                                    driver.FindElementByTagName("div.whpdCancel.whpdBtnItem").Click();
                                    Delay(100);
                                }
                                var sfscqxjr300 = By.TagName("div.whritembtn.bluebg.whritembtnadd300");
                                if (IsElementExists(sfscqxjr300))
                                {
                                    driver.FindElementByTagName("div.whritembtn.bluebg.whritembtnadd300").Click();
                                    Delay(100);
                                }
                                Chujia();
                                Delay(10);
                                while (shifoujs == "")
                                {
                                    if (IsElementExists(By.TagName("div.whpdConfirm.whpdBtnItem")) && kydj == true)
                                    {
                                        driver.FindElementByTagName("div.whpdConfirm.whpdBtnItem").Click();
                                        kydj = false;
                                        break;
                                    }
                                    Delay(10);
                                }
                                Delay(10);
                                while (shifoujs == "")
                                {
                                    try
                                    {
                                        if (shifoujs == "0")
                                            goto zcgx;
                                        Delay(10);
                                        var sfscrcjj = By.ClassName("walerttitle");
                                        if (IsElementExists(sfscrcjj))
                                        {
                                            if (shifoujs == "0")
                                                goto zcgx;
                                            Delay(10);
                                            string scrcjj = driver.FindElementByClassName("walerttitle").Text;
                                            if (scrcjj == "系统提示")
                                            {
                                                sfscrcjj = By.ClassName("walertagreebtn");
                                                if (IsElementExists(sfscrcjj))
                                                {
                                                    driver.FindElementByClassName("walertagreebtn").Click();
                                                    Delay(100);
                                                    while (shifoujs == "")
                                                    {
                                                        sfscrcjj = By.ClassName("walerttitle");
                                                        if (!IsElementExists(sfscrcjj))
                                                        { break; }
                                                        driver.FindElementByClassName("walertagreebtn").Click();
                                                        Delay(100);
                                                        Delay(20);
                                                    }
                                                    yijianchujia300 = false;
                                                    break;
                                                }
                                            }
                                        }
                                        Delay(30);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }

                                yijianchujia300 = false;
                            }
                        }
                        // Same submit rules as after the first phase, applied to the second bid:
                        // full price, then the zhintjcj tolerance from zhintjsj, then any price
                        // from qiangztjsj.
                        while (shifoujs == "")
                        {

                            if (IsElementExists(By.TagName("div.whpdConfirm.whpdBtnItem")) && kydj == true)
                            {
                                if (ssjiage >= chujiajiage || shijian >= qiangztjsj)
                                {
                                    driver.FindElementByTagName("div.whpdConfirm.whpdBtnItem").Click();
                                    kydj = false;

                                    break;
                                }
                                if (shijian >= zhintjsj && ssjiage >= (chujiajiage - zhintjcj))
                                {
                                    driver.FindElementByTagName("div.whpdConfirm.whpdBtnItem").Click();
                                    kydj = false;

                                    break;
                                }
                            }
                            Delay(10);
                        }
                        // Waits until shijian passes 59.6 and then marks the round as over with
                        // "0". Shishijiage sets "0" by itself at 59.5, which also ends this wait.
                        while (shifoujs == "")
                        {
                            if (shijian > 59.6)
                            {
                                break;
                            }
                            Delay(100);
                        }
                        shifoujs = "0";
                    // Idle state between rounds: polls every 200 ms. "1" dismisses any alert and
                    // starts a new round at wshhop, while "2" leaves the loop and the process
                    // ends.
                    zcgx:;
                        while (shifoujs == "0")
                        {
                            Delay(200);

                            if (shifoujs == "1")
                            {
                                try
                                {
                                    var sfscrcjj = By.ClassName("walertagreebtn");
                                    if (IsElementExists(sfscrcjj))
                                    {

                                        driver.FindElementByClassName("walertagreebtn").Click();

                                    }
                                    Delay(10);
                                    sfscrcjj = By.ClassName("wralertagreebtn");
                                    if (IsElementExists(sfscrcjj))
                                    {

                                        driver.FindElementByClassName("wralertagreebtn").Click();

                                    }
                                    Delay(10);
                                }
                                catch (Exception)
                                {
                                }
                                goto wshhop;

                            }
                            if (shifoujs == "2")
                                break;


                        }

                        // js is set just before the kill, after a 100 ms pause that lets other
                        // threads see it.
                        js = true;
                        Delay(100);
                        Process.GetCurrentProcess().Kill();
                    }
                    else
                    {
                        // Reached when MouseHookHelper.Gtvalue returned an empty version; the
                        // login flag is cleared and the process ends whatever button is pressed.
                        MessageBox.Show("检测到系统未安装Microsoft Edge Beta版浏览器,请手动运行安装文件“MicrosoftEdgeSetupBeta.exe”，成功安装浏览器后，再运行拍牌助手。", "拍牌助手", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                        quchudl();
                        Process.GetCurrentProcess().Kill();

                    }
            }
            else
            {
                HandleRunningInstance(process);
            }

        }
        /// <summary>
        /// Thread body for the login window; Application.Run returns only when that form closes, so
        /// the thread lives as long as the form.
        /// </summary>
        private static void Userlog()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(true);
            System.Windows.Forms.Application.Run(new UserForm());
        }
        /// <summary>
        /// Every wait in this class goes through here. DoEvents handles pending messages of the
        /// calling thread before the sleep, so windows owned by that thread keep responding while
        /// it waits.
        /// </summary>
        private static void Delay(int t)
        {
            System.Windows.Forms.Application.DoEvents();
            Thread.Sleep(t);
        }
        /// <summary>
        /// Sets login to 0 in csever for the row of usern. It is called before every early exit
        /// (login cancelled, version mismatch, missing browser) and opens a new connection each
        /// time.
        /// </summary>
        internal static void quchudl()
        {
            string constr = MouseHookHelper.DESDecrypt("ENCRYPTED_CONNECTION_STRING_PLACEHOLDER", "DES_KEY_PLACEHOLDER");
            SqlConnection sqlcon=new SqlConnection(constr);
            sqlcon.Open();
      
                        string sql = "update csever set login=0  where username=@username";
                        SqlCommand cmd5 = new SqlCommand(sql, sqlcon);
                        cmd5.Parameters.AddWithValue("@username", usern ?? "");
                        cmd5.ExecuteNonQuery();
                        cmd5.Dispose();
            sqlcon.Close();
            sqlcon.Dispose();
        }
        /// <summary>
        /// Opens the bid confirmation dialog and returns once the dialog shows a usable price, or
        /// when shifoujs stops being "". It clears kydj first, so the caller's confirm loop waits
        /// for a fresh true, and it holds the set-price click until more than 5850 ms after jjtt.
        /// </summary>
        internal static void Chujia()
        {
            kydj = false;
            while (shifoujs == "")
            {
                try
                {
                    var sfscqrcjj = By.ClassName("walerttitle");
                    // Starts only while no alert is open and the set-price button is present;
                    // otherwise it checks again every 30 ms or so.
                    if (!IsElementExists(sfscqrcjj))
                    {

                        sfscqrcjj = By.ClassName("whsetpricebtn");
                        if (IsElementExists(sfscqrcjj))
                        {
                            while (shifoujs == "")
                            {
                                // Gate on elapsed time: if jjtt was taken at 100000 ms, the click
                                // happens on the first check after 105850 ms.
                                if (timeGetTime() - jjtt > 5850)
                                {
                                    driver.FindElementByClassName("whsetpricebtn").Click();
                                    Delay(100);
                                    break;
                                }
                                Delay(20);
                            }
                            // After the click, waits for either the bid dialog or an alert;
                            // exceptions from elements that vanish between checks only repeat the
                            // pass.
                            while (shifoujs == "")
                            {
                                try
                                {
                                    var sfscqrcjj1 = By.ClassName("whpdTitleBox");
                                    if (IsElementExists(sfscqrcjj1))
                                    {
                                        while (shifoujs == "")
                                        {
                                            var sfdj = By.ClassName("whpdtip");
                                            if (IsElementExists(sfdj))
                                            {
                                                string cjggx = driver.FindElementByClassName("whpdtip").Text;
                                                string cjgw = driver.FindElementByClassName("whpdTitleBox").Text;
                                                int cjgw1;
                                                // Characters at index 6 to 10 of the dialog title
                                                // are taken as the price. Only a value above 10000
                                                // together with a non-empty tip is accepted;
                                                // otherwise both are read again about every 40 ms.
                                                int.TryParse(Mid(cjgw, 6, 5), out cjgw1);
                                                if (cjgw1 > 10000 && cjggx != "")
                                                {
                                                    // Restarts the 5850 ms gate from the accepted
                                                    // dialog, then points Houtdj at the bid input and
                                                    // stores the tip and price for the callers.
                                                    jjtt = timeGetTime();
                                                    Point p = driver.FindElementByTagName("input#bidprice").Location;
                                                    srkx = p.X + 50;
                                                    srky = p.Y + 20;
                                                    MouseHookHelper.Houtdj(ck, srkx, srky);
                                                    wenzizong = cjggx;
                                                    chujiajiage = cjgw1;
                                                    xschujiajg= cjgw1;
                                                    Delay(10);
                                                    break;
                                                }
                                                Delay(20);
                                            }
                                            Delay(20);
                                        }
                                        break;
                                    }
                                    Delay(10);
                                    sfscqrcjj1 = By.ClassName("walerttitle");
                                    if (IsElementExists(sfscqrcjj1))
                                    {
                                        // An alert came instead of the dialog: agree it, then keep
                                        // going until the dialog appears, pressing set-price again
                                        // whenever neither dialog nor alert is shown and agreeing
                                        // any further alert.
                                        var sfscqrcjjj = By.ClassName("walertagreebtn");
                                        if (IsElementExists(sfscqrcjjj))
                                        {
                                            driver.FindElementByClassName("walertagreebtn").Click();
                                            Delay(100);
                                            while (shifoujs == "")
                                            {
                                                sfscqrcjj1 = By.ClassName("walerttitle");
                                                sfscqrcjj = By.ClassName("whpdTitleBox");
                                                if (!IsElementExists(sfscqrcjj) && !IsElementExists(sfscqrcjj1))
                                                {
                                                    sfscqrcjjj = By.ClassName("whsetpricebtn");
                                                    if (IsElementExists(sfscqrcjjj))
                                                    {
                                                        driver.FindElementByClassName("whsetpricebtn").Click();
                                                        Delay(100);
                                                    }
                                                }
                                                else
                                                {
                                                    if (IsElementExists(sfscqrcjj1))
                                                    {
                                                        sfscqrcjjj = By.ClassName("walertagreebtn");
                                                        if (IsElementExists(sfscqrcjjj))
                                                        {
                                                            driver.FindElementByClassName("walertagreebtn").Click();
                                                            Delay(100);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (IsElementExists(sfscqrcjj))
                                                        { break; }
                                                    }

                                                }
                                                Delay(10);
                                            }
                                            Delay(10);
                                        }
                                        Delay(10);
                                    }
                                    Delay(20);
                                }
                                catch (Exception)
                                {
                                }
                                Delay(5);
                            }

                            // Returns after the inner wait, whether it ended on the dialog or
                            // because the round ended.
                            return;
                        }
                    }
                    Delay(20);
                }
                catch (Exception)
                {

                }
                Delay(10);
            }
        }
        /// <summary>
        /// Per-round tracker run on sjjgthread: publishes ssjiage and shijian for Main, prepares
        /// zjchujiajg for the second bid, and ends the round by setting shifoujs to "0" at 59.5 s.
        /// Its phases follow xiugaijd and shoucxgsj/ercxgsj.
        /// </summary>
        internal static void Shishijiage()
        {
            ssjiage = 0;
            shijianxg = "";
            shijian = 0;
            chujiajiage = 0;
            // Local copy used to notice when shoucjjje is changed during the round.
            int sshoucjjje = shoucjjje;
            string bbsj = "0";
            double sjct1 = 0;
            double miaoshu = 0;
            int q = 120;

            while (shifoujs == "")
            {
                try
                {
                    var sfivq = By.TagName("span.red");
                    if (IsElementExists(sfivq))
                    {
                        // Reading loop before the switch: updates zhshijian from span.red and
                        // ssjiage from the price text about every 100 ms until Main sets xiugaijd.
                        while (xiugaijd == false && shifoujs != "0")
                        {
                            string dhzt = driver.FindElementByTagName("span.red").Text.Trim();
                            // Text beginning with 本场 is skipped; otherwise characters 3–4 give
                            // zhshijian, so text whose characters 3–4 are 42 gives 42.
                            if (dhzt != "" && Left(dhzt, 2) != "本场")
                            {
                                if (shijianxg != dhzt)
                                {
                                    shijianxg = dhzt;
                                    Double.TryParse(Mid(dhzt, 3, 2), out zhshijian);
                                }

                            }
                            Delay(50);
                            string qh1 = driver.FindElementByTagName("div.detail-proinfo.secdetail-proinfo").Text;
                            if (qh1 != "")
                            {
                                // int.TryParse writes 0 when the last five characters are not a
                                // number, so ssjiage drops to 0 in that case.
                                int.TryParse(Right(qh1, 5), out q);
                                if (ssjiage != q)
                                {
                                    ssjiage = q;
                                }

                            }
                            Delay(50);
                        }
                        Delay(10);

                        // Reference time for the fraction of a second, taken when the timing loops
                        // start.
                        sjct1 = timeGetTime();
                        // bbsj starts as "0", so this applies only when the outer loop comes round
                        // again after an exception inside the timing loops.
                        if (bbsj.Length > 2)
                        {
                            Double.TryParse(Right(bbsj, 2), out miaoshu);
                        }

                        // Timing loop up to shoucxgsj: keeps the raise input in line with
                        // shoucjjje, and updates shijian and ssjiage on each pass.
                        while (xiugaijd == true && shifoujs != "0")
                        {
                            // Retypes the raise amount only while still before shoucxgsj and only
                            // when the value differs from the last one typed.
                            if (shoucjjje != sshoucjjje && shijian < shoucxgsj)
                            {
                                sshoucjjje = shoucjjje;
                                driver.FindElementByTagName("input.whcusraiseinput.whpriceinput").Clear();
                                Delay(10);
                                driver.FindElementByTagName("input.whcusraiseinput.whpriceinput").SendKeys(shoucjjje.ToString());
                            }
                            Delay(10);

                            string miao1 = driver.FindElementByTagName("span.red").Text;
                            // A change in the displayed text restarts the fraction from zero and
                            // takes the new whole second from its last two characters.
                            if (bbsj != miao1)
                            {
                                sjct1 = timeGetTime();
                                bbsj = miao1;
                                Double.TryParse(Right(miao1, 2), out miaoshu);
                                Delay(10);
                            }
                            // Example: the text ends in "48" and 350 ms have passed since it
                            // changed, so shijian is 48.35.
                            shijian = miaoshu + ((timeGetTime() - sjct1) / 1000);
                            Delay(15);
                            string sscj1 = driver.FindElementByTagName("div.detail-proinfo.secdetail-proinfo").Text;
                            if (sscj1 != "")
                            {
                                int.TryParse(Right(sscj1, 5), out ssjiage);
                            }
                            Delay(10);
                            if (shijian > shoucxgsj)
                            {
                                break;
                            }
                            Delay(10);
                        }

                        // Timing loop up to the second mark; it stops slightly early so the price
                        // is ready when Main checks ercxgsj.
                        while (xiugaijd == true && shifoujs != "0")
                        {
                            string miao1 = driver.FindElementByTagName("span.red").Text;
                            if (bbsj != miao1)
                            {
                                sjct1 = timeGetTime();
                                bbsj = miao1;
                                Double.TryParse(Right(miao1, 2), out miaoshu);
                                Delay(10);
                            }
                            shijian = miaoshu + ((timeGetTime() - sjct1) / 1000);
                            Delay(15);
                            string sscj1 = driver.FindElementByTagName("div.detail-proinfo.secdetail-proinfo").Text;
                            if (sscj1 != "")
                            {
                                int.TryParse(Right(sscj1, 5), out ssjiage);
                            }
                            Delay(10);
                            // With ercxgsj 55 this fires from 54.94 on; with ssjiage 90000 and
                            // ercjjje 700 zjchujiajg becomes 90400.
                            if (shijian > (ercxgsj - 0.06))
                            {
                                zjchujiajg = ssjiage + ercjjje - 300;
                                Delay(10);
                                break;

                            }
                            Delay(10);
                        }
                        // Final timing loop, which keeps shijian and ssjiage current for the
                        // second submit until 59.5 s.
                        while (xiugaijd == true && shifoujs != "0")
                        {
                            string miao1 = driver.FindElementByTagName("span.red").Text;
                            if (bbsj != miao1)
                            {
                                sjct1 = timeGetTime();
                                bbsj = miao1;
                                Double.TryParse(Right(miao1, 2), out miaoshu);
                                Delay(10);
                            }
                            shijian = miaoshu + ((timeGetTime() - sjct1) / 1000);
                            Delay(10);
                            string sscj1 = driver.FindElementByTagName("div.detail-proinfo.secdetail-proinfo").Text;
                            if (sscj1 != "")
                            {
                                int.TryParse(Right(sscj1, 5), out ssjiage);
                            }
                            Delay(10);
                            // Past 59.5 s the round is marked over, which ends Main's waits and
                            // this thread's outer loop.
                            if (shijian > 59.5)
                            {
                                shifoujs = "0";
                                break;
                            }
                            Delay(10);
                        }

                    }
                    Delay(10);
                }
                catch (Exception)
                {
                }
                Delay(10);
            }
            // Clears the shared values on the way out so the next round's Main loops do not
            // compare against stale prices or times.
            ssjiage = 0;
            shijianxg = "";
            shijian = 0;
            chujiajiage = 0;
            xschujiajg = 0;
        }
        /// <summary>
        /// Thread body for the main window. The rendering setting can only be applied before any
        /// window exists in the process, hence the guarded call.
        /// </summary>
        internal static void Zhuchuangkou()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            try
            {
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(true);
            }
            catch (InvalidOperationException) // 登录界面已先建过窗口，不能再设，沿用原设置
            {
            }
            System.Windows.Forms.Application.Run(new Form1());
        }
        /// <summary>
        /// Thread body for the driver update window; Main waits for this thread to end before it
        /// checks for the downloaded zip.
        /// </summary>
        internal static void Qudonggengxin()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            try
            {
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            }
            catch (InvalidOperationException) // 登录界面已先建过窗口，不能再设，沿用原设置
            {
            }
            System.Windows.Forms.Application.Run(new Edgedrivergx());
        }


        /// <summary>
        /// FindElements returns an empty collection instead of throwing, so this probes without an
        /// exception. Callers still look the element up again, and if it disappears in between,
        /// that lookup throws into the surrounding try block, or out of Main where there is none.
        /// </summary>
        internal static bool IsElementExists(By by)
        {
            if (driver.FindElements(by).Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Reads the whole csever table and returns the named column of the first row as text. No
        /// row, an unknown column or a connection failure give null, the last two after printing
        /// the error; a database NULL gives an empty string.
        /// </summary>
        public static string Query(string lieming)
        {
            string constr = MouseHookHelper.DESDecrypt("ENCRYPTED_CONNECTION_STRING_PLACEHOLDER", "DES_KEY_PLACEHOLDER");
            SqlConnection ssqlcon = new SqlConnection(constr);
            SqlCommand ssqlcom = new SqlCommand("select * from csever", ssqlcon);
            SqlDataReader myReader = null;

            string zhi = null;
            try
            {

                ssqlcon.Open();
                myReader = ssqlcom.ExecuteReader();//通过执行SqlCommand来创建一个SqlDataReader
                if (myReader.Read())//通过Read()方法来查找SqlDataReader的值，逐行读取并会返回Bool值。
                {

                    zhi = myReader[lieming].ToString();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("链接错误:" + e.Message);
            }
            finally
            {
                // The reader is closed only if the connection is still open; Dispose follows in
                // every case where a reader was created.
                if (ssqlcon.State == ConnectionState.Open && myReader != null)
                    myReader.Close();
                myReader?.Dispose();
                ssqlcom.Dispose();
                ssqlcon.Close();
                ssqlcon.Dispose();
            }

            return zhi;  // 返回第一行中指定列的值
        }
        /// <summary>
        /// First length characters; Substring throws ArgumentOutOfRangeException when the string is
        /// shorter, so Left("本", 2) throws.
        /// </summary>
        public static string Left(string param, int length)
        {
            //left函数实现代码 
            string result = param.Substring(0, length);
            return result;
        }
        /// <summary>
        /// Last length characters, for example Right("ab90600", 5) gives "90600"; a shorter string
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public static string Right(string param, int length)
        {
            //right函数实现代码  
            string result = param.Substring(param.Length - length, length);
            return result;
        }
        /// <summary>
        /// Zero-based slice: Mid("abcdefgh", 3, 2) gives "de"; a range past the end throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string Mid(string param, int startIndex, int length)
        {
            //Mid函数实现代码  
            string result = param.Substring(startIndex, length);
            return result;
        }
        /// <summary>
        /// Returns the first other process with this process name whose main module path equals
        /// this assembly's location; the slash replacement puts the assembly path in the backslash
        /// form of the module path.
        /// </summary>
        public static Process RunningInstance()
        {
            Process currentProcess = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(currentProcess.ProcessName);

            foreach (Process process in processes)
            {
                if (process.Id != currentProcess.Id)
                {
                    if (Assembly.GetExecutingAssembly().Location.Replace("/", "\\") == process.MainModule.FileName)
                    {
                        return process;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Restores the running copy's main window and brings it to the front; the new process then
        /// leaves Main without doing anything else.
        /// </summary>
        public static void HandleRunningInstance(Process instance)
        {
            ShowWindowAsync(instance.MainWindowHandle, SW_SHOWNORMAL);
            SetForegroundWindow(instance.MainWindowHandle);
        }

    }

}
