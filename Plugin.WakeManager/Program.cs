/*
 * Program entry point that passes one fixed window name to the wake-up helper and never reads its
 * command-line arguments.
 */
using Plugin.Core.Services;

namespace Plugin.WakeManager
{
    class Program
    {
        static void Main(string[] args)
        {
            // 默认唤醒‘集控管理’进程的窗口
            WindowManager.WakeUpWindowSafe("集控管理");
        }
    }
}
