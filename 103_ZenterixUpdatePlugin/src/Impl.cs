/*
 * Entry point that starts the updater UI. Execute packs the caller's strings into a ParaEnum-keyed
 * dictionary, and _run either exits at once when the update info says no update is needed or shows
 * MainWindow, whose closing ends the whole process.
 */
using System;
using System.Collections.Generic;

namespace Zenterix.UpdatePlugin
{
    public class Impl
    {
        public enum ParaEnum
        {
            InfoPara = 0,
            VersionPara = 1,
            LauncherPathPara = 2
        }

        static System.Threading.Mutex s_Mutex;

        public Impl()
        {

        }

        public static void _run(Dictionary<ParaEnum, string> paraDict)
        {
            // The info string is parsed here only for this check; UpdateFlow parses it again on
            // its own. Exit code 0 is returned before any window is created.
            if (0 == UpdateHelper.ParseUpdateInfo(paraDict[ParaEnum.InfoPara]).tUpdateInfoRsp.iIsUpdate)
            {
                Environment.Exit(0);
            }
            MainWindow mw = new MainWindow();

            mw.Closed += _onMainWindowClosed;
            mw.Init(paraDict);
            mw.ShowWindow();
        }

        private static void _onMainWindowClosed(object sender, System.EventArgs e)
        {
            // Closing the window ends the process, even while update work is still running on
            // another thread.
            System.Environment.Exit(0);
        }

        public static void Execute(string sInfo, string sVersion, string launcherPath, string launchType)
        {
            var paraDict = new Dictionary<ParaEnum, string>
            {
                [ParaEnum.InfoPara] = sInfo,
                [ParaEnum.VersionPara] = sVersion,
                [ParaEnum.LauncherPathPara] = launcherPath
            };
            _run(paraDict);
        }
    }
}
