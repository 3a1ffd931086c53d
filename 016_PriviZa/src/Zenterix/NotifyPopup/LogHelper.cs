/*
 * Wraps LogUtils so that logging cannot throw into callers. Each method catches and drops any
 * exception. General messages go under the "NotifyPopup" category. Ad messages go under
 * "Advertise", and the popup ad type adds a prefix.
 */
using System.Windows;
using Zenterix.NotifyPopup.Advertise.ViewModel;
using Zenterix.NotifyPopup.Advertise.Model;
using BelvaTra.Log;
using BelvaTra.Management;

namespace Zenterix.NotifyPopup
{
    class LogHelper
    {
        public static void LogInfo(string log)
        {
            try
            {
                LogUtils.Log("NotifyPopup", log);
            }
            catch
            {

            }
        }

        public static void LogError(string log)
        {
            try
            {
                LogUtils.Error("NotifyPopup", log);
            }
            catch
            {

            }
        }

        public static void AdvLogInfo(string type, string s)
        {
            try
            {
                // Callers pass the enum's name string, such as vm.advertiseType.ToString(). The
                // prefix is added only when that string equals the NotifyPopup member's name.
                if (type == PriviZa.EAdvertiseType.NotifyPopup.ToString())
                {
                    LogUtils.Log("Advertise", "弹窗广告：" + s);
                }
                else
                {
                    LogUtils.Log("Advertise", s);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the same type check as AdvLogInfo, but sends the message to the error log.
        /// </summary>
        public static void AdvLogError(string type, string s, int iStack = 2)
        {
            try
            {
                if (type == PriviZa.EAdvertiseType.NotifyPopup.ToString())
                {
                    LogUtils.Error("Advertise", "弹窗广告：" + s, 2);
                }
                else
                {
                    LogUtils.Error("Advertise", s, 2);
                }
            }
            catch
            {
            }
        }
    }
}
