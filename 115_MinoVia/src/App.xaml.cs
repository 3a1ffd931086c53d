/*
 * When App is first used, this creates a named system mutex. If that mutex already exists, which
 * means another instance is running, the process ends at once with exit code 0.
 */
using System;
using System.Threading;
using System.Windows;

namespace MinoVia
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        private static Mutex mutex;

        static App()
        {
            bool createSuccess;
            mutex = new Mutex(true, "MinoViaStartMutex", out createSuccess);
            if (!createSuccess)
            {
                Environment.Exit(0);
            }
        }
    }
}
