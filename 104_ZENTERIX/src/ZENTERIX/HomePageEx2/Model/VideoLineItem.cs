/*
 * One CDN line and its stream options as built by StreamFunc.GetStreamLine; vStreamItems is null
 * until assigned.
 */
using System.Collections.Generic;
using ZENTERIX;

namespace Zenterix.HomePageEx2.Model
{
    class VideoLineItem
    {
        public string sCdnType { get; set; } = "";
        public int LineIndex { get; set; }
        public string LineName { get; set; } = "";
        public List<VideoStreamItem> vStreamItems { get; set; }
    }
}
