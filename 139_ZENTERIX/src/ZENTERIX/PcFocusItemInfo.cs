using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Focus item: a resource position, the id to jump to and a game id.
    /// </summary>
    public sealed class PcFocusItemInfo : JceStruct
    {
        private int _iPos = 0;
        //对应资源位上的Id， 运营可控
        public int iPos { get { return _iPos; } set { _iPos = value; } }

        private long _lId = 0;
        //根据type，跳转id, 如房间id，活动id
        public long lId { get { return _lId; } set { _lId = value; } }

        private int _iGameId = 0;
        //GameId
        public int iGameId { get { return _iGameId; } set { _iGameId = value; } }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tag 1 is never written or read in this type; lId sits at tag 2 and iGameId at tag 3,
            // so these numbers must stay as they are to match the other side of the exchange.
            _os.Write(iPos, 0);
            _os.Write(lId, 2);
            _os.Write(iGameId, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Tags here must mirror WriteTo exactly: 0, then 2, then 3, with nothing at 1.
            iPos = _is.Read(iPos, 0, false);
            lId = _is.Read(lId, 2, false);
            iGameId = _is.Read(iGameId, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(iPos, "iPos");
            d.Display(lId, "lId");
            d.Display(iGameId, "iGameId");
        }
    }
}
