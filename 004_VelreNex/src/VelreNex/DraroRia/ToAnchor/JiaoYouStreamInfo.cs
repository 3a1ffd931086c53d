/*
 * Holds one stream entry, made of a user id, a nickname and a stream name, and encodes it as JCE
 * tags 0, 1 and 2. The properties wrap private backing fields that start as 0 and String.Empty, so
 * a decoded entry that lacks any tag keeps those values instead of null. Display renders the same
 * three values, each labelled with its property name, through JceDisplayer.
 */
using Wup.Jce;
using System;
using System.Text;

namespace VelreNex.DraroRia.ToAnchor
{
    /// <summary>
    /// 游戏恋爱流信息.
    /// </summary>
    public sealed class JiaoYouStreamInfo : JceStruct
    {
        private long _lUid = 0L;
        private string _sNick = String.Empty;
        private string _sStream = String.Empty;
        public JiaoYouStreamInfo()
        {
        }

        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }

        public string sNick
        {
            get
            {
                return _sNick;
            }
            set
            {
                _sNick = value;
            }
        }

        public string sStream
        {
            get
            {
                return _sStream;
            }
            set
            {
                _sStream = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1, true);
            _os.Write(sStream, 2, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The casts around each Read leave the values unchanged. Each call passes the current
            // property value as the fallback for a missing tag.
            lUid = (long)_is.Read((long)lUid, 0, false);
            sNick = (string)_is.Read((string)sNick, 1, false);
            sStream = (string)_is.Read((string)sStream, 2, false);
        }

        /// <summary>
        /// Display is for readable output only and does not affect the wire format produced by
        /// WriteTo.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNick, "sNick");
            _ds.Display(sStream, "sStream");
        }
    }
}
