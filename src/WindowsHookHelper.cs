/*
 * Declares the User32 calls and the callback signature that KeyboardInput uses to install, chain
 * and remove its keyboard hook.
 */
using System;
using System.Runtime.InteropServices;

namespace KeyboardMapping
{
    public  class WindowsHookHelper
    {

        /// <summary>
        /// Must match the native hook procedure: a code, a message id, and a pointer to the event
        /// data.
        /// </summary>
        public delegate IntPtr HookDelegate(int Code, IntPtr wParam, IntPtr lParam);

        [DllImport("User32.dll")]
        public static extern IntPtr CallNextHookEx(IntPtr hHook, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("User32.dll")]
        public static extern IntPtr UnhookWindowsHookEx(IntPtr hHook);

        [DllImport("User32.dll")]
        public static extern IntPtr SetWindowsHookEx(int idHook, HookDelegate lpfn, IntPtr hmod, int dwThreadId);        

    }
}
