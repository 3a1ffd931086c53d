using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using SharedLiveRoomPopupMsg;
using VelreNex.Applet;

namespace SynoTec.Util
{
    /// <summary>
    /// The live room's popup queue as the main client runs it: its answer to a queued popup, then
    /// the order to show or hide it; each is passed to whoever listens.
    /// </summary>
    public class NoticeManager
    {
        private static readonly Lazy<NoticeManager> lazyInstance = new Lazy<NoticeManager>(() => new NoticeManager());
        public static NoticeManager Instance => lazyInstance.Value;

        public event Action<PopupRsp> QueueRsp;
        public event Action<PopupShow> Show;
        public event Action<PopupHide> Hide;

        public void OnQueueRsp(PopupRsp msg)
        {
            if (msg != null)
                QueueRsp?.Invoke(msg);
        }

        public void DoShow(PopupShow msg)
        {
            if (msg != null)
                Show?.Invoke(msg);
        }

        public void DoHide(PopupHide msg)
        {
            if (msg != null)
                Hide?.Invoke(msg);
        }
    }

    /// <summary>
    /// The SEI content of the live stream, by the port it came from.
    /// </summary>
    public class SeiContentManager
    {
        private static readonly Lazy<SeiContentManager> lazyInstance = new Lazy<SeiContentManager>(() => new SeiContentManager());
        public static SeiContentManager Instance => lazyInstance.Value;

        private readonly ConcurrentDictionary<int, string> _contents = new ConcurrentDictionary<int, string>();
        public event Action<int, string> SeiChanged;

        public string GetContent(int port)
        {
            _contents.TryGetValue(port, out var content);
            return content ?? "";
        }

        public void OnHandleSeiChange(SeiChangeContent msg)
        {
            if (msg == null)
                return;
            _contents[msg.port] = msg.content ?? "";
            SeiChanged?.Invoke(msg.port, msg.content ?? "");
        }
    }

    /// <summary>
    /// The positions of the live room's native controls, by the key the main client names them.
    /// </summary>
    public class NativePostionManager
    {
        private static readonly Lazy<NativePostionManager> lazyInstance = new Lazy<NativePostionManager>(() => new NativePostionManager());
        public static NativePostionManager Instance => lazyInstance.Value;

        private readonly ConcurrentDictionary<string, List<NativeLayout>> _layouts = new ConcurrentDictionary<string, List<NativeLayout>>();
        public event Action<NativeLayoutNotice> NativePostionChanged;

        public List<NativeLayout> GetNativePostion(string key)
        {
            _layouts.TryGetValue(key ?? "", out var layouts);
            return layouts ?? new List<NativeLayout>();
        }

        public void OnHandleNativePostion(NativeLayoutNotice msg)
        {
            if (msg == null)
                return;
            _layouts[msg.key ?? ""] = msg.vNativeLayouList ?? new List<NativeLayout>();
            NativePostionChanged?.Invoke(msg);
        }
    }

    /// <summary>
    /// The receiver the live room's gift panel has selected, as the main client last told it.
    /// </summary>
    public class GiftPanelSelectionChangeManager
    {
        private static readonly Lazy<GiftPanelSelectionChangeManager> lazyInstance = new Lazy<GiftPanelSelectionChangeManager>(() => new GiftPanelSelectionChangeManager());
        public static GiftPanelSelectionChangeManager Instance => lazyInstance.Value;

        public SendGiftUserChangeNotice Current { get; private set; }
        public event Action<SendGiftUserChangeNotice> SelectionChanged;

        public void OnRecvSendGiftUserChangeNotice(SendGiftUserChangeNotice msg)
        {
            Current = msg;
            SelectionChanged?.Invoke(msg);
        }
    }
}
