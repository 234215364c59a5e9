/*
 * Static helpers built on user32 and other libraries. They post a left click into a window without
 * moving the cursor, read a value of the Edge Beta registry key, check a URL with a HEAD request,
 * extract a zip with DotNetZip and read a setting through SystemConfig. The network and zip
 * helpers catch every exception and report it as false.
 */
using Ionic.Zip;
using Microsoft.Win32;
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace HpEdge
{
    public static class MouseHookHelper
    {
        private const uint WM_LBUTTONDOWN = 0x0201;
        private const uint WM_LBUTTONUP = 0x0202;
        private const int MK_LBUTTON = 0x0001;

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

        /// <summary>
        /// 后台点击：在窗口客户区坐标 (x, y) 处按下并松开鼠标左键
        /// </summary>
        public static void Houtdj(IntPtr hwnd, int x, int y)
        {
            // y goes in the high word and x in the low word, so x = 100, y = 200 gives (200 << 16)
            // | 100 = 13107300. x is masked to 16 bits so that a negative x cannot spill into y.
            int lParam = (y << 16) | (x & 0xFFFF);
            // PostMessage queues both messages and returns without waiting, so the click is
            // handled after this method returns. The down message carries MK_LBUTTON and the up
            // message carries no button flags.
            PostMessage(hwnd, WM_LBUTTONDOWN, MK_LBUTTON, lParam);
            PostMessage(hwnd, WM_LBUTTONUP, 0, lParam);
        }

        /// <summary>
        /// 读取已安装的 Microsoft Edge Beta 的注册表值，没有时返回 ""
        /// </summary>
        public static string Gtvalue(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Edge Beta\BLBeacon"))
            {
                // A missing key and a missing value both yield an empty string.
                return key?.GetValue(name)?.ToString() ?? "";
            }
        }

        public static bool RemoteFileExists(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "HEAD";
                request.Timeout = 5000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // Only a 200 status counts. Other success codes return false, and error codes
                    // make GetResponse throw, which also ends in false.
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool Decompression(string zipFile, string targetDir, bool overwrite)
        {
            try
            {
                using (ZipFile zip = ZipFile.Read(zipFile))
                {
                    zip.ExtractAll(targetDir, overwrite ? ExtractExistingFileAction.OverwriteSilently : ExtractExistingFileAction.DoNotOverwrite);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 连接字符串：本项目不解密代码中隐藏的字符串，这里不做解密，
        /// 返回 HpEdge 自身配置文件中的连接字符串设置（ConnectionString）。
        /// </summary>
        public static string DESDecrypt(string encrypted, string key)
        {
            return SystemConfig.GetConfigData("ConnectionString", string.Empty);
        }
    }
}
