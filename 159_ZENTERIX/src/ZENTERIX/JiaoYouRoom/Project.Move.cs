/*
 * Part of JiaoYouImpl. It loads an audio module by reflection, hands out single shared instances
 * of the order control and the room layout, and builds the tables that map push URIs to
 * PushEventAction. The shared views live in static fields, so every caller gets the same element.
 * Loading the audio module and creating the room layout happen inside a lock on obj, and failures
 * there are logged through TafLog over CommImpl's message bus instead of being thrown.
 */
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
    public partial class JiaoYouImpl
    {





        /// <summary>
        /// Loads the assembly at _sAudioModulePath, finds the first type whose simple name is Impl,
        /// and calls its static CreateInstance with no arguments. If no such type exists, nothing
        /// happens, and any load or invoke exception is logged rather than rethrown.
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
        /// Builds the AccompanyOrderCtrl on the first call and returns that same instance on every
        /// later call.
        /// </summary>
        public static FrameworkElement createAccompanyOrderCtrl()
        {
            if (_orderCtrlViwer == null)
            {
                _orderCtrlViwer = new AccompanyOrderCtrl();
            }
            return _orderCtrlViwer;
        }





        /// <summary>
        /// 当后台推的UI任务需要前端来显示时，用此方法来创建前端的UI
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static FrameworkElement CreateView(object param)
        {
            // Accepts only a bool or an object[]. A string or null, for example, logs a failure
            // and returns null before any view is made.
            if (param == null || (false == param is bool && false == param is object[]))
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("CreateView fail ? "), true));

                return null;
            }

            bool bAnchor = true;
            if (param is bool) bAnchor = (bool)param;

            FrameworkElement viwer = null;
            // The layout is created once and then shared. If its constructor throws, the field
            // stays null, the exception is logged, null is returned, and the next call tries
            // again.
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




        /// <summary>
        /// 事件
        /// </summary>
        public event EventHandler<Zenterix.MessageBus.CmdNet.PushArgs> EventArgsPush = null;


        #region private method & member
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
            // Registers 18 URIs, all mapped to the same PushEventAction delegate, which takes a
            // long and a byte list. Dictionary.Add throws on a repeated key, and the empty catch
            // would then return only the entries added before it, so each URI must appear only
            // once.
            Dictionary<long, Action<long, System.Collections.Generic.List<byte>>> vectorUri = new Dictionary<long, Action<long, System.Collections.Generic.List<byte>>>();
            try
            {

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
            // Returns a four-URI subset of GetRegisterList, again with every URI routed to
            // PushEventAction. The same duplicate-key rule applies.
            Dictionary<long, Action<long, System.Collections.Generic.List<byte>>> vectorUri = new Dictionary<long, Action<long, System.Collections.Generic.List<byte>>>();
            try
            {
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
