/*
 * Decodes the first command-line argument from Base64 into a StartArgs through WupHelper, then
 * passes its URL and volume to the shared audio player. The startup handler is attached in the
 * constructor; with no arguments, nothing is logged or played.
 */
using QuaviLix;
using System;
using System.Windows;
using System.Windows.Threading;
using Wup;

namespace Zenterix.AudioPlayer
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Stays null until a startup argument has been decoded. init checks for that null before
        /// it plays.
        /// </summary>
        public static StartArgs startArgs = null;

        public App()
        {
            Startup += App_Startup;
        }

        void App_Startup(object sender, StartupEventArgs e)
        {
            if (e.Args.Length > 0)
            {
                
                startArgs = WupHelper.ByteToResp<StartArgs>(Convert.FromBase64String(e.Args[0]));
                LogHelper.LogInfo("=========================进程启动=====================================");
                init();
            }
        }

        /// <summary>
        /// Playback starts only when startArgs is set. Otherwise init logs an error and returns.
        /// </summary>
        public void init()
        {
            if (startArgs != null)
            {
                LogHelper.LogInfo(string.Format("sUrl={0},iVolume={1}", startArgs.sUrl, startArgs.iVolume));
                AudioPlayerInterface.Instance().play(startArgs.sUrl, startArgs.iVolume);
            }
            else
            {
                LogHelper.LogError("===================初始化开始===参数为空=======================");
            }
        }
    }
}
