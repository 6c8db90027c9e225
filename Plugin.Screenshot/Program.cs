namespace Plugin.Screenshot {
    class Program {
        static void Main(string[] args) {
            // Main returns right after this call, so nothing waits for the capture.
            Core.Hardware.KeyboardShortcuts.PressShiftWinS();
        }
    }
}
