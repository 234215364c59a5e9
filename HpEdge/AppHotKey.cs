/*
 * Wraps the user32 RegisterHotKey and UnregisterHotKey calls for a window handle. An id registered
 * here must be released later with the same handle and id. The Boolean result of each call is not
 * passed back to the caller.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HpEdge
{
    /// <summary>
    /// 注册和注销系统热键，按下时窗口收到 WM_HOTKEY（WParam 为热键 id）
    /// </summary>
    public static class AppHotKey
    {
        /// <summary>
        /// Values can be combined with |, so Ctrl | Shift gives 6.
        /// </summary>
        [Flags]
        public enum KeyModifiers
        {
            None = 0,
            Alt = 1,
            Ctrl = 2,
            Shift = 4,
            WindowsKey = 8
        }

        [DllImport("user32.dll", EntryPoint = "RegisterHotKey")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, KeyModifiers fsModifiers, Keys vk);
        [DllImport("user32.dll", EntryPoint = "UnregisterHotKey")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        public static void RegKey(IntPtr hwnd, int hotKey_id, KeyModifiers keyModifiers, Keys key)
        {
            RegisterHotKey(hwnd, hotKey_id, keyModifiers, key);
        }

        public static void UnRegKey(IntPtr hwnd, int hotKey_id)
        {
            UnregisterHotKey(hwnd, hotKey_id);
        }
    }
}
