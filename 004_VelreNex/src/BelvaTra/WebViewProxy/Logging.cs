/*
 * Static wrappers that tag every message with the "WebViewProxy" category and forward it to
 * LogUtils. Exception, Error, Fatal and Warning go to LogUtils.Error, while Info and Debug go to
 * LogUtils.Log, and iSatck (default 3) is passed through unchanged.
 */
using BelvaTra.Log;
using System;

namespace BelvaTra.WebViewProxy
{
    class Logging
    {
        public static void Exception(string Info, int iSatck = 3)
        {
            LogUtils.Error("WebViewProxy", Info, iSatck);
        }

        public static void Error(string Info, int iSatck = 3)
        {
            LogUtils.Error("WebViewProxy", Info, iSatck);
        }

        public static void Info(string Info , int iSatck = 3)
        {
            LogUtils.Log("WebViewProxy", Info, iSatck);
        }

        public static void Fatal(string Info, int iSatck = 3)
        {
            LogUtils.Error("WebViewProxy", Info, iSatck);
        }

        public static void Warning(string Info, int iSatck = 3)
        {
            LogUtils.Error("WebViewProxy", Info, iSatck);
        }

        public static void Debug(string Info, int iSatck = 3)
        {
            LogUtils.Log("WebViewProxy", Info, iSatck);
        }
    }
}
