using System;
using System.Runtime.InteropServices;

namespace Plugin.Core.Hardware
{
    /// <summary>
    /// Presses system shortcuts: the keys go down in order and come up in reverse order.
    /// </summary>
    public static class KeyboardShortcuts
    {
        private const byte VK_SHIFT = 0x10;
        private const byte VK_LWIN = 0x5B;
        private const byte VK_D = 0x44;
        private const byte VK_S = 0x53;
        private const uint KEYEVENTF_KEYUP = 2;

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        public static void PressWinD() => Press(VK_LWIN, VK_D);

        public static void PressShiftWinS() => Press(VK_SHIFT, VK_LWIN, VK_S);

        private static void Press(params byte[] keys)
        {
            foreach (byte key in keys)
                keybd_event(key, 0, 0, UIntPtr.Zero);
            for (int i = keys.Length - 1; i >= 0; i--)
                keybd_event(keys[i], 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
        }
    }
}
