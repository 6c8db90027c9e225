/*
 * Keeps one copy of the app running: startup creates and owns a named system mutex, and a process
 * that finds it already present shuts down.
 */
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace ScoreBoard
{
    public partial class App : System.Windows.Application
    {
        private Mutex mutex;
        private bool ownsMutex;

        public App()
        {
            this.Startup += new StartupEventHandler(this.App_Startup);
        }

        private void App_Startup(object sender, StartupEventArgs e)
        {
            bool show;//判断是否为首个实例
            this.mutex = new Mutex(true, "ScoreBoard", out show);//创建互斥体
            this.ownsMutex = show;
            if (!show)//已有实例在运行，关闭当前进程
            {
                Shutdown();
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // Only the first instance owns the mutex, and releasing a mutex from a process that
            // does not own it throws.
            if (this.ownsMutex)
            {
                this.mutex?.ReleaseMutex();
            }
            this.mutex?.Close();
            base.OnExit(e);
        }
    }
}
