/*
 * Carries a string sMd5 and a map from int keys to GameFixInfo records, serialized under Jce tags
 * 0 and 1. WriteTo and ReadFrom use the same two tags, ReadFrom treats both as optional, and
 * Display prints them by name. The map starts null and stays null after reading if tag 1 is
 * absent.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class AllFixedGameInfo : JceStruct
    {
        private string _sMd5 = "";

        public string sMd5
        {
            get { return _sMd5; }
            set { _sMd5 = value; }
        }

        public Dictionary<int, GameFixInfo> mpFixedGameInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMd5, 0, true);
            _os.Write((System.Collections.IDictionary)this.mpFixedGameInfo, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMd5 = _is.Read(this.sMd5, 0, false);
            this.mpFixedGameInfo = (Dictionary<int, GameFixInfo>)_is.Read(this.mpFixedGameInfo, 1, false);
        }

        /// <summary>
        /// 显示这个对象
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMd5, "sMd5");
            _ds.Display(this.mpFixedGameInfo, "mpFixedGameInfo");
        }

    }
}
