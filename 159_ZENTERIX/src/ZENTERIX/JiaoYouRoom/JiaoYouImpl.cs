using Zenterix.JiaoYou;
using Zenterix.JiaoYouRoom.ViewModel;
using Zenterix.JiaoYouRoom.Viwer;
using Zenterix.JiaoYou.RoomModule.Viwer;
using Zenterix.MessageBus.CMD.CmdJiaoYou;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using CommImpl = Zenterix.MessageBus.CommImpl;
using MsgBus.LocalComm;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace Zenterix.JiaoYouRoom
{
    //外部接口类
    public class JiaoYouImpl
    {
        /// <summary>
        /// obj guards view creation and bEntryRoom. _impl is created by type initialization, so the
        /// media module is loaded once, no later than the first use of this class's static fields.
        /// </summary>
        private static object obj = new object();
        private static JiaoYouImpl _impl = new JiaoYouImpl();
        /// <summary>
        /// Resolved against the process working directory, not the executable's folder. If the
        /// working directory differs, the load fails and is only logged.
        /// </summary>
        private string _sAudioModulePath = System.Environment.CurrentDirectory + "/Zenterix.Jiaoyou.MediaModule.dll";
        private static JiaoYouRootLayout _jiaoYouViwer = null;
        private static AccompanyOrderCtrl _orderCtrlViwer = null;
        private static ReceptionResultCtr _receptionResultCtrlViwer = null;

        private static HomeRootLayout _homeView;
        public event EventHandler<PushArgs> EventArgsPush;
        public static JiaoYouImpl instance()
        {
            return _impl;
        }
        private static Boolean bEntryRoom = false;
        private JiaoYouImpl()
        {
            try
            {
                _init();
            }
            catch (Exception e)
            {
                TafLog log = new TafLog(String.Format("Exception:JiaoYouImpl->init, {0}", e.ToString()), true);
                Impl.PostMessage(log);
            }
        }

        //初始化模块
        private void _init()
        {
            try
            {
                lock (obj)
                {
                    // Calls the static parameterless CreateInstance on the first type named
                    // "Impl". A missing method, a type-load error or an exception inside it is
                    // logged and the module stays unloaded.
                    var assembly = Assembly.LoadFile(_sAudioModulePath);
                    if (assembly != null)
                    {
                        var types = assembly.GetTypes();
                        foreach (Type type in types)
                        {
                            if (type.Name == "Impl")
                            {
                                type.GetMethod("CreateInstance").Invoke(null, null);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TafLog log = new TafLog(String.Format("Exception:JiaoYouImpl->_init, {0}", e.ToString()), true);
                Impl.PostMessage(log);
            }
        }
        //创建房间首页
        public static FrameworkElement CreateHomeView(object param)
        {
            // Forces the singleton, and with it the media module load, before any view is built.
            instance();
            lock (obj)
            {
                try
                {
                    // One HomeRootLayout is reused. If construction throws, null is returned and
                    // the next call tries again.
                    _homeView = _homeView == null ? new HomeRootLayout() : _homeView;
                }
                catch (Exception e)
                {
                    TafLog log = new TafLog(String.Format("Exception:JiaoYouImpl->CreateHomeView, {0}", e.ToString()), true);
                    Impl.PostMessage(log);
                }
            }
            return _homeView;
        }
        //创建约PK课面板
        public static FrameworkElement createAccompanyOrderCtrl()
        {
            if (_orderCtrlViwer == null)
            {
                // Created lazily without taking obj, unlike the room and home views.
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
        //创建界面
        public static FrameworkElement CreateView(object param)
        {
            // Only a bool or object[] yields the room view; its contents are not read. Null or any
            // other type logs a failure and returns null.
            if (param != null)
            {
                if ((param is bool) || (param is object[]))
                {
                    FrameworkElement view = null;
                    if (_jiaoYouViwer == null)
                    {
                        lock (obj)
                        {
                            try
                            {
                                _jiaoYouViwer = new JiaoYouRootLayout();
                            }
                            catch (Exception e)
                            {
                                TafLog log = new TafLog(String.Format("Exception:JiaoYouImpl->CreateView, {0}", e.ToString()), true);
                                Impl.PostMessage(log);
                            }
                        }
                    }
                    view = _jiaoYouViwer;
                    TafLog log2 = new TafLog(String.Format("CreateView suceess ?  {0}", view != null ? true : false), false);
                    Impl.PostMessage(log2);
                    return view;
                }
            }
            TafLog log3 = new TafLog(String.Format("CreateView fail ? "), true);
            Impl.PostMessage(log3);
            return null;
        }

        //接收业务端的视频进入
        public static void EntryLivingRoom(object param)
        {
            if (param == null)
                return;
            lock (obj)
            {
                // Set before the room type is checked, so homepage entries also open the push
                // filter in PushEventAction.
                bEntryRoom = true;
            }
            MsgBus.LocalComm.JiaoYouRoom info = param as MsgBus.LocalComm.JiaoYouRoom;
            TafLog log = new TafLog(String.Format("EntryLivingRoom before state={0},type={1}", bEntryRoom, info.iType), false);
            Impl.PostMessage(log);
            //创建活动房间
            if (info.iType == MsgBus.LocalComm.JiaoYouRoom.RoomType.ROOMTYPE_JIAOYOU)
            {
                WatchVM.Instance().init();
                EntryLivingRoom cmd = new EntryLivingRoom();
                cmd.vData = info.vData;
                cmd.param = info.bAnchor;
                Impl.PostMessage(cmd);
                lock (obj)
                {
                    try
                    {
                        if (_jiaoYouViwer == null)
                        {
                            _jiaoYouViwer = new JiaoYouRootLayout();
                        }
                    }
                    catch
                    {
                    }
                }
                // Both branches of the anchor test give the same value: the watch layout, or null
                // when the layout could not be built.
                info.clientViwer = info.bAnchor ? _jiaoYouViwer == null ? null : _jiaoYouViwer.watchLayout : _jiaoYouViwer == null ? null : _jiaoYouViwer.watchLayout;
            }
            else if (info.iType == MsgBus.LocalComm.JiaoYouRoom.RoomType.ROOMTYPE_HOMEPAGE)
            {
                HomePageVM.Instance().EntryRoom(info);
            }
        }
        //视频关闭了，通知房间也做关闭处理
        public static void LeaveLivingRoom(object param)
        {
            TafLog log = new TafLog(String.Format("LeaveLivingRoom before state={0}", bEntryRoom), false);
            Impl.PostMessage(log);
            WatchVM.Instance();
            LeaveLivingRoom cmd = new LeaveLivingRoom();
            // bEntryRoom is cleared only after the leave command is sent, so pushes still pass
            // through while it is handled.
            Impl.SendMessage(cmd);
            lock (obj)
            {
                bEntryRoom = false;
            }

        }
        //网络层push返回的数据
        private static void PushEventAction(long lUri, List<byte> vData)
        {
            try
            {
                // Read without the lock. Pushes that arrive before entry or after leave are
                // dropped silently.
                if (!bEntryRoom)
                {
                    return;
                }

                PushArgs args = new PushArgs();
                args.lUri = lUri;
                args.vData = vData;

                // Raised with a null sender. An exception from one handler stops the later ones
                // and is logged here with the URI.
                if (instance().EventArgsPush != null)
                {
                    instance().EventArgsPush(null, args);
                }
            }
            catch (Exception e)
            {
                TafLog log = new TafLog(String.Format("Exception:PushEventAction,lUri={0},msg={1}", lUri, e.ToString()), false);
                Impl.PostMessage(log);
            }
        }
        //获取在房间内需要注册的push
        public static Dictionary<long, Action<long, List<byte>>> GetRegisterList(bool bIsClient = true)
        {
            // Every URI maps to the same handler, so listeners must filter on lUri. A repeated URI
            // makes Add throw, and the catch returns only the entries added before it.
            Dictionary<long, Action<long, List<byte>>> register = new Dictionary<long, Action<long, List<byte>>>();
            try
            {
                register.Add(8000, PushEventAction);
                register.Add(1025601, PushEventAction);
                register.Add(1025604, PushEventAction);
                register.Add(1000104, PushEventAction);
                register.Add(1000108, PushEventAction);
                register.Add(8006, PushEventAction);
                register.Add(3104, PushEventAction);
                register.Add(7709, PushEventAction);
                register.Add(6630, PushEventAction);
                register.Add(8004, PushEventAction);
                register.Add(1025605, PushEventAction);
                register.Add(8001, PushEventAction);
                register.Add(1060001, PushEventAction);
                register.Add(1060003, PushEventAction);
                register.Add(1060005, PushEventAction);
                register.Add(1090009, PushEventAction);
                register.Add(1090000, PushEventAction);
                register.Add(6512, PushEventAction);
            }
            catch (Exception e)
            {

            }
            return register;
        }
        //获取在首页需要注册的push
        public static Dictionary<long, Action<long, List<byte>>> GetHomeRegisterList(bool bIsClient = true)
        {
            Dictionary<long, Action<long, List<byte>>> register = new Dictionary<long, Action<long, List<byte>>>();
            try
            {
                // A subset of the room list. These pushes are still dropped unless bEntryRoom is
                // set.
                register.Add(1025604, PushEventAction);
                register.Add(1025601, PushEventAction);
                register.Add(1090009, PushEventAction);
                register.Add(1090000, PushEventAction);
            }
            catch (Exception e)
            {

            }
            return register;
        }
    }
}
