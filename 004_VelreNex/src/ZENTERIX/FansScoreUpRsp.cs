/*
 * Carries the reply to a fan score-up query: a list of FansScoreUpItem entries, a badge name and
 * lPid, under tags 0, 1 and 2. WriteTo, ReadFrom and Display go through the fields in the same
 * order, and the list entries are written as nested Jce structs.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class FansScoreUpRsp : JceStruct
    {
        private string _sBadgeName = "";
        private long _lPid = 0L;

        /// <summary>
        /// Unlike the string and long fields, vItem starts null, so code reading it before an
        /// assignment or a ReadFrom must allow for null.
        /// </summary>
        public List<FansScoreUpItem> vItem { get; set; }
        public string sBadgeName { get => _sBadgeName; set => _sBadgeName = value; }
        public long lPid { get => _lPid; set => _lPid = value; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vItem, 0);
            _os.Write(sBadgeName, 1, true);
            _os.Write(lPid, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vItem = _is.Read<List<FansScoreUpItem>>(vItem, 0, false);
            sBadgeName = _is.Read(sBadgeName, 1, false);
            lPid = _is.Read(lPid, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vItem, "vItem");
            _ds.Display(this.sBadgeName, "sBadgeName");
            _ds.Display(this.lPid, "lPid");
        }
    }
}
