using System;
using System.Runtime.InteropServices;

namespace PELRIMEX.UIVisual
{
    /// <summary>
    /// A low-level keyboard hook over the whole desktop: every key going down or up is handed to
    /// the handler, which may swallow it.
    /// </summary>
    public class KeyboardHook
    {
        private const int WH_KEYBOARD_LL = 13;

        /// <summary>
        /// The key event as the system hands it: the key code that heads KBDLLHOOKSTRUCT.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct HookStruct
        {
            public int vkCode;
        }

        /// <summary>
        /// Gets each key event; setting handle keeps the key from the other programs.
        /// </summary>
        public delegate void KeyboardHookHandler(HookStruct hookStruct, out bool handle);

        private delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr GetModuleHandle(string lpModuleName);

        private IntPtr hook = IntPtr.Zero;
        // Kept here so the collector leaves the callback alive while the hook is set.
        private HookProc proc;
        private KeyboardHookHandler handler;

        public void InstallHook(KeyboardHookHandler handler)
        {
            this.handler = handler;
            proc = OnKey;
            hook = SetWindowsHookEx(WH_KEYBOARD_LL, proc, GetModuleHandle(null), 0);
        }

        public void UninstallHook()
        {
            if (hook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(hook);
                hook = IntPtr.Zero;
            }
        }

        private IntPtr OnKey(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode >= 0 && handler != null)
            {
                bool handle;
                handler(Marshal.PtrToStructure<HookStruct>(lParam), out handle);
                if (handle)
                {
                    return (IntPtr)1;
                }
            }
            return CallNextHookEx(hook, nCode, wParam, lParam);
        }
    }
}
