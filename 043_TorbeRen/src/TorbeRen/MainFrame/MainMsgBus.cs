/*
 * Gives the main frame one shared message bus that names the message types it accepts and passes
 * each received message to whatever handler is attached to InvokeBusRecv. The instance is created
 * on the first read of Instance. AllRegisters reports the accepted types as type-name strings, and
 * BusRecv relays each message together with its sender.
 */
using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;
using Wup.Jce;

namespace TorbeRen.MainFrame
{
    public class MainMsgBus : IMsgBus
    {
        // 单例：懒加载：并发时，线程安全【微软约定】
        private static Lazy<MainMsgBus> lazyInstance = new Lazy<MainMsgBus>(() =>
        {
            return new MainMsgBus();
        });

        public static MainMsgBus Instance
        {
            get
            {
                return lazyInstance.Value;
            }
        }
        public override List<string> AllRegisters()
        {
            // A new list is built on every call; Type.ToString() yields the namespace-qualified
            // name, e.g. "VelreNex.SolvoVo.EnterLives".
            return new List<string>()
            {
                typeof(VelreNex.SolvoVo.UpdateMainBackgroup).ToString(),
                typeof(VelreNex.SolvoVo.EnterLives).ToString(),
                typeof(VelreNex.SolvoVo.EnterMatch).ToString(),
                typeof(VelreNex.SolvoVo.EnterClass).ToString(),
                typeof(VelreNex.SolvoVo.EnterWatch).ToString(),
                // 选择主播
                typeof(VelreNex.SolvoVo.EnterAnchor).ToString(),
                // 选择观众
                typeof(VelreNex.SolvoVo.EnterAudience).ToString(),
                // 切换画质
                typeof(VelreNex.WelriVo.AWatchMode).ToString(),
                typeof(VelreNex.SolvoVo.EnterSearch).ToString(),
                typeof(VelreNex.SolvoVo.EnterSubscribe).ToString(),
                // 红点管理
                typeof(VelreNex.WelriVo.RedTipUpdateNotice).ToString(),
                // 显示意见反馈界面
                typeof(VelreNex.WelriVo.ShowFeedBack).ToString(),
                // 意见反馈主播状态
                typeof(VelreNex.WelriVo.AnchorLivingState).ToString(),
                typeof(VelreNex.WelriVo.VideoPlayerInfo).ToString(),
                typeof(VelreNex.SolvoVo.EnterHomePage).ToString(),
                typeof(VelreNex.SolvoVo.ShowMainWindow).ToString(),
                typeof(VelreNex.SolvoVo.EnterHistoryPage).ToString(),
                typeof(VelreNex.WelriVo.BeginLiving).ToString(),
            };
        }

        public override void BusRecv(JceStruct jce, IMsgBus sender)
        {
            try
            {
                // Nothing happens when no handler is attached; any exception a handler throws is
                // caught and discarded, so BusRecv does not throw it to its caller.
                InvokeBusRecv?.Invoke(jce, sender);
            }
            catch
            {
            }
        }
    }
}
