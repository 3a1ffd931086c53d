/*
 * Caches the gift list fetched through a ReqPropList message and serves lookups from it. An
 * AutoResetEvent acts as a one-at-a-time gate that waits up to three seconds. The list overload
 * fills the cache on first use and converts entries into GiftConfig copies with scaled prices,
 * while the id overload only reads whatever cache is already there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CMD.CmdLive;

namespace Zenterix.WatchFrame.MiniProgram.Api.Util
{
    class GiftConfigManager
    {
        internal class GiftConfig
        {
            /// <summary>
            /// One hasher, shared through the static field by all GiftConfig instances.
            /// </summary>
            private static readonly Md5String _md5String = new Md5String();

            public int giftId { get; set; }
            public string giftName { get; set; }
            public string giftLogo { get; set; }
            public string giftGif { get; set; }
            public double giftPriceZenterix { get; set; }
            public int giftPriceGreenBean { get; set; }
            public int giftPriceWhiteBean { get; set; }

            /// <summary>
            /// Copies fields one for one except the price, which is multiplied by 0.01, so a source
            /// value of 1000 becomes 10.0. The extUuid argument is not read.
            /// </summary>
            public static GiftConfig FromOriginalConfig(ReqPropList.GiftConfig giftConfig, string extUuid)
            {
                return new GiftConfig
                {
                    giftId = giftConfig.giftId,
                    giftName = giftConfig.giftName,
                    giftLogo = giftConfig.giftLogo,
                    giftGif = giftConfig.giftGif,
                    giftPriceZenterix = giftConfig.giftPriceZenterix * 0.01,
                    giftPriceGreenBean = giftConfig.giftPriceGreenBean,
                    giftPriceWhiteBean = giftConfig.giftPriceWhiteBean,
                };
            }

            private static string GetGiftMd5Id(int giftId, string extUuid)
            {
                // The hash input is extUuid followed by the id, so "abc" and 42 give "abc42".
                return _md5String.GetMd5String($"{extUuid}{giftId}", 16);
            }

            // 但我们沿袭GiftConfig的组合数据类型且通过这个函数判断GiftId=giftMd5Id本质上还是giftId==giftId.
            public static bool IsSameGiftConfig(ReqPropList.GiftConfig giftConfig, int giftMd5Id, string extUuid)
            {
                // Compares giftId with the given int directly; extUuid plays no part.
                return giftConfig.giftId == giftMd5Id;
            }
        }

        /// <summary>
        /// Created signaled, so the first WaitOne passes at once and resets it. Every path that
        /// passes must Set it again, or later callers wait out the timeout.
        /// </summary>
        private readonly AutoResetEvent _giftCountQueryEvent = new AutoResetEvent(true);
        private readonly TimeSpan _timeOut = TimeSpan.FromSeconds(3);
        private List<ReqPropList.GiftConfig> _mGiftConfigCache;

        public ReqPropList.GiftConfig GetGiftConfig(int giftId, string extUuid)
        {
            // Returns null on timeout, and also when the cache has not been filled yet or holds no
            // match.
            if (!_giftCountQueryEvent.WaitOne(_timeOut))
            {
                return null;
            }

            var result = _mGiftConfigCache?.Where(giftConfig => GiftConfig.IsSameGiftConfig(giftConfig, giftId, extUuid)).FirstOrDefault();

            _giftCountQueryEvent.Set();
            return result;
        }

        public void GetGiftConfig(string extUuid, Action<List<GiftConfig>> act)
        {
            if (!_giftCountQueryEvent.WaitOne(_timeOut))
            {
                act?.Invoke(null);
                return;
            }

            // The gate is released before the callback runs, so a callback that calls back into
            // this class does not block on it.
            if (_mGiftConfigCache != null)
            {
                var cachedList = GetGiftConfigList(extUuid);
                _giftCountQueryEvent.Set();
                act?.Invoke(cachedList);
                return;
            }

            try
            {
                // The reply callback stores the list and answers the caller. Calls made before the
                // reply arrives still find the cache null and post their own request. If propList
                // is null, Select throws ArgumentNullException in GetGiftConfigList, which the
                // catch turns into a null result for the caller.
                CommImpl.Impl.PostMessage(new ReqPropList
                {
                    act = propList =>
                    {
                        _mGiftConfigCache = propList;

                        act?.Invoke(GetGiftConfigList(extUuid));
                    }
                });
            }
            finally
            {
                // The gate opens again once the request has been posted, so a missing reply
                // does not hold back later callers.
                _giftCountQueryEvent.Set();
            }
        }

        private List<GiftConfig> GetGiftConfigList(string extUuid)
        {
            try
            {
                return _mGiftConfigCache.Select(giftConfig => GiftConfig.FromOriginalConfig(giftConfig, extUuid)).ToList();
            }
            catch
            {
                return null;
            }
        }
    }
}
