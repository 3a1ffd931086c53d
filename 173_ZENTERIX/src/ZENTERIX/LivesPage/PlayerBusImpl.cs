/*
 * Joins the message bus as a player-side endpoint that declares which message types it wants and
 * hands each received message on to a handler. AllRegisters reports the subscriptions as type-name
 * strings, and BusRecv is the single entry point through which those messages arrive.
 */
using System.Collections.Generic;
using Zenterix.LivesPage;
using BelvaTra.MsgBus;
using VelreNex.Applet;
using VelreNex.TeldaTix;
using VelreNex.WelriVo;
using VelreNex.SolvoVo;
using BelvaTra.Login;
using Wup.Jce;

namespace Zenterix.LivesPage
{
    /// <summary>
    /// 播放器列表
    /// </summary>
    public class PlayerBusImpl : IMsgBus
    {
        public override List<string> AllRegisters()
        {
            // Each entry comes from Type.ToString(), which yields the namespace-qualified type
            // name, so the bus must match messages by that full name; moving one of these types to
            // another namespace changes its registration string.
            return new List<string>() {
                typeof(BeginLiving).ToString(),
                typeof(LoginStateChangeNotcie).ToString(),
                typeof(EffectFilterSetting).ToString(),
                typeof(BulletFilterList).ToString(),
                typeof(ChangeVolume).ToString(),//界面支持
                typeof(AppServerCfg).ToString(),//界面支持
                typeof(EmojiTagDict).ToString(),
                typeof(AWatchMode).ToString(),
                typeof(SwitchLine).ToString(),
                typeof(ExperimentInfo).ToString(),//AB test, 用于实验组开关
                typeof(EmojiCompatibilityDictData).ToString(), // EmojiLib 字典下载通知
                typeof(GetNativeLayout).ToString(),   // 小程序互动层获取本地layout，来源于native主动请求
                typeof(RegistNativeLayout).ToString(),   // 小程序互动层原生注册
                typeof(UnRegistNativeLayout).ToString(),   // 小程序互动层原生反注册
                typeof(GetCurLineInfoReq).ToString(),//向前端获取线路信息
                typeof(AdvertiseJce).ToString(),
                typeof(AdvertiseSoundBrocast).ToString(),//外部调用广告入口的广播
                typeof(OpenLiveRoomSoundMsg).ToString(),//外部调用广告入口的广播
                typeof(PreRollAdvMsg).ToString(),   //前贴片
                typeof(AdvertisePreRollMsg).ToString(),  //前贴片
                typeof(AdAwardInfo).ToString(),  //广告领奖
            };

        }

        public override void BusRecv(JceStruct jce, IMsgBus sender)
        {
            // Any exception thrown by the handler is swallowed here, so one failing subscriber
            // cannot propagate an error back into the bus sender.
            try
            {
                // The handler is invoked only if one is attached; when it is null the message is
                // dropped without effect.
                InvokeBusRecv?.Invoke(jce, sender);
            }
            catch
            {
            }
        }
    }
}
