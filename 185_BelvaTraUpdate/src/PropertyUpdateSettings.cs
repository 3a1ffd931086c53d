/*
 * Holds updater settings in protected auto-properties and exposes them through the IUpdateSettings
 * getters, so only a subclass can assign the values, and the update steps read them back
 * unchanged.
 */
using BelvaTra.Update.Setting;
using System;

namespace BelvaTra.Update
{
    /// <summary>
    /// 更新器配置属性
    /// </summary>
    public class PropertyUpdateSettings : IUpdateSettings
    {
        protected string ClientVersion
        {
            get;
            set;
        }

        protected string UpdateHost
        {
            get;
            set;
        }

        /// <summary>
        /// CreateSingletonEventTask reads this as milliseconds when it waits for the per-component
        /// event. Left unset it is 0, so an event held by another update fails at once.
        /// </summary>
        protected int UpdateTimeout
        {
            get;
            set;
        }


        protected TimeSpan UpdateInterval
        {
            get;
            set;
        }


        protected int HistoryVersionLimit
        {
            get;
            set;
        }

        public string GetClientVersion() => ClientVersion;

        public string GetUpdateHost() => UpdateHost;

        public int GetUpdateTimeout() => UpdateTimeout;

        public TimeSpan GetUpdateInterval() => UpdateInterval;

        public int GetHistoryVersionLimit() => HistoryVersionLimit;
    }
}
