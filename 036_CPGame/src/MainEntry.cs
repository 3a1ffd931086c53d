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
            // Exceptions from startup or Run are written to the error stream and give a non-zero exit code.
            try
            {
                var app = new GameApplication();
                app.Run();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                Environment.ExitCode = 1;
            }
        }
    }
}
