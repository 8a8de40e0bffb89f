/*
 * Declares user32 calls and constants for posting window messages and for registering global
 * hotkeys.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WinApp.UpdateUtil
{
    public class Win32Methods
    {
        /// <summary>
        /// When passed to PostMessage as the window handle, this sends the message to all top-level
        /// windows.
        /// </summary>
        public const int HWND_BROADCAST = 0xFFFF;
        public const int WM_HOTKEY = 0x0312;
        /// <summary>
        /// Registered once, when the class is first used. Every process that registers the same
        /// string gets the same message number.
        /// </summary>
        public static readonly int WM_SHOWME = RegisterWindowMessage("WM_SHOWME");

        /// <summary>
        /// 系统函数,发送消息
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wparam"></param>
        /// <param name="lparam"></param>
        /// <returns></returns>
        [DllImport("user32", EntryPoint = "PostMessage")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
        /// <summary>
        /// 系统函数,注册消息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [DllImport("user32", EntryPoint = "RegisterWindowMessage")]
        public static extern int RegisterWindowMessage(string message);

        /// <summary>
        /// With SetLastError set, Marshal.GetLastWin32Error gives the cause when the call returns
        /// false.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd,
                                          int id, KeyModifiers fsModifiers, Keys vk);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        /// <summary>
        /// Marked as flags so that modifiers combine: for example, Ctrl | Alt is 0x3 in the
        /// fsModifiers argument of RegisterHotKey.
        /// </summary>
        [Flags]
        public enum KeyModifiers
        {
            None = 0,
            Alt = 0x1,
            Ctrl = 0x2,
            Shift = 0x4,
            WindowsKey = 0x8
        }
    }
}
