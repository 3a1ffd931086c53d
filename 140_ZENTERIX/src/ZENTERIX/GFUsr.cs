/*
 * Describes a user as a JCE struct with a numeric uid, a nickname, an avatar, an id string, and
 * two nested structs for the address and GFWinInfo. WriteTo writes tags 0 to 5 in order and embeds
 * each nested struct's own encoding at tags 4 and 5. ReadFrom decodes the same tags and casts the
 * nested results back to their types. Display prints all six fields, recursing into the nested
 * structs.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GFUsr : JceStruct
    {
        private long _lUid;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        private string _sNick = "";
        public string sNick
        {
            get { return _sNick; }
            set { _sNick = value; }
        }
        private string _sAvatar = "";
        public string sAvatar
        {
            get { return _sAvatar; }
            set { _sAvatar = value; }
        }
        private string _sZenterixId = "";
        public string sZenterixId
        {
            get { return _sZenterixId; }
            set { _sZenterixId = value; }
        }
        /// <summary>
        /// default! leaves both nested properties null at runtime, because the ! only silences the
        /// nullable warning, so callers must assign them when the nested data is wanted.
        /// </summary>
        public GFAddress tGFAddress { get; set; } = default!;
        public GFWinInfo tGFWinInfo { get; set; } = default!;
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1, true);
            _os.Write(sAvatar, 2, true);
            _os.Write(sZenterixId, 3, true);
            // The nested structs sit after the scalar fields at tags 4 and 5, and the matching
            // reads must use the same numbers.
            _os.Write(tGFAddress, 4);
            _os.Write(tGFWinInfo, 5);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            sAvatar = _is.Read(sAvatar, 2, false);
            sZenterixId = _is.Read(sZenterixId, 3, false);
            // The current instance is passed to Read, and the result comes back as a base type,
            // which is why the cast to GFAddress is needed.
            tGFAddress = (GFAddress) _is.Read(tGFAddress, 4, false);
            tGFWinInfo = (GFWinInfo) _is.Read(tGFWinInfo, 5, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNick, "sNick");
            _ds.Display(sAvatar, "sAvatar");
            _ds.Display(sZenterixId, "sZenterixId");
            _ds.Display(tGFAddress, "tGFAddress");
            _ds.Display(tGFWinInfo, "tGFWinInfo");
        }
    }
}
