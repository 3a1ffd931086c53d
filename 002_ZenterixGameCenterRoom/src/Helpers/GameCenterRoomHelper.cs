using Zenterix.GameCenterRoom.Model;

namespace Zenterix.GameCenterRoom.Helpers
{
    public class GameCenterRoomHelper
    {
        /// <summary>
        /// Maps an app state to a button-label code; several states share a code, so the label
        /// cannot tell them apart. Any state without a case, including values added to the enum
        /// later, returns -1.
        /// </summary>
        public static int GetBtnTextState(AppStateEnum state)
        {
            int num = -1;
            switch (state)
            {
                // None and both error states share code 0, so a failed download or install shows
                // the same label as a game never fetched.
                case AppStateEnum.None:
                case AppStateEnum.DownloadError:
              
                case AppStateEnum.InstallError:
                    num = 0;
                    break;
                case AppStateEnum.Downloading:
                    num = 1;
                    break;
                case AppStateEnum.Downloaded:
                    num = 2;
                    break;
                case AppStateEnum.Paused:
                    num = 3;
                    break;
                case AppStateEnum.Installing:
                    num = 4;
                    break;
                // Installed and Running both give 5.
                case AppStateEnum.Installed:
               
                case AppStateEnum.Running:
                    num = 5;
                    break;
                case AppStateEnum.Launching:
                    num = 6;
                    break;
                case AppStateEnum.Uninstalling:
                    num = 7;
                    break;
                case AppStateEnum.NeedUpdate:
                    num = 8;
                    break;
                case AppStateEnum.Reserve:
                    num = 9;
                    break;
                case AppStateEnum.Reserved:
                    num = 10;
                    break;
            }
            return num;
        }
    }
}
