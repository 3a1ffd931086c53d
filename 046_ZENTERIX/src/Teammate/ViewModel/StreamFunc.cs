using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using ZENTERIX;

namespace Zenterix.Teammate.ViewModel
{
    /// <summary>
    /// One quality of one CDN line of a live room.
    /// </summary>
    class StreamItem : ObservableObject
    {
        public ZENTERIX.StreamInfo StreamInfo { get; set; }
        public MultiStreamInfo MultiStreamInfo { get; set; }
    }

    class LineItem : ObservableObject
    {
        public string sCdnType { get; set; } = "";
        public int LineIndex { get; set; }
        public ObservableCollection<StreamItem> vStreamItems { get; set; } = new ObservableCollection<StreamItem>();
    }

    static class StreamFunc
    {
        /// <summary>
        /// Fills vLines with the usable CDN lines (not OLD_YY, priority not below 0), each with one item per
        /// quality, and sets playing to the notice's default bit rate of the line of highest priority, else to its
        /// first quality. Without bHEVC every quality is played as H.264 (iHEVCBitRate -1).
        /// </summary>
        public static void StreamLineHandle(BeginLiveNotice tNotice, ref StreamItem playing, ref ObservableCollection<LineItem> vLines, int LiveBitRate, bool bHEVC)
        {
            if (tNotice == null || tNotice.vStreamInfo == null || tNotice.vMultiStreamInfo == null)
            {
                return;
            }
            LineItem best = null;
            int iBestPriority = -1;
            foreach (var cdnStream in tNotice.vStreamInfo)
            {
                if (cdnStream.sCdnType == "OLD_YY" || cdnStream.iPCPriorityRate < 0)
                {
                    continue;
                }
                LineItem line = new LineItem { sCdnType = cdnStream.sCdnType, LineIndex = cdnStream.iLineIndex };
                foreach (var multiStream in tNotice.vMultiStreamInfo)
                {
                    if (!bHEVC || cdnStream.iIsHEVCSupport != 1)
                    {
                        multiStream.iHEVCBitRate = -1;
                    }
                    line.vStreamItems.Add(new StreamItem { StreamInfo = cdnStream, MultiStreamInfo = multiStream });
                }
                vLines.Add(line);
                if (line.vStreamItems.Count > 0 && cdnStream.iPCPriorityRate > iBestPriority)
                {
                    best = line;
                    iBestPriority = cdnStream.iPCPriorityRate;
                }
            }
            if (best == null)
            {
                return;
            }
            playing = best.vStreamItems[0];
            foreach (var item in best.vStreamItems)
            {
                if (item.MultiStreamInfo.iBitRate == tNotice.iPCDefaultBitRate)
                {
                    playing = item;
                    break;
                }
            }
        }
    }
}
