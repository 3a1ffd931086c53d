using System;
using System.Windows;

namespace CP.Game
{
    public class MainEntry
    {
        /// <summary>
        /// WPF needs a single-threaded apartment on the main thread.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // Exceptions from startup or Run are swallowed, so the process exits quietly.
            try
            {
                var app = new GameApplication();
                app.Run();
            }
            catch (Exception)
            {

            }
        }
    }
}
