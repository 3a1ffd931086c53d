using System.Collections.ObjectModel;
using BelvaTra;
using ZENTERIX;
using Zenterix.PlayerModel.Model;

namespace Zenterix.WatchPageEx.ViewModel
{
    /// <summary>
    /// The player's log lines and the lines and streams a living notice offers.
    /// </summary>
    internal static class PlayerUnityHelper
    {
        public static void ErrorLog(string s)
        {
            LogHelper.LogError("[player] " + s);
        }

        public static void InfoLog(string s)
        {
            LogHelper.LogInfo("[player] " + s);
        }

        /// <summary>
        /// One line per CDN stream of the notice, each holding the notice's bit rates (H.265 ones
        /// only when the player supports it). A rate at or above the login limit is not enabled
        /// for a viewer who is not logged in. The selected line is the one holding liveBitRate,
        /// else the first.
        /// </summary>
        public static (LineItem, ObservableCollection<LineItem>) GetStreamLine(BeginLiveNotice tNotice, int liveBitRate, bool bSupportH265, int maxRateWithoutLogin)
        {
            var lines = new ObservableCollection<LineItem>();
            LineItem select = null;
            if (tNotice?.vStreamInfo == null)
                return (null, lines);

            foreach (var stream in tNotice.vStreamInfo)
            {
                var line = new LineItem { sCdnType = stream.sCdnType, LineIndex = stream.iLineIndex, LineName = stream.sCdnType };
                foreach (var multi in tNotice.vMultiStreamInfo ?? new System.Collections.Generic.List<MultiStreamInfo>())
                {
                    if (multi.iCodecType == 1 && !bSupportH265)
                        continue;
                    line.vStreamItems.Add(new StreamItem
                    {
                        LineIndex = stream.iLineIndex,
                        LiveRate = multi.iBitRate,
                        sDisplayName = multi.sDisplayName,
                        MultiStreamInfo = multi,
                        StreamInfo = stream,
                        bEnabled = FXService.Instance.bLogined || maxRateWithoutLogin <= 0 || multi.iBitRate < maxRateWithoutLogin,
                    });
                }
                if (line.vStreamItems.Count == 0)
                    continue;
                lines.Add(line);
                if (select == null && (liveBitRate <= 0 || line.vStreamItems.Count > 0))
                    select = line;
            }
            return (select, lines);
        }
    }
}
