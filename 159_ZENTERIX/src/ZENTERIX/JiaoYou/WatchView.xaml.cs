/*
 * Switches one shared user control between two entry paths: an anchor entering or leaving through
 * an InvokeAnchorToJiaoYou message, and a viewer entering through an InvokeVideoStream message.
 * InitActions registers both handlers with UIDispatcher, each paired with a delegate that reads
 * one of two flags. The flag setters keep those two flags from both being true. The handlers
 * create layouts lazily, toggle their visibility, and pass the living-info response to
 * WatchRoomLayout.DoEnterRoom.
 */
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.UILibrary.Helper;
using Zenterix.JiaoYou.Module.WatchRoom;
using Zenterix.MsgBus.UPLiving;
using System;
using System.Windows;
using System.Windows.Controls;
using ZENTERIX;
using wup;
using WupHelper = Wup.WupHelper;

namespace Zenterix.JiaoYou
{
    public partial class WatchView : UserControl
    {
        /// <summary>
        /// Setting true clears bRecvUPAnchorJiaoYou, whose setter then runs with false and does not
        /// call back. Setting false leaves the other flag as it is.
        /// </summary>
        public bool bRecvUPLiving
        {
            get { return _bRecvUPLiving; }
            set
            {
                _bRecvUPLiving = value;
                if (value)
                {
                    bRecvUPAnchorJiaoYou = false;
                }
            }
        }

        public bool bRecvUPAnchorJiaoYou
        {
            get { return _bRecvUPAnchorJiaoYou; }
            set
            {
                _bRecvUPAnchorJiaoYou = value;
                if (value)
                {
                    bRecvUPLiving = false;
                }
            }
        }

        public WatchView()
        {
            InitializeComponent();
            InitActions();
        }

        private void InitActions()
        {
            try
            {
                // Messages are keyed by the payload type's full name. The third argument is a
                // delegate, so the dispatcher reads the flag's current value each time it calls
                // it, not the value at registration.
                UIDispatcher.Instance.Register(typeof(InvokeVideoStream).ToString(), HanldeInvokeVideoStreamMsg, () => bRecvUPLiving);
                UIDispatcher.Instance.Register(typeof(InvokeAnchorToJiaoYou).ToString(), HandleAnchorToJiaoYou, () => bRecvUPAnchorJiaoYou);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(String.Format("异常:{0}", ex.ToString()));
            }
        }

