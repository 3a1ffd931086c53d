/*
 * Holds one game entry from a package-based selection result: an integer game id and two strings
 * on JCE tags 0 to 2. WriteTo, ReadFrom and Display visit the fields in the same tag order. A peer
 * decoding this struct has to use the same tag numbers.
 */
using System.Text;
using Wup.Jce;

namespace GameRecommend
{
    // struct
    public sealed class SelectGameByPackageDetailRsp : global::Wup.Jce.JceStruct
    {
        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private int _gameId = default(int);

        public global::System.Int32 gameId
        {
            get
            {
                return this._gameId;
            }
            set
            {
                this._gameId = value;
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so an instance that was never set or decoded
        /// holds an empty value.
        /// </summary>
        private string _adrBundleId = "";

        public global::System.String adrBundleId
        {
            get
            {
                return this._adrBundleId;
            }
            set
            {
                this._adrBundleId = value;
            }
        }

        private string _actName = "";

        public global::System.String actName
        {
            get
            {
                return this._actName;
            }
            set
            {
                this._actName = value;
            }
        }
#region Serializer


        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.gameId, 0);
            _os.Write(this.adrBundleId, 1, true);
            _os.Write(this.actName, 2, true);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            // Each read passes the current value as the fallback and false as the third argument,
            // which marks the tag optional in JCE. A missing tag therefore leaves the field's
            // existing value in place.
            this.gameId = _is.Read(this.gameId, 0, false);
            this.adrBundleId = _is.Read(this.adrBundleId, 1, false);
            this.actName = _is.Read(this.actName, 2, false);
        }


        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer d = new global::Wup.Jce.JceDisplayer(_os, _level);
            d.Display(this.gameId, "gameId");
            d.Display(this.adrBundleId, "adrBundleId");
            d.Display(this.actName, "actName");
        }


#endregion
    }

}
