/*
 * One stream option on one CDN line, pairing a MultiStreamInfo with that line's StreamInfo;
 * GetStreamLine leaves vLineBitrate null.
 */
using ZENTERIX;
using System.Collections.Generic;

namespace Zenterix.HomePageEx2.Model
{
    public class VideoStreamItem
    {
        public int LineIndex { get; set; }
        public int LiveRate { get; set; }
        public MultiStreamInfo MultiStreamInfo { get; set; }
        public StreamInfo StreamInfo { get; set; }
        public List<int> vLineBitrate { get; set; }
    }
}