        void HandleAnchorToJiaoYou(object obj)
        {
            try
            {
                var invokeData = obj as InvokeAnchorToJiaoYou;
                if (invokeData != null)
                {
                    var data = obj as InvokeAnchorToJiaoYou;
                    if (data == null)
                    {
                        Logging.Impl.Error("进入交友直播间,参数错误 null");
                        return;
                    }
                    Logging.Impl.Info(data.bEnter ? "主播进交友主播Viewer" : "离开交友主播Viewer");
                    // Layouts are created only on enter and reused afterwards; each one is passed
                    // to ViewMgr.GoInstanceView together with its named container.
                    if (invokeData.bEnter)
                    {
                        if (_layoutWatch == null)
                        {
                            _layoutWatch = new WatchRoomLayout();
                        }
                        ViewMgr.GoInstanceView(Watch, _layoutWatch);
                        if (_anchorToolLayout == null)
                        {
                            _anchorToolLayout = new AnchorToolLayout();
                        }
                        ViewMgr.GoInstanceView(LeftAnchorTool, _anchorToolLayout);

                        if (_startLiveLayout == null)
                            _startLiveLayout = new StartLiveLayout();
                        ViewMgr.GoInstanceView(Bottom, _startLiveLayout);
                        if (_anchorTittle == null)
                            _anchorTittle = new StartLiveInfoLayout();
                        ViewMgr.GoInstanceView(AnchorTittle, _anchorTittle);
                    }
                    // Visibility follows bEnter for each layout that exists. A layout never
                    // created is skipped, and one created by the viewer path is shown or hidden
                    // here too.
                    if (_layoutWatch != null) _layoutWatch.Visibility = invokeData.bEnter ? Visibility.Visible : Visibility.Collapsed;
                    if (_anchorToolLayout != null) _anchorToolLayout.Visibility = invokeData.bEnter ? Visibility.Visible : Visibility.Collapsed;
                    if (_startLiveLayout != null) _startLiveLayout.Visibility = invokeData.bEnter ? Visibility.Visible : Visibility.Collapsed;
                    if (_anchorTittle != null) _anchorTittle.Visibility = invokeData.bEnter ? Visibility.Visible : Visibility.Collapsed;
                    this.UpdateLayout();

                    GetLivingInfoRsp rsp = null;
                    if (data.objLivingInfo != null)
                    {
                        // The living info arrives as bytes and is decoded with WupHelper. When it
                        // is absent or decodes to null, an empty GetLivingInfoRsp is used instead,
                        // so this path never passes null to DoEnterRoom.
                        rsp = WupHelper.ListByteToResp<GetLivingInfoRsp>(data.objLivingInfo);
                    }
                    rsp = rsp ?? new GetLivingInfoRsp();
                    bool hasVideo = false;
                    // hasVideo stays false when the key is missing or its text is not a boolean,
                    // because TryParse writes false on failure.
                    if (data.externObj != null && data.externObj.ContainsKey("has_video"))
                        bool.TryParse(data.externObj["has_video"].ToString(), out hasVideo);

                    _layoutWatch?.DoEnterRoom(invokeData.bEnter, rsp, true, hasVideo);
                    // Set last; on enter this also clears bRecvUPLiving.
                    bRecvUPAnchorJiaoYou = invokeData.bEnter;
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(String.Format("异常:{0}", ex.ToString()));
            }
        }
        void HanldeInvokeVideoStreamMsg(object obj)
        {
            try
            {
                var invokeData = obj as InvokeVideoStream;
                if (invokeData != null)
                {
                    InvokeVideoStream data = obj as InvokeVideoStream;
                    if (data == null)
                    {
                        Logging.Impl.Error("进入交友直播间,参数错误 null");
                        return;
                    }
                    Logging.Impl.Error("观众进交友直播间");
                    // Unlike the anchor path, the new layout is added straight to Watch's children
                    // rather than through ViewMgr, and only at the moment it is created.
                    if (_layoutWatch == null)
                    {
                        _layoutWatch = new WatchRoomLayout();
                        Watch.Children.Add(_layoutWatch);
                    }
                    if (_layoutWatch != null) _layoutWatch.Visibility = Visibility.Visible;
                    if (_anchorToolLayout != null) _anchorToolLayout.Visibility = Visibility.Collapsed;
                    if (_startLiveLayout != null) _startLiveLayout.Visibility = Visibility.Collapsed;
                    if (_anchorTittle != null) _anchorTittle.Visibility = Visibility.Collapsed;

                    // A direct cast: a payload of another type throws InvalidCastException, which
                    // the catch below logs, while a null payload passes through as null.
                    GetLivingInfoRsp rsp = (GetLivingInfoRsp)invokeData.objLivingInfo;
                    _layoutWatch?.DoEnterRoom(invokeData.bEnter, rsp);
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(String.Format("异常:{0}", ex.ToString()));
            }

        }
        /// <summary>
        /// _view is declared before Instance, so static initialization builds the view first and
        /// Instance receives it; with the two lines swapped, Instance would be null.
        /// </summary>
        private static WatchView _view = new WatchView();
        public static WatchView Instance = _view;

        WatchRoomLayout _layoutWatch = null;
        AnchorToolLayout _anchorToolLayout = null;
        StartLiveLayout _startLiveLayout = null;
        StartLiveInfoLayout _anchorTittle = null;//上头的标题栏
        bool _bRecvUPLiving;//首页推荐是否收到hanldeinvokevideo
        bool _bRecvUPAnchorJiaoYou;//上播是否收到主播进入声撩
    }
}
