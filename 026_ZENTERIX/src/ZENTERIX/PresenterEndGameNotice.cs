/*
 * Notice that a presenter's in-room game has ended, carrying the game id, session unit id, result
 * code and the starter's id. The four fields travel under Jce tags 0 to 3 in both WriteTo and
 * ReadFrom, and Display prints them in that order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class PresenterEndGameNotice : JceStruct
    {
        ///
        /// 游戏ID 100表示捕鱼， 如果有新的游戏，递增
        ///
        public int iGameId { get; set; }

        ///
        /// 游戏子场次ID， 如果多次进入又退出，每次进入都递增子场次
        ///
        public int iGameUnitId { get; set; }

        ///
        /// 0表示被迫结束， 1表示结束游戏
        ///
        public int iGameResult { get; set; }

        ///
        /// 开启者的ID
        ///
        public long lPid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iGameId, 0);
            _os.Write(iGameUnitId, 1);
            _os.Write(iGameResult, 2);
            _os.Write(lPid, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iGameId = _is.Read(iGameId, 0, false);
            iGameUnitId = _is.Read(iGameUnitId, 1, false);
            // All four are plain auto-properties that start at 0, and the reads are optional. A
            // missing iGameResult tag therefore reads as 0, the same value the comment assigns to
            // a forced end.
            iGameResult = _is.Read(iGameResult, 2, false);
            lPid = _is.Read(lPid, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.iGameUnitId, "iGameUnitId");
            _ds.Display(this.iGameResult, "iGameResult");
            _ds.Display(this.lPid, "lPid");
        }
    }
}
