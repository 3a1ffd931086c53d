using System;
using System.Windows;
using QuaneRex;
using Zenterix.HomePageEx2.PlayerModel;

namespace ElmeRex
{
    /// <summary>
    /// ElmeRex.exe, the video player process. The video area's ProcessManager (156, and the older 175
    /// and 178) starts it with one argument, the Base64 Jce StartArgs: the client window, the pipe name,
    /// the volume and the stream. The player joins the client's two pipes (Player); its decoder is not
    /// in the code.
    /// </summary>
    public class App : Application
    {
        internal static StartArgs Args { get; private set; }

        [STAThread]
        public static void Main(string[] args)
        {
            Args = StartParam.Read(args);
            if (Args == null)
                return;
            Player.Volume = Args.iVolume;
            Player.Connect(Args.sPipeName);
            var app = new App();
            app.Startup += (s, e) =>
            {
                app.MainWindow = new MainWindow(new IntPtr(Args.hWnd));
                app.MainWindow.Show();
            };
            app.Run();
        }
    }

    /// <summary>The start argument, read without WPF.</summary>
    internal static class StartParam
    {
        /// <summary>The start arguments, or null without a first argument or when it does not decode.</summary>
        internal static StartArgs Read(string[] args)
        {
            if (args == null || args.Length == 0 || string.IsNullOrEmpty(args[0]))
                return null;
            var startArgs = ProtocalConverter.ConvertToTaf<StartArgs>(args[0]);
            if (startArgs == null || string.IsNullOrEmpty(startArgs.sPipeName))
                return null;
            return startArgs;
        }
    }
}
