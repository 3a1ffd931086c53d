namespace Zenterix.ClassContainer.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Threading;

    using Wup;
    using Zenterix.ClassContainer.Ui;

    /// <summary>
    /// The games of the class page and the click on one of them.
    /// </summary>
    public class ClassViewModel : ViewModelBase
    {
        public List<GameFixInfo> vCurGameFixInfo { get; set; } = new List<GameFixInfo>();

        public PageOwnDraw _pageOwnDraw;

        public RelayCommand<GameFixInfo> ClassCtrlCommand { get; private set; }

        public ClassViewModel()
        {
            ClassCtrlCommand = new RelayCommand<GameFixInfo>(OnClassCtrl);
        }

        /// <summary>
        /// Asks liveui for every category and its games; the answer comes to OnAllCategoryGame.
        /// </summary>
        public void UpdateClassList()
        {
            try
            {
                var req = new GetAllCategoryGameReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(true);
                var pk = new global::Zenterix.MessageBus.CmdNet.TafReq();
                pk.Pack = WupHelper.MakeupPacket<GetAllCategoryGameReq>(req, "liveui", "getAllCategoryGame");
                pk.act = OnAllCategoryGame;
                global::Zenterix.MessageBus.NetImpl.Impl.NetRequest(pk);
            }
            catch (Exception) { }
        }

        public void OnAllCategoryGame(UniPacket pk)
        {
            try
            {
                var rsp = WupHelper.PacketToResp<GetAllCategoryGameRsp>(pk);
                var map = rsp?.tAllGameMd5Info?.tMapGameFixInfo?.mGameFixInfo;
                if (map == null)
                {
                    return;
                }

                vCurGameFixInfo = map.Values.ToList();
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    _pageOwnDraw?.UpdataRow();
                    _pageOwnDraw?.InvalidateVisual();
                });
            }
            catch (Exception) { }
        }

        private void OnClassCtrl(GameFixInfo info)
        {
            if (info == null)
            {
                return;
            }

            global::Zenterix.MessageBus.CommImpl.Impl.PostMessage(
                new global::Zenterix.MessageBus.CmdPage.ViewType.GoLives() { iGameId = info.iGameId, GameName = info.sGameFullName });
        }
    }
}
