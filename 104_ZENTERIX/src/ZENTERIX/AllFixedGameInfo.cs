/*
 * Carries an MD5 string together with a map from game id to GameFixInfo, and moves both through
 * the Jce format. WriteTo writes sMd5 under tag 0 and the map under tag 1, ReadFrom reads the same
 * two tags back, and Display prints both by name.
 */
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 往期全量固定收费娱乐的信息
    /// </summary>
    public sealed class AllFixedGameInfo : JceStruct
    {
        public AllFixedGameInfo()
        {
        }

        /// <summary>
        /// 往期固定收费游戏信息的MD5
        /// </summary>
        private string _sMd5 = "";
        public string sMd5
        {
            get { return _sMd5; }
            set { _sMd5 = value; }
        }
        /// <summary>
        /// 往期固定收费游戏直播信息  key 为gameId(为-1时，为默认下发的其它类型的游戏)
        /// </summary>
        public Dictionary<int, GameFixInfo> mpFixedGameInfo
        {
            // Null on a new instance until it is assigned or filled by ReadFrom. A key of -1 is an
            // ordinary int key as far as this struct is concerned.
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMd5, 0, true);
            // The cast to IDictionary binds the dictionary overload of Write for tag 1.
            _os.Write((IDictionary)this.mpFixedGameInfo, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMd5 = _is.Read(this.sMd5, 0, false);
            // The value read is cast back to Dictionary<int, GameFixInfo>. The value passed in is
            // null unless the property was set first.
            this.mpFixedGameInfo = (Dictionary<int, GameFixInfo>)_is.Read(this.mpFixedGameInfo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMd5, "sMd5");
            _ds.Display(this.mpFixedGameInfo, "mpFixedGameInfo");
        }
    }
}
