/*
 * Carries the timed-box response: a title, a subtitle and the list of timed boxes, mapped to Jce
 * tags 0, 1 and 2 in that order for writing, reading and display.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 定时宝箱的返回
    /// </summary>
    public sealed class LiveBoxRevenueTimingBoxModule : JceStruct
    {
        public string sTitle
        {
            get { return _sTitle; }
            set { _sTitle = value; }
        }

        public string sSubTitle
        {
            get { return _sSubTitle; }
            set { _sSubTitle = value; }
        }

        /// <summary>
        /// Holds LiveBoxInfo entries. It has no initializer, so it is null until assigned or read,
        /// while the two strings default to empty.
        /// </summary>
        public List<LiveBoxInfo> vTimingBox { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTitle, 0, true);
            _os.Write(sSubTitle, 1, true);
            _os.Write(vTimingBox, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sTitle = _is.Read(sTitle, 0, false);
            sSubTitle = _is.Read(sSubTitle, 1, false);
            // Cast back from the object that the list read returns.
            vTimingBox = (List<LiveBoxInfo>)_is.Read(vTimingBox, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sTitle, "sTitle");
            _ds.Display(sSubTitle, "sSubTitle");
            _ds.Display(vTimingBox, "vTimingBox");
        }

        private string _sTitle = "";
        private string _sSubTitle = "";
    }
}
