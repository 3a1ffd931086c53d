/*
 * Carries a ranking reply that pairs a channel ID at tag 0 with a list of ShoppingRankItem entries
 * at tag 1. ReadFrom reads back the same two tags, and Display prints both.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// 日/周/总购物榜 应答包
    /// </summary>
    public sealed class ShoppingRankList : JceStruct
    {
        private Int64 _lPid = 0;

        /// <summary>
        /// 频道id
        /// </summary>
        public Int64 lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        /// <summary>
        /// Has no initializer and stays null until assigned or read; entries keep the order they
        /// were put in, and nothing here sorts them by iRank.
        /// </summary>
        public List<ShoppingRankItem> vRankItem { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_lPid, 0);
            _os.Write(vRankItem, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            _lPid = _is.Read(_lPid, 0, false);
            vRankItem = (List<ShoppingRankItem>)_is.Read(vRankItem, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_lPid, "lPid");
            _ds.Display(vRankItem, "vRankItem");
        }
    }
}
