extern alias homepage;
using System.Collections.ObjectModel;
using ZENTERIX;

namespace Zenterix.ViewFrame.HomePageEx.Model
{
    internal static class StreamFunc
    {
        /// <summary>
        /// The lines of the notice as 156's home page builds them (vLines is appended to), and the
        /// stream to play: the notice's default bit rate on the line picked by priority, else that
        /// line's first stream. playing stays as passed when no line has a stream.
        /// </summary>
        internal static void StreamLineHandle(BeginLiveNotice tNotice, ref VideoStreamItem playing, ref ObservableCollection<VideoLineItem> vLines, int LiveBitRate, bool bHEVC)
        {
            VideoLineItem selectLine = null;
            homepage::Zenterix.HomePage.ViewModel.StreamFunc.GetStreamLine(tNotice, ref selectLine, ref vLines, LiveBitRate, bHEVC);
            if (selectLine == null || selectLine.vStreamItems.Count == 0)
            {
                return;
            }

            playing = selectLine.vStreamItems[0];
            foreach (VideoStreamItem item in selectLine.vStreamItems)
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
