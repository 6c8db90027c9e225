/*
 * Allows only one running copy: startup takes ownership of a named mutex and shuts down if another
 * process already holds it, and exit releases and closes it.
 */
using System.Threading;
using System.Windows;

namespace Choujiang
{
    public partial class App : Application
    {
        private Mutex _mutex;

        protected override void OnStartup(StartupEventArgs e)
        {
            _mutex = new Mutex(true, "Choujiang", out bool createdNew);
            if (!createdNew)
            {
                Shutdown();
                return;
            }

            base.OnStartup(e);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            if (_mutex != null)
            {
                // A second copy never owned the mutex, so ReleaseMutex throws here and the empty
                // catch absorbs it.
                try { _mutex.ReleaseMutex(); } catch { }
                _mutex.Close();
                _mutex = null;
            }

            base.OnExit(e);
        }
    }
}
