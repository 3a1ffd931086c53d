/*
 * Holds the live announcement text for the view as a shared singleton. On construction it
 * registers a UIDispatcher handler for InvokeAnnounce messages. When a message with bEnter
 * arrives, DoAnnounce sends a fetch request for the room's presenter id. The asynchronous reply
 * puts the announcement, reduced to one line, into sLiveAnnounceMent, which the view binds to.
 */
using BelvaTra.UILibrary.Helper;
using ZENTERIX;
using BelvaTra.Net;
using BelvaTra.Dispatcher;
using Zenterix.RoomInteractive.UPInter;
using Wup;

namespace Zenterix.RoomInteractive.LiveAnnounce
{
    public class LiveAnnounceViewModel : ViewModelBase
    {
        /// <summary>
        /// Double-checked locking: the second null test inside the lock keeps two threads from each
        /// creating an instance.
        /// </summary>
        public static LiveAnnounceViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new LiveAnnounceViewModel();
                    }
                }
            }
            return _instance;
        }

        public LiveAnnounceViewModel()
        {
            InitActions();
        }

        #region 直播公告
        /// <summary>
        /// Sends the request through NetImpl.Req. The property is only updated later, when
        /// ActOnCall runs with the reply packet.
        /// </summary>
        internal void DoAnnounce(long lPid)
        {
            try
            {
                LiveAnnouncementFetchReq req = new LiveAnnouncementFetchReq();
                req.tId = new UserId();
                req.lUId = lPid;

                TafReq reqItem = new TafReq();
                
                reqItem.Pack = WupHelper.MakeupPacket(req, "liveui", "getPresenterLiveAnnouncement");
                reqItem.ActOnCall = delegate (UniPacket pk, int id, int unpack, object context)
                    {
                        try
                        {
                            var rsp = WupHelper.PacketToResp<LiveAnnouncementFetchRsp>(pk);
                            if (null == rsp)
                            {
                                return;
                            }
                            // A null reply or an empty announcement leaves the previous text
                            // unchanged.
                            if (!string.IsNullOrEmpty(rsp.sLiveAnnouncement))
                            {
                                // The property is set twice, so bound views first get only the
                                // prefix and then the full text. "\r\n" is replaced before "\n" so
                                // each pair becomes one space. "a\r\nb\nc" becomes "公告：a b c".
                                this.sLiveAnnounceMent = "公告：";
                                string strRigi = rsp.sLiveAnnouncement.Replace("\r\n", " ");
                                this.sLiveAnnounceMent += strRigi.Replace("\n", " ");
                            }
                        }
                        catch { }
                    };
                NetImpl.Req(reqItem);
            }
            catch { }
        }

        private static LiveAnnounceView _announceView;
        /// <summary>
        /// Creates the view lazily, once. Its constructor in turn fetches this view model's
        /// Instance() as its DataContext.
        /// </summary>
        public static LiveAnnounceView LiveAnnouseInstance() { return _announceView = _announceView ?? new LiveAnnounceView(); }

        string _sLiveAnnounceMent;
        public string sLiveAnnounceMent { get { return _sLiveAnnounceMent; } set { Set("sLiveAnnounceMent", ref _sLiveAnnounceMent, value); } }
        #endregion

        private void InitActions()
        {
            try
            {
                // The registration key is the full type name string of InvokeAnnounce. Messages
                // must be dispatched under that same string to reach this handler.
                UIDispatcher.Instance.Register(typeof(InvokeAnnounce).ToString(), delegate (object obj)
                {
                    try
                    {
                        InvokeAnnounce pScene = obj as InvokeAnnounce;
                        if (null != pScene)
                        {
                            if (pScene.bEnter)
                            {
                                // The room's presenter id is read when the message arrives, so
                                // each enter fetches the announcement for the current room.
                                DoAnnounce(Zenterix.MsgBus.CenterInfo.Instance.lRoomPid);
                            }
                        }
                    }
                    catch
                    {
                    }
                }, null);
            }
            catch { }
        }

        private static LiveAnnounceViewModel _instance = null;
        private static object LockInstance = new object();
    }
}
