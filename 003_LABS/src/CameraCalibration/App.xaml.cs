/*
 * Keeps the WPF app running after an unhandled exception on the UI dispatcher by logging it to the
 * console.
 */
using System;

namespace CameraCalibration
{
    public partial class App
    {
        public App()
        {
            DispatcherUnhandledException += App_DispatcherUnhandledException;
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking it handled stops WPF from ending the application.
            e.Handled = true;
            Console.WriteLine("Unhandled:"+e.Exception);
        }
    }
}
