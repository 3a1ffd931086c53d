using System;
using System.Windows;

namespace PeldaVo.MainFrame
{
    /// <summary>
    /// The room process: ModInterface.Run reads the start parameter (args[1]) and posts the main window.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var app = new Application();
            ModInterface.Run();
            app.Run();
        }
    }
}
