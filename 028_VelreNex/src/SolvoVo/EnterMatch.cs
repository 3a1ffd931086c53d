/*
 * Holds a last game id at tag 0 and a name at tag 1. This is the reverse of their declaration
 * order, and the encoded data follows the tag numbers, not the property order.
 */
using System;
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class EnterMatch : JceStruct
    {
        public string GameName { get; set; } = "赛事直播";
        public Int32 iLastGameId { get; set; }

        // 实现自己的ReadFrom方法，请勿修改
        public override void ReadFrom(JceInputStream _is)
        {
            iLastGameId = _is.Read(iLastGameId, 0, false);
            GameName = _is.Read(GameName, 1, false);
        }

        // 实现自己的WriteTo方法，请勿修改
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iLastGameId, 0);
            _os.Write(GameName, 1);
        }
    }
}
