/*
 * Keeps one instance running. At startup it tries to take a named mutex, and an instance that
 * doesn't get it shuts itself down.
 */
using System.Threading;
using System.Windows;

namespace DrabeRia
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        Mutex mutex;
        bool ownsMutex;

        public App()
        {
            Startup += App_Startup;
        }
        
        private void App_Startup(object sender, StartupEventArgs e)
        { 
        mutex = new Mutex(true, "DrabeRia", out bool createdNew); ownsMutex = createdNew; if(!createdNew) { this.Shutdown(); } 
        } protected override void OnExit(ExitEventArgs e) { 
        // ownsMutex is true only for the instance that created the mutex, so only that instance
        // releases it, and every instance closes its handle.
        if (ownsMutex) mutex?.ReleaseMutex(); mutex?.Close(); base.OnExit(e); } }
}
