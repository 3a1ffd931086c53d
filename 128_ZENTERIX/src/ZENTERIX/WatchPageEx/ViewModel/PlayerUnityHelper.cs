using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BelvaTra;
using ZENTERIX;
using Zenterix.PlayerModel.Model;

namespace Zenterix.WatchPageEx.ViewModel
{
    /// <summary>
    /// The player's log lines and the lines and streams a living notice offers (the rules of
    /// 168's FuncUnity, for this page's LineItem and StreamItem).
    /// </summary>
    internal static class PlayerUnityHelper
    {
        private static readonly Random _random = new Random();

        public static void ErrorLog(string s)
        {
            LogHelper.LogError("[player] " + s);
        }

        public static void InfoLog(string s)
        {
            LogHelper.LogInfo("[player] " + s);
        }

        /// <summary>
        /// One line per CDN stream of the notice (OLD_YY lines and lines with priority -1 are not
        /// offered), each holding the notice's bit rates; an HEVC notice drops its zero-rate entry
        /// when the player cannot play H.265. A rate at or above the login limit is not enabled for
        /// a viewer who is not logged in. The selected line is drawn by the lines' PC priorities.
        /// </summary>
        public static (LineItem, ObservableCollection<LineItem>) GetStreamLine(BeginLiveNotice tNotice, int liveBitRate, bool bSupportH265, int maxRateWithoutLogin)
        {
            var lines = new ObservableCollection<LineItem>();
            if (tNotice?.vStreamInfo == null)
                return (null, lines);

            // Codec types 4, 1 and 6 mark an HEVC notice.
            bool bHevcStream = tNotice.iCodecType == 4 || tNotice.iCodecType == 1 || tNotice.iCodecType == 6;
            var weights = new List<(LineItem, int)>();
            foreach (var stream in tNotice.vStreamInfo)
            {
                if (stream.sCdnType == "OLD_YY" || stream.iPCPriorityRate == -1)
                    continue;

                var line = new LineItem
                {
                    sCdnType = stream.sCdnType,
                    LineIndex = stream.iLineIndex,
                    LineName = string.Format("线路{0}：", stream.iLineIndex),
                };
                foreach (var multi in tNotice.vMultiStreamInfo ?? new List<MultiStreamInfo>())
                {
                    if (bHevcStream && !bSupportH265 && multi.iBitRate == 0)
                        continue;
                    line.vStreamItems.Add(new StreamItem
                    {
                        sCheckTag = stream.sCdnType + "_" + multi.iBitRate,
                        LineIndex = stream.iLineIndex,
                        LiveRate = liveBitRate,
                        sDisplayName = multi.sDisplayName,
                        MultiStreamInfo = multi,
                        StreamInfo = stream,
                        bEnabled = FXService.Instance.bLogined || maxRateWithoutLogin <= 0 || multi.iBitRate < maxRateWithoutLogin,
                    });
                }
                lines.Add(line);
                // -999 counts as no weight, like 0.
                weights.Add((line, stream.iPCPriorityRate == -999 ? 0 : Math.Abs(stream.iPCPriorityRate)));
            }
            return (SelectLine(weights), lines);
        }

        /// <summary>
        /// A line drawn with the chance of its weight; with no weights, one of the lines evenly.
        /// </summary>
        private static LineItem SelectLine(List<(LineItem line, int weight)> weights)
        {
            if (weights.Count == 0)
                return null;

            int total = 0;
            foreach (var w in weights)
                total += w.weight;

            lock (_random)
            {
                if (total <= 0)
                    return weights[_random.Next(weights.Count)].line;

                int pick = _random.Next(total);
                foreach (var w in weights)
                {
                    if (pick < w.weight)
                        return w.line;
                    pick -= w.weight;
                }
            }
            return weights[0].line;
        }
    }
}
