/*
 * Holds a presenter's id, level and experience, and serializes them under Jce tags 0, 1 and 2.
 * PresenterLevelProgressRsp carries it as its tag 0 member.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 主播等级基本信息
    /// </summary>
    public sealed class PresenterLevelBase : JceStruct
    {
        // 主播ID
        public long lPid
        {
            get => _lPid;
            set { _lPid = value; }
        }
        long _lPid = 0;

        // 当前等级
        public int iLevel
        {
            get => _iLevel;
            set { _iLevel = value; }
        }
        int _iLevel = 0;

        // 最新获取的经验
        public long lExp
        {
            get => _lExp;
            set { _lExp = value; }
        }
        long _lExp = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(iLevel, 1);
            _os.Write(lExp, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The three reads mirror the tags in WriteTo. Because none is required, partial input
            // leaves the unread fields at their earlier values.
            lPid = _is.Read(lPid, 0, false);
            iLevel = _is.Read(iLevel, 1, false);
            lExp = _is.Read(lExp, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(iLevel, "iLevel");
            _ds.Display(lExp, "lExp");
        }
    }

}
