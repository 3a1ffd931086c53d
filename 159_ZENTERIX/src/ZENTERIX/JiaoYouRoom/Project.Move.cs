using System;
using System.Collections.Generic;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using System.Windows;
using Zenterix.MessageBus.CMD.CmdJiaoYou;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Controls;
using Zenterix.JiaoYouRoom.Viwer;
using Zenterix.JiaoYou.RoomModule.Viwer;
namespace Zenterix.JiaoYouRoom
{
    /// <summary>
    /// 客服房间对外暴露接口
    /// </summary>
    public class JiaoYouImpl
    {
        /// <summary>
        /// Built from the working directory when the singleton is created, so a changed
        /// CurrentDirectory changes where the audio module is looked for.
        /// </summary>
        private string _sAudioModulePath = Environment.CurrentDirectory + "/Zenterix.Jiaoyou.MediaModule.dll";
        /// <summary>
        /// obj must stay declared before _impl. Static initializers run in text order, and the
        /// constructor's _init locks obj, which would still be null if _impl came first.
        /// </summary>
        static object obj = new object();
        private static JiaoYouImpl _impl = new JiaoYouImpl();
        public static JiaoYouImpl instance()
        {
            return _impl;
        }
        private JiaoYouImpl()
        {
            try
            {
                _init();
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("Exception:JiaoYouImpl->init, {0}", e.ToString()), true));
            }
        }
        /// <summary>
        /// Loads the audio module and calls the static parameterless CreateInstance of the first
        /// type named Impl. A missing file, a type-load error or a missing method throws and is
        /// only logged.
        /// </summary>
        private void _init()
        {
            try
            {
                lock (obj)
                {
                    //音频模块
                    Assembly asmAudio = Assembly.LoadFile(_sAudioModulePath);
                    if (asmAudio != null)
                    {
                        Type[] types = asmAudio.GetTypes();
                        foreach (Type type in types)
                        {
                            if (type.Name == "Impl")
                            {
                                MethodInfo ci = type.GetMethod("CreateInstance");
                                ci.Invoke(null, null);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("Exception:JiaoYouImpl->_init, {0}", e.ToString()), true));
            }
        }
        /// <summary>
        /// Returns one cached control on every call.
        /// </summary>
        public static FrameworkElement createAccompanyOrderCtrl()
        {
            if (_orderCtrlViwer == null)
            {
                _orderCtrlViwer = new AccompanyOrderCtrl();
            }
            return _orderCtrlViwer;
        }
        public static FrameworkElement createReceptionResultCtrl()
        {
            if (_receptionResultCtrlViwer == null)
            {
                _receptionResultCtrlViwer = new ReceptionResultCtr();
            }
            return _receptionResultCtrlViwer;
        }
        static JiaoYouRootLayout _jiaoYouViwer = null;
        static AccompanyOrderCtrl _orderCtrlViwer = null;
        static ReceptionResultCtr _receptionResultCtrlViwer = null;

        /// <summary>
        /// 当后台推的UI任务需要前端来显示时，用此方法来创建前端的UI
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static FrameworkElement CreateView(object param)
        {
            // param must be a bool or an object[]. Anything else, including null, is logged and
            // returns null. The root layout is built once and shared by every caller.
            if (param == null || (false == param is bool && false == param is object[]))
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("CreateView fail ? "), true));

                return null;
            }

            bool bAnchor = true;
            if (param is bool) bAnchor = (bool)param;

            FrameworkElement viwer = null;
            // If the constructor throws, the error is logged and null is returned. The field stays
            // null, so the next call tries again.
            if (null == _jiaoYouViwer)
            {
                lock (obj)
                {
                    try
                    {
                        _jiaoYouViwer = new JiaoYouRootLayout();
                    }
                    catch (Exception e)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("Exception:JiaoYouImpl->CreateView, {0}", e.ToString()), true));
                    }
                }
            }
            viwer = _jiaoYouViwer;
            CommImpl.Impl.PostMessage(new TafLog(string.Format("CreateView suceess ?  {0}", viwer != null), false));

            return viwer;
        }
        static HomeRootLayout _homeView = null;
        public static FrameworkElement CreateHomeView(object param)
        {
            // Calling instance() forces the singleton, and with it the audio module load, before
            // the home view is built.
            instance();
            lock (obj)
            {
                try
                {
                    _homeView = _homeView == null ? new HomeRootLayout() : _homeView;
                }
                catch (Exception e)
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("Exception:JiaoYouImpl->CreateHomeView, {0}", e.ToString()), true));
                }
            }
            return _homeView;
        }

        public static void EntryLivingRoom(object param)
        {
            if (param == null) return;

            // Set before the room-type dispatch, so pushes are forwarded from here on.
            lock (obj)
            {
                bEntryRoom = true;
            }

            MsgBus.LocalComm.JiaoYouRoom jyRoom = param as MsgBus.LocalComm.JiaoYouRoom;
            CommImpl.Impl.PostMessage(new TafLog(string.Format("EntryLivingRoom before state={0},type={1}", bEntryRoom, jyRoom.iType), false));
            if (jyRoom.iType == MsgBus.LocalComm.JiaoYouRoom.RoomType.eWatchRoom)
            {
                JiaoYouRoom.ViewModel.WatchVM.Instance().init();
                EntryLivingRoom cmd = new EntryLivingRoom();
                cmd.vData = jyRoom.vData;
                cmd.param = jyRoom.bAnchor;
                CommImpl.Impl.PostMessage(cmd);

                //如果不保护会有空指针，我们给他一个新的实例
                lock (obj)
                {
                    try
                    {
                        if (null == _jiaoYouViwer)
                        {
                            _jiaoYouViwer = new JiaoYouRootLayout();
                        }
                    }
                    catch
                    {

                    }
                }
                // watchLayout is null if the root layout could not be built.
                jyRoom.clientViwer = jyRoom.bAnchor ? _jiaoYouViwer?.watchLayout : _jiaoYouViwer?.watchLayout;
            }
            else if (jyRoom.iType == MsgBus.LocalComm.JiaoYouRoom.RoomType.eAudioHomePage)
            {
                // Home-page rooms go to HomePageVM. No root layout is built on this path.
                JiaoYouRoom.ViewModel.HomePageVM.Instance().EntryRoom(jyRoom);
            }
        }

        public static void LeaveLivingRoom(object param)
        {
            CommImpl.Impl.PostMessage(new TafLog(string.Format("LeaveLivingRoom before state={0}", bEntryRoom), false));
            JiaoYouRoom.ViewModel.WatchVM.Instance();
            LeaveLivingRoom cmd = new LeaveLivingRoom();
            // bEntryRoom is cleared only after the leave command is handed to SendMessage, so
            // pushes that arrive until then are still forwarded.
            CommImpl.Impl.SendMessage(cmd);
            lock ( obj )
            {
                bEntryRoom = false;
            }
        }
        /// <summary>
        /// 事件
        /// </summary>
        public event EventHandler<Zenterix.MessageBus.CmdNet.PushArgs> EventArgsPush = null;
        /// <summary>
        /// 推送事件
        /// </summary>
        /// <param name="lUri">uri</param>
        /// <param name="vData">vData</param>
        private static void PushEventAction(long lUri, System.Collections.Generic.List<byte> vData)
        {
            try
            {
                // Pushes are dropped unless a room is entered. Listeners subscribe on the
                // singleton and receive a null sender.
                if (!bEntryRoom)
                    return;

                Zenterix.MessageBus.CmdNet.PushArgs arg = new Zenterix.MessageBus.CmdNet.PushArgs();

                arg.lUri = lUri;
                arg.vData = vData;

                // A handler that throws stops the remaining handlers in the invocation list. The
                // exception is logged here with its uri.
                instance().EventArgsPush?.Invoke(null, arg);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("Exception:PushEventAction,lUri={0},msg={1}", lUri, e.ToString()), false));
            }
        }

        #region private method & member
        /// <summary>
        /// Written under obj in EntryLivingRoom and LeaveLivingRoom. PushEventAction reads it to
        /// decide whether to forward.
        /// </summary>
        private static bool bEntryRoom = false;
        #endregion

        /// <summary>
        /// 设置推送注册关系
        /// </summary>
        /// <param name="bIsClient">在客户端推送，只能赋true  </param>
        /// <returns>推送的uri，
        ///          对应TAF协议（需要推送的协议，需要让jce给出uri）
        /// </returns>
        public static Dictionary<long, Action<long, List<byte>>> GetRegisterList(bool bIsClient = true)
        {
            Dictionary<long, Action<long, System.Collections.Generic.List<byte>>> vectorUri = new Dictionary<long, Action<long, System.Collections.Generic.List<byte>>>();
            try
            {

                // Every uri maps to PushEventAction, which passes lUri on so listeners can tell
                // messages apart. Each uri may appear only once: a repeated key makes Add throw,
                // and the catch then returns only the entries added before it.
                vectorUri.Add(8000L, PushEventAction);
                vectorUri.Add(1025601L, PushEventAction);
                vectorUri.Add(1025604L, PushEventAction);
                vectorUri.Add(1000104L, PushEventAction);
                vectorUri.Add(1000108L, PushEventAction);
                vectorUri.Add(8006L, PushEventAction);
                vectorUri.Add(3104L, PushEventAction);
                vectorUri.Add(7709L, PushEventAction);
                vectorUri.Add(6630L, PushEventAction);
                vectorUri.Add(8004L, PushEventAction);
                vectorUri.Add(1025605L, PushEventAction);
                vectorUri.Add(8001L, PushEventAction);
                vectorUri.Add(1060001L, PushEventAction);
                vectorUri.Add(1060003L, PushEventAction);
                vectorUri.Add(1060005L, PushEventAction);
                vectorUri.Add(1090009L, PushEventAction);
                vectorUri.Add(1090000L, PushEventAction);
                vectorUri.Add(6512L, PushEventAction);
            }
            catch (Exception)
            {

            }
            return vectorUri;
        }

        public static Dictionary<long, Action<long, List<byte>>> GetHomeRegisterList(bool bIsClient = true)
        {
            Dictionary<long, Action<long, System.Collections.Generic.List<byte>>> vectorUri = new Dictionary<long, Action<long, System.Collections.Generic.List<byte>>>();
            try
            {
                // These are a subset of GetRegisterList's uris with the same handler, so these
                // pushes are also dropped while bEntryRoom is false.
                vectorUri.Add(1025604L, PushEventAction);
                vectorUri.Add(1025601L, PushEventAction);

                vectorUri.Add(1090009L, PushEventAction);
                vectorUri.Add(1090000L, PushEventAction);
            }
            catch (Exception)
            {

            }
            return vectorUri;
        }
    }
}
