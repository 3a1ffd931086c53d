/*
 * Wraps the shared LogUtils logger for this module: order messages go under the OrderModule
 * category and advertising messages under Advertise, with short-play cards getting a text prefix.
 * Each method swallows any exception the logger throws, so a logging failure never reaches the
 * caller.
 */
using BelvaTra.Log;

namespace Zenterix.OrderModule
{
    internal class LogHelper
    {
        public static void LogInfo(string slog)
        {
            try
            {
                LogUtils.Log("OrderModule", slog, enumLogLevel: ELogLevel.Log);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Writes through LogUtils.Error but passes ELogLevel.Log as the level, like the info
        /// methods.
        /// </summary>
        public static void LogError(string slog)
        {
            try
            {
                LogUtils.Error("OrderModule", slog, enumLogLevel: ELogLevel.Log);
            }
            catch
            {

            }
        }
        public static void AdvLogInfo(PriviZa.EAdvertiseType type, string s)
        {
            try
            {
                // Short-play cards get a fixed prefix so their lines can be told apart within the
                // shared Advertise category.
                if (type == PriviZa.EAdvertiseType.ShortPlay)
                {
                    LogUtils.Log("Advertise", "短剧广告卡片：" + s, enumLogLevel: ELogLevel.Log);
                }
                else
                {
                    LogUtils.Log("Advertise", s, enumLogLevel: ELogLevel.Log);
                }
            }
            catch
            {

            }
        }
        public static void AdvLogError(PriviZa.EAdvertiseType type, string s, int iStack = 2)
        {
            try
            {
                if (type == PriviZa.EAdvertiseType.ShortPlay)
                {
                    LogUtils.Error("Advertise", "短剧广告卡片：" + s, enumLogLevel: ELogLevel.Log);
                }
                else
                {
                    LogUtils.Error("Advertise", s, enumLogLevel: ELogLevel.Log);
                }
            }
            catch
            {

            }
        }
    }
}
