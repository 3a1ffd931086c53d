/*
 * Carries one viewer's award entry for a live room (two ids, nickname, logo, award name and a
 * nested OnTVBarrage) through the Jce wire format. WriteTo puts each field under tags 0 to 5.
 * ReadFrom reads the same tags back, and Display prints the fields in that order into the given
 * StringBuilder.
 */
using System;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    ///
    /// 直播间-贡献榜开启
    ///
    public sealed class OnTVUserAwardInfo : JceStruct
    {
        public long lUid { get { return _lUid; } set { _lUid = value; } }
        private long _lUid = 0L;

        public long lYYid { get { return _lYYid; } set { _lYYid = value; } }
        private long _lYYid = 0L;

        public String sNickName { get { return _sNickName; } set { _sNickName = value; } }
        private String _sNickName = "";

        public String sLogo { get { return _sLogo; } set { _sLogo = value; } }
        private String _sLogo = "";

        public String sAwardName { get { return _sAwardName; } set { _sAwardName = value; } }
        private String _sAwardName = "";

        /// <summary>
        /// This auto-property has no initializer. The string fields start as empty strings, but
        /// this one is null until it is assigned or read.
        /// </summary>
        public OnTVBarrage tBarrage { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tag numbers, not statement order, identify each field on the wire. Keep them in step
            // with ReadFrom, because a tag renumbered on one side only stops that field from
            // round-tripping.
            _os.Write(lUid, 0);
            _os.Write(lYYid, 1);
            _os.Write(sNickName, 2, true);
            _os.Write(sLogo, 3, true);
            _os.Write(sAwardName, 4, true);
            _os.Write((JceStruct)tBarrage, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each field is read as optional (false), with its current value passed in. A stream
            // that lacks a tag leaves that property as it was.
            lUid = _is.Read(lUid, 0, false);
            lYYid = _is.Read(lYYid, 1, false);
            sNickName = _is.Read(sNickName, 2, false);
            sLogo = _is.Read(sLogo, 3, false);
            sAwardName = _is.Read(sAwardName, 4, false);
            tBarrage = (OnTVBarrage)_is.Read<OnTVBarrage>(tBarrage, 5, false);
        }

        /// <summary>
        /// Display lists the properties in tag order under their own names.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.lYYid, "lYYid");
            _ds.Display(this.sNickName, "sNickName");
            _ds.Display(this.sLogo, "sLogo");
            _ds.Display(this.sAwardName, "sAwardName");
            _ds.Display(this.tBarrage, "tBarrage");
        }
    }
}
