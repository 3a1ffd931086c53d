/*
 * Routes the watch page's log messages to the shared logging utility under fixed category names,
 * with one Info/Error pair per category. Info goes through Log and errors go through Error. Most
 * wrappers swallow any exception from the logger, so logging cannot break the caller. The order
 * and match-audio pairs have no such guard. The advertise pair picks a message prefix from the ad
 * request type.
 */
namespace Zenterix.WatchPageEx
{
    public static class LogHelper
    {
        public static void LogInfo(string s)
        {
            try
            {
                BelvaTra.Log.LogUtils.Log("WatchPageEx", s, 2);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike the info methods, this lets the caller pass the third logger argument, which the
        /// other wrappers fix at 2.
        /// </summary>
        public static void LogError(string s, int iStack = 2)
        {
            try
            {
                BelvaTra.Log.LogUtils.Error("WatchPageEx", s, iStack);
            }
            catch
            {
            }
        }

        public static void LogBarrageInfo(string s)
        {
            try
            {
                BelvaTra.Log.LogUtils.Log("WatchPageEx_Barrage", s, 2);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as LogError, but filed under the barrage category.
        /// </summary>
        public static void LogBarrageError(string s, int iStack = 2)
        {
            try
            {
                BelvaTra.Log.LogUtils.Error("WatchPageEx_Barrage", s, iStack);
            }
            catch
            {
            }
        }

        public static void AdvLogInfo(PriviZa.EAdvertiseType type, string s)
        {
            try
            {
                // OfflineReq and PreRollReq each put their own fixed prefix before the message;
                // any other type logs the message unchanged.
                if (PriviZa.EAdvertiseType.OfflineReq == type)
                {
                    BelvaTra.Log.LogUtils.Log("Advertise",  "关播广告信息："+ s ,2);
                }
                else if (PriviZa.EAdvertiseType.PreRollReq == type)
                {
                    BelvaTra.Log.LogUtils.Log("Advertise",  "前贴片广告信息："+ s ,2);
                }
                else
                {
                    BelvaTra.Log.LogUtils.Log("Advertise",   s,2);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirrors AdvLogInfo branch for branch, but writes through Error.
        /// </summary>
        public static void AdvLogError(PriviZa.EAdvertiseType type, string s)
        {
            try
            {
                if (PriviZa.EAdvertiseType.OfflineReq == type)
                {
                    BelvaTra.Log.LogUtils.Error("Advertise",  "关播广告信息："+ s ,2);
                }
                else if (PriviZa.EAdvertiseType.PreRollReq == type)
                {
                    BelvaTra.Log.LogUtils.Error("Advertise",  "前贴片广告信息："+ s ,2);
                }
                else
                {
                    BelvaTra.Log.LogUtils.Error("Advertise",  s ,2);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// From here down there is no try/catch, so an exception thrown by the logger reaches the
        /// caller.
        /// </summary>
        public static void LogOrderInfo(string sLog)
        {
            BelvaTra.Log.LogUtils.Log("OrderInfo", sLog, 2);
        }        
        public static void LogOrderError(string sLog)
        {
            BelvaTra.Log.LogUtils.Error("OrderInfo", sLog, 2);
        }
        
        public static void LogMatchAudioInfo(string sLog)
        {
            BelvaTra.Log.LogUtils.Log("MatchAudio", sLog, 2);
        }

        public static void LogMatchAudioError(string sLog)
        {
            BelvaTra.Log.LogUtils.Error("MatchAudio", sLog, 2);
        }


    }
}
