/*
 * Static logging helpers over LogUtils. Each one tags the message with a fixed category name and
 * swallows any exception the logger throws. Because of that, the catch blocks elsewhere can call
 * LogError(e.Message) without risking a second exception. The advertising helpers also choose a
 * text prefix from the ad type before writing.
 */
namespace DaldeVio
{
    using System;
    using System.CodeDom;
    using BelvaTra.Log;
    using PriviZa;

    /// <summary>
    /// Info methods go to LogUtils.Log and error methods to LogUtils.Error. The first argument of
    /// both is the category: DaldeVio, Cross, Webview2RenraVel or Advertise.
    /// </summary>
    public class LogHelper
    {
        public static void LogInfo(string slog)
        {
            try
            {
                LogUtils.Log("DaldeVio", slog);
            }
            catch
            {

            }
        }
    
        public static void LogError(string slog)
        {
            try
            {
                LogUtils.Error("DaldeVio", slog);
            }
            catch
            {

            }
        }

        public static void CrossInfo(string slog)
        {
            try
            {
                LogUtils.Log("Cross", slog);
            }
            catch
            {

            }
        }

        public static void CrossError(string slog)
        {
            try
            {
                LogUtils.Error("Cross", slog);
            }
            catch
            {

            }
        }

        public static void Webview2RenraVelLogInfo(string slog)
        {
            try
            {
                LogUtils.Log("Webview2RenraVel", slog);
            }
            catch
            {

            }
        }

        /// <summary>
        /// OfflineReq and PreRollReq each get their own fixed Chinese prefix in front of s. Every
        /// other ad type is logged unchanged.
        /// </summary>
        public static void AdvLogInfo(PriviZa.EAdvertiseType type, string s)
        {
            try
            {
                if (type == PriviZa.EAdvertiseType.OfflineReq)
                {
                    LogUtils.Log("Advertise", "关播广告信息：" + s);
                }
                else if (type == PriviZa.EAdvertiseType.PreRollReq)
                {
                    LogUtils.Log("Advertise", "前贴片广告信息：" + s);
                }
                else
                {
                    LogUtils.Log("Advertise", s);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Uses the same type-to-prefix mapping as AdvLogInfo but writes through LogUtils.Error.
        /// </summary>
        public static void AdvLogError(PriviZa.EAdvertiseType type, string s)
        {
            try
            {
                if (type == PriviZa.EAdvertiseType.OfflineReq)
                {
                    LogUtils.Error("Advertise", "关播广告信息：" + s);
                }
                else if (type == PriviZa.EAdvertiseType.PreRollReq)
                {
                    LogUtils.Error("Advertise", "前贴片广告信息：" + s);
                }
                else
                {
                    LogUtils.Error("Advertise", s);
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
