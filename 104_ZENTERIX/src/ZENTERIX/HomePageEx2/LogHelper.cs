/*
 * Provides thin static wrappers over LogUtils that tag each message with one of two module names
 * and discard any exception thrown while logging, so a logging failure never reaches the caller.
 * The advertise variants compare the type string against the ToString names of two EAdvertiseType
 * values and one CardType value and prepend the matching label. Any other type, including null,
 * logs the bare message.
 */
using BelvaTra.Log;
using System;

namespace Zenterix.HomePageEx2
{
    public class LogHelper
    {
        /// <summary>
        /// Module names passed as the first argument to LogUtils: LogInfo and LogError use the
        /// first, and both Adv methods use the second.
        /// </summary>
        private const string this_module = "HomePageEx2";
        private const string this_module_adv = "Advertise";

        //这个是随便打印一条日志用的会定位到这里
        public static void LogInfo(string slog)
        {
            try
            {
                LogUtils.Log(this_module, slog, 2);
            }
            catch (Exception e)
            {

            }
        }
        public static void LogError(string slog)
        {
            try
            {
                LogUtils.Error(this_module, slog, 2);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// 广告模块打印【需要添加类别】 
        /// 类别见 PriviZa 工程 头文件 HYAdvDataTypeDef.h 中的 EAdvertiseType，并加入到 type == 处中
        /// </summary>
        /// <param name="type"></param>
        /// <param name="s"></param>
        public static void AdvLogInfo(string type, string s)
        {
            try
            {
                // For example, passing PriviZa.EAdvertiseType.HomePageCardReq.ToString() logs
                // "信息流卡片广告信息（首页）：" followed by s. A newly supported type needs its own branch here
                // and in AdvLogError.
                if (type == PriviZa.EAdvertiseType.HomePageCardReq.ToString())
                {
                    LogUtils.Log(this_module_adv, "信息流卡片广告信息（首页）：" + s, 2);
                } else if (type == PriviZa.EAdvertiseType.HomePageGameCardReq.ToString())
                {
                    LogUtils.Log(this_module_adv, "首页榜单游戏卡片：" + s, 2);
                }else if (type == Model.CardType.kEmulatorCard.ToString())
                {
                    LogUtils.Log(this_module_adv, "PC模拟器卡片：" + s, 2);
                }
                else
                {
                    LogUtils.Log(this_module_adv, s, 2);
                }

            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// 广告模块报错【需要添加类别】 
        /// 类别见 PriviZa 工程 头文件 HYAdvDataTypeDef.h 中的 EAdvertiseType，并加入到 type == 处中
        /// </summary>
        /// <param name="type"></param>
        /// <param name="s"></param>
        /// <param name="iStack"></param>
        public static void AdvLogError(string type, string s, int iStack = 2)
        {
            try
            {
                {
                    // Uses the same type-to-label mapping as AdvLogInfo but routes to
                    // LogUtils.Error, so the two chains must be kept in step when a type is added.
                    if (type == PriviZa.EAdvertiseType.HomePageCardReq.ToString())
                    {
                        LogUtils.Error(this_module_adv, "信息流卡片广告信息（首页）：" + s, 2);
                    }
                    else if (type == PriviZa.EAdvertiseType.HomePageGameCardReq.ToString())
                    {
                        LogUtils.Error(this_module_adv, "首页榜单游戏卡片：" + s, 2);
                    }
                    else if (type == Model.CardType.kEmulatorCard.ToString())
                    {
                        LogUtils.Error(this_module_adv, "PC模拟器卡片：" + s, 2);
                    }
                    else
                    {
                        LogUtils.Error(this_module_adv, s, 2);
                    }
                }

            }
            catch (Exception e)
            {

            }
        }
    }
}
