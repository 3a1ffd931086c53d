namespace PeldaVo.MainFrame.Module.Lobby
{
    partial class LobbyLayoutVM
    {
        /// <summary>
        /// The lobby is shown again: its lists reload as on a RefreshLobby request.
        /// </summary>
        internal void LobbyLoaded()
        {
            OnBuscRecvMsg(new Base.Protocal.Business.RefreshLobby(), msgBusImpl_);
        }
    }
}
