/*
 * Serves as a process-wide entry point for the room feature. It keeps one instance created when
 * the type initializes, static factories that build views once and reuse them, and handlers for
 * entering and leaving a living room. Entering sets bEntryRoom. For the Room type it posts an
 * EntryLivingRoom command, builds the root layout once and returns its watch layout through the
 * param object. For HomePage it passes the data to HomePageVM. Leaving sends LeaveLivingRoom and
 * then clears the flag. PushEventAction forwards network push data to EventArgsPush subscribers
 * only while the flag is set.
 */
using Zenterix.JiaoYou;
using Zenterix.JiaoYouRoom.ViewModel;
using Zenterix.JiaoYouRoom.Viwer;
using JiaoYouRootLayout = Zenterix.JiaoYouRoom.Viwer.JiaoYouRootLayout;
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
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.JiaoYouRoom
{
    //外部接口类
    public partial class JiaoYouImpl
    {
        /// <summary>
        /// Guards bEntryRoom and the creation of _homeView and _jiaoYouViwer.
        /// createReceptionResultCtrl does not take this lock.
        /// </summary>
        private static object obj = new object();
        /// <summary>
        /// Created by a static field initializer, so _init runs once. Its exceptions are logged
        /// rather than thrown, so instance() still returns an object.
        /// </summary>
        private static JiaoYouImpl _impl = new JiaoYouImpl();
        private string _sAudioModulePath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Zenterix.Jiaoyou.MediaModule.dll");
        private static JiaoYouRootLayout _jiaoYouViwer = null;
        private static AccompanyOrderCtrl _orderCtrlViwer = null;
        private static ReceptionResultCtr _receptionResultCtrlViwer = null;

        private static HomeRootLayout _homeView;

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
                TafLog log = new TafLog(String.Format("Exception:JiaoYouImpl->init, {0}", e.ToString()), true);
                Impl.PostMessage(log);
            }
        }

        //创建房间首页
        public static FrameworkElement CreateHomeView(object param)
        {
            instance();
            lock (obj)
            {
                try
                {
                    // The view is built once and then reused. If construction throws, the error is
                    // logged and the method returns null.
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

        public static FrameworkElement createReceptionResultCtrl()
        {
            if (_receptionResultCtrlViwer == null)
            {
                _receptionResultCtrlViwer = new ReceptionResultCtr();
            }
            return _receptionResultCtrlViwer;
        }


        //接收业务端的视频进入
        public static void EntryLivingRoom(object param)
        {
            // A null param returns early and leaves bEntryRoom unchanged.
            if (param == null)
                return;
            lock (obj)
            {
                // The flag is set before the room type is checked, so pushes start flowing for
                // both Room and HomePage entries.
                bEntryRoom = true;
            }
            global::MsgBus.LocalComm.JiaoYouRoom info = param as global::MsgBus.LocalComm.JiaoYouRoom;
            TafLog log = new TafLog(String.Format("EntryLivingRoom before state={0},type={1}", bEntryRoom, info.iType), false);
            Impl.PostMessage(log);
            //创建活动房间
            if (info.iType == global::MsgBus.LocalComm.JiaoYouRoom.RoomType.Room)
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
                // The watch layout goes back to the caller through info.clientViwer. It is null
                // when the root layout could not be built.
                info.clientViwer = info.bAnchor ? _jiaoYouViwer == null ? null : _jiaoYouViwer.watchLayout : _jiaoYouViwer == null ? null : _jiaoYouViwer.watchLayout;
            }
            else if (info.iType == global::MsgBus.LocalComm.JiaoYouRoom.RoomType.HomePage)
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
            // bEntryRoom is cleared only after this command is sent, so pushes that arrive
            // meanwhile still reach subscribers.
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
                // The flag is read here without taking the lock.
                if (!bEntryRoom)
                {
                    return;
                }

                PushArgs args = new PushArgs();
                args.lUri = lUri;
                args.vData = vData;

                // Handlers are invoked with a null sender and the PushArgs built above.
                if (instance().EventArgsPush != null)
                {
                    instance().EventArgsPush(null, args);
                }
            }
            catch (Exception e)
            {
                // Exceptions from subscribers are caught here and logged with the uri, so they
                // never reach the network layer's caller.
                TafLog log = new TafLog(String.Format("Exception:PushEventAction,lUri={0},msg={1}", lUri, e.ToString()), false);
                Impl.PostMessage(log);
            }
        }


    }
}
