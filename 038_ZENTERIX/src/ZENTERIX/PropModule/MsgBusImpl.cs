/*
 * Routes message-bus packets into the prop module's view models. AllRegisters lists the packet
 * type names to subscribe to. BusRecv first hands each packet to InvokeBusRecv when that delegate
 * is set, then compares the packet's runtime type name with known types and forwards its data.
 * Effect filter settings, window mode and app config update shared singletons, while download
 * responses, login changes and gift sends go to their handlers. Registered types without a branch
 * here, such as ShowWeekStar, reach only InvokeBusRecv, and any exception during handling is
 * swallowed.
 */
using VelreNex.WelriVo;
using VelreNex.NORRORIA.SecPack;
using BelvaTra.MsgBus;
using System;
using System.Collections.Generic;
using System.Windows;
using Zenterix.PropModule.ViewModel;
using Wup.Jce;
using Wup;
//
namespace Zenterix.PropModule
{
    /// <summary>
    /// 这个类，用于自动生成，请不要修改，谢谢~!!
    /// </summary>
    internal class MsgBusImpl : BelvaTra.MsgBus.IMsgBus
    {
        private ResourceDictionary DictThemeLight;
        private ResourceDictionary DictThemeDark;

        #region Member : 单件，懒汉模式
        /// <summary>
        /// Lazy creates the single instance on first access and is thread-safe in its default mode.
        /// </summary>
        static Lazy<MsgBusImpl> lazyInstance = new Lazy<MsgBusImpl>(() => { return new MsgBusImpl(); });
        public static MsgBusImpl Instance
        {
            get { return lazyInstance.Value; }
        }
        #endregion

        #region IMsgBus.Method:出参:注册消息列表的类型名字列表,这是一个包名,现在只用到包名环节
        /// <summary>
        /// Type.ToString gives namespace-qualified names, and these must match the names BusRecv
        /// compares against. A new list is built on each call.
        /// </summary>
        public override List<string> AllRegisters()
        {
            return new List<string>
            {
                typeof(EffectFilterSetting).ToString(), typeof(SecDownloadRsp).ToString(), typeof(UpdateTigerFood).ToString(), //这个是礼物全屏特效，连击礼物特效的开关配置消息
                typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString(),
                typeof(JiaoYouSeatListChangeNotice).ToString(),
                typeof(InsufficientBalanceNotice).ToString(),
                typeof(AnchorLivingState).ToString(),
                typeof(AWatchMode).ToString(),
                typeof(ActivityPanelBottomReserve).ToString(),
                typeof(ActivityPanelTopReserve).ToString(),
                typeof(ShowWeekStar).ToString(),
                typeof(SendGift).ToString(),
                typeof(AppServerCfg).ToString(),
            };
        }
        #endregion

        #region IMsgBus.Method:入参:接收到的数据包
        public override void BusRecv(Wup.Jce.JceStruct jce, IMsgBus sender)
        {
            try
            {
                // Runs before the type dispatch, so it sees every packet, including types with no
                // branch below.
                this.InvokeBusRecv?.Invoke(jce, sender);
                // Matches the exact runtime type name only, so a subclass of a listed type falls
                // through every branch.
                if (jce.GetType().ToString() == typeof(EffectFilterSetting).ToString())
                {
                    EffectFilterSetting data = Wup.WupHelper.JceToResp<EffectFilterSetting>(jce);
                    if (data != null)
                    {
                        // The gift-effect flag feeds both effect view models. FilterVideoEffect
                        // feeds the banner and horse-race view models.
                        EffectVM.Instance.bEffectFifter = data.FilterGiftEffect;
                        BigEffectVM.Instance.bEffectFifter = data.FilterGiftEffect;
                        BigEffectVM.Instance.bEffectEnterFifter = data.FilterEnter;
                        WorldBannerVM.Instance.BEffectFilter = data.FilterVideoEffect;
                        HorseRaceVM.Instance.bEffectFilter = data.FilterVideoEffect;


                        //通知飘屏区特效过滤设置已变更
                        WorldBannerVM.Instance.ActEffectFilterChange?.Invoke();
                    }
                }
                else if (jce.GetType().ToString() == typeof(SecDownloadRsp).ToString())
                {
                    PropBarVM.Instance.HandleResDownloadFinish(jce);
                }
                else if (jce.GetType().ToString() == typeof(SendGift).ToString())
                {
                    SendGift gift = Wup.WupHelper.JceToResp<SendGift>(jce);
                    SendPropVm.Instance.SendGift(gift.iCount, gift.iPropsId, gift.iPropsGreenBean, gift.sIconUrl, gift.dX, gift.dY);
                }
                else if (jce.GetType().ToString() == typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString())
                {
                    PropBarVM.Instance.OnLoginStateChange(Wup.WupHelper.JceToResp<BelvaTra.Login.LoginStateChangeNotcie>(jce).bLogined);
                }
                else if (jce.GetType().ToString() == typeof(AWatchMode).ToString())
                {
                    AWatchMode watchMode = Wup.WupHelper.JceToResp<AWatchMode>(jce);
                    // iWndMode 1 sets the mini-window flag, and any other value clears it.
                    WorldBannerVM.Instance.BIsMiniWnd = (watchMode.iWndMode == 1);
                    HorseRaceVM.Instance.bIsMiniWnd = (watchMode.iWndMode == 1);
                }
                //direct_cfg web2native_conf AppServerCfg		应用层配置推送 
                else if (jce.GetType().ToString() == typeof(AppServerCfg).ToString())
                {
                    AppServerCfg data = Wup.WupHelper.JceToResp<AppServerCfg>(jce);

                  
                    // sConfig is parsed as a JSON object; for example,
                    // {"PCUpdatePropBannerWaitCount":50} later sets 50. Invalid JSON throws before
                    // the reset to 100, so the previous wait number stays.
                    Dictionary<string, object> obj = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, object>>(data.sConfig);
                    //预置的100
                    WorldBannerVM.Instance.UpdatePropBannerWaitNum = 100;


                 
                    if (obj.ContainsKey("PCUpdatePropBannerWaitCount"))
                    {
                        // The value is a JsonElement whose ToString gives its text: the number 50
                        // and the string "50" both yield "50".
                        string value = obj["PCUpdatePropBannerWaitCount"].ToString();
                        int count = 100;
                        int.TryParse(value, out count);
                        WorldBannerVM.Instance.UpdatePropBannerWaitNum = count;

                        string slog = string.Format("UpdatePropBannerWaitCount, value:{0} \r\n", count);
                        // Logs the wait count that was applied.
                        BelvaTra.Log.LogUtils.Log("PropModule", slog, BelvaTra.Log.LogUtils.LogLevel.INFO);


                    }

                }
            }
            catch
            {
                //do nothing...
            }
        }
        #endregion
    }
}
