/*
 * Translates an app's lifecycle state into an integer code for the button text, through one static
 * switch that keeps no state of its own and needs no call order.
 */
using Zenterix.GameCenterRoom.Model;

namespace Zenterix.GameCenterRoom.Helpers
{
    public class GameCenterRoomHelper
    {
        /// <summary>
        /// Several states share one code, so the code alone does not reveal which state produced
        /// it; an enum value with no case label gets -1.
        /// </summary>
        public static int GetBtnTextState(AppStateEnum state)
        {
            int btnTextState = -1;
            switch (state)
            {
                // None and DownloadError fall through to InstallError's body, so all three yield
                // 0.
                case AppStateEnum.None:
                case AppStateEnum.DownloadError:
              
                case AppStateEnum.InstallError:
                    btnTextState = 0;
                    break;
                case AppStateEnum.Downloading:
                    btnTextState = 1;
                    break;
                case AppStateEnum.Downloaded:
                    btnTextState = 2;
                    break;
                case AppStateEnum.Paused:
                    btnTextState = 3;
                    break;
                case AppStateEnum.Installing:
                    btnTextState = 4;
                    break;
                // Installed falls through to Running, so both yield 5.
                case AppStateEnum.Installed:
               
                case AppStateEnum.Running:
                    btnTextState = 5;
                    break;
                case AppStateEnum.Launching:
                    btnTextState = 6;
                    break;
                case AppStateEnum.Uninstalling:
                    btnTextState = 7;
                    break;
                case AppStateEnum.NeedUpdate:
                    btnTextState = 8;
                    break;
                case AppStateEnum.Reserve:
                    btnTextState = 9;
                    break;
                case AppStateEnum.Reserved:
                    btnTextState = 10;
                    break;
            }
            // Still -1 here when no case label matched the given state.
            return btnTextState;
        }
    }
}
