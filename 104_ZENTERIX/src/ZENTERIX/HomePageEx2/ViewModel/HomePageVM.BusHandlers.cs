using BelvaTra;
using System;
using System.Collections.Generic;
using Wup;
using Zenterix.HomePageEx2.Model;

namespace Zenterix.HomePageEx2.ViewModel
{
    // The handlers of the bus messages InitMsgBus registers, and the entry to a list.
    public partial class HomePageVM
    {
        private void OnABExperimentInfo(List<byte> data)
        {
            sABExperimentInfo = WupHelper.ByteToResp<ExperimentInfo>(data.ToArray())?.sExperiment ?? "";
        }

        private void OnRefreshList(List<byte> data)
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() => GoEnterLive(iNaviSelectedGameId, sGameName, sNaviUrl, true, true, true, true, GoEnterLiveType.Refresh));
        }

        private void OnLoginStateChange(List<byte> data)
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() => GoEnterLive(iNaviSelectedGameId, sGameName, sNaviUrl, true, true, true, true, GoEnterLiveType.Login));
        }

        private void OnWSConnectedMsgAction(List<byte> data)
        {
            DoOnWSConnected();
        }

        private void OnCefSharpInitializeReady(List<byte> data)
        {
            bIsInitializeCef = true;
            var ready = ActCefSharpInitializeReady;
            ActCefSharpInitializeReady = null;
            ready?.Invoke(true);
        }

        /// <summary>
        /// A live room is entered: the big card's video stops playing behind it.
        /// </summary>
        private void OnEnterWatch(List<byte> data)
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(PauseVideo);
        }

        /// <summary>
        /// Shows the home list (-1), a web page when the navigation item has one, else the game's list.
        /// </summary>
        private void GoEnterLive(int iGameId, string sName, string sUrl, bool bForce, bool bStartAutoPlay, bool bCleanContext, bool bResetAll, GoEnterLiveType type)
        {
            try
            {
                LogHelper.LogInfo($"GoEnterLive {type}: {iGameId} {sName} {sUrl}");
                iNaviSelectedGameId = iGameId;
                sNaviUrl = sUrl;
                if (!string.IsNullOrEmpty(sUrl))
                {
                    Navigate(sUrl);
                }
                else if (iGameId == -1)
                {
                    CheckRefreshHomePageList(bForce, bStartAutoPlay, bCleanContext, bResetAll);
                }
                else
                {
                    EnterLive(iGameId, sName, bForce, bCleanContext, bResetAll);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        public void PlayBigCard(CardInfo card, int delay) => Refresh_BigCardModel(delay, card);

        public void GetPcRecListFlowByGame(int iGameId, string vTabIdList, enum_ClassCategoryType eType) => GetPcRecListFlowByGame(iGameId, vTabIdList, 0);
    }

    /// <summary>
    /// The big card counts as playing once its player runs.
    /// </summary>
    public class SendBigCardLiveTime
    {
        public static SendBigCardLiveTime Instance { get; } = new SendBigCardLiveTime();

        public bool IsPlayingState() => HomePageVM.Instance.bPlaying;
    }

    /// <summary>
    /// The game center (its emulator) runs on 64-bit Windows 10 (build 10240) and later.
    /// </summary>
    public class GameCenterCheck
    {
        public static GameCenterCheck Instance { get; } = new GameCenterCheck();

        public bool IsSupportGameCenter() => Environment.Is64BitOperatingSystem && Environment.OSVersion.Version.Build >= 10240;
    }
}
