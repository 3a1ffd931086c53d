/*
 * Holds a dictionary from 32-bit integer keys to GuildVipCfgElem values. It is written and read as
 * a single map under tag 0, and Display prints it with both the key and value types given.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GuildVipCfg : JceStruct
    {
        /// <summary>
        /// Null on a new object until it is assigned or read. Dictionary rules keep the keys
        /// unique.
        /// </summary>
        public System.Collections.Generic.Dictionary<System.Int32, ZENTERIX.GuildVipCfgElem> mVip2Cfgs { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(mVip2Cfgs, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            mVip2Cfgs = (System.Collections.Generic.Dictionary<System.Int32, ZENTERIX.GuildVipCfgElem>) _is.Read<System.Collections.Generic.Dictionary<System.Int32, ZENTERIX.GuildVipCfgElem>>(mVip2Cfgs, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<System.Int32, ZENTERIX.GuildVipCfgElem>(mVip2Cfgs, "mVip2Cfgs");
        }
    }
}
