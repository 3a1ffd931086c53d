/*
 * Sealed stream entry holding a uid, a nickname and a stream name, serialized at tags 0 to 2.
 * UpdateStreamInfo carries a list of these entries. Display prints the three fields by name
 * through JceDisplayer at the caller's indent level.
 */
using System.Text;
using Wup.Jce;

namespace VelreNex.DraroRia.ToAnchor
{
    public sealed class JiaoYouStreamInfo : JceStruct
    {
        private long _lUid;
        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
            }
        }

        /// <summary>
        /// String backing fields start empty, so a fresh instance has non-null values to write at
        /// tags 1 and 2.
        /// </summary>
        private string _sNick = "";
        public string sNick
        {
            get
            {
                return this._sNick;
            }
            set
            {
                this._sNick = value;
            }
        }

        private string _sStream = "";
        public string sStream
        {
            get
            {
                return this._sStream;
            }
            set
            {
                this._sStream = value;
            }
        }

        /// <summary>
        /// Each tag pairs one field between writer and reader, so the order and tags here must
        /// match ReadFrom below.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1, false);
            _os.Write(sStream, 2, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            sStream = _is.Read(sStream, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(lUid, "lUid");
            d.Display(sNick, "sNick");
            d.Display(sStream, "sStream");
        }
    }
}
