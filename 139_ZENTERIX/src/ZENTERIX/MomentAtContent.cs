using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Mention inside a moment's text: the mentioned user's id and nick, plus the positions in
    /// iBegin and iEnd.
    /// </summary>
    public sealed class MomentAtContent : JceStruct{
        public MomentAtContent(){
        }
        private long _lAtUid;
        private string _sAtNick = "";
        private int _iBegin;
        private int _iEnd;
        public long lAtUid {
            get{
                return _lAtUid;
            } set{
                _lAtUid = value;
            }
        }
        public string sAtNick {
            get{
                return _sAtNick;
            } set{
                _sAtNick = value;
            }
        }
        public int iBegin {
            get{
                return _iBegin;
            } set{
                _iBegin = value;
            }
        }
        public int iEnd {
            get{
                return _iEnd;
            } set{
                _iEnd = value;
            }
        }
        /// <summary>
        /// lAtUid is written as a long on tag 0, so a reader that treats tag 0 as an int would not
        /// match it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os){
            _os.Write(lAtUid, 0);
            _os.Write(sAtNick, 1, true);
            _os.Write(iBegin, 2);
            _os.Write(iEnd, 3);
        }
        /// <summary>
        /// All four tags are optional on read, so a record without iBegin or iEnd keeps 0 for them.
        /// </summary>
        public override void ReadFrom(JceInputStream _is){
            lAtUid = _is.Read(lAtUid, 0, false);
            sAtNick = _is.Read(sAtNick, 1, false);
            iBegin = _is.Read(iBegin, 2, false);
            iEnd = _is.Read(iEnd, 3, false);
        }
        public override void Display(StringBuilder _os, int _level){
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lAtUid, "lAtUid");
            _ds.Display(sAtNick, "sAtNick");
            _ds.Display(iBegin, "iBegin");
            _ds.Display(iEnd, "iEnd");
        }
    }
}
