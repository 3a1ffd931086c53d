/*
 * Bundles extra request context: ids, device and request strings, a request time, download details
 * and a tag pair, as twelve fields on tags 0 through 11. GameDlEventReportReq embeds it as its
 * extReq, so these tags are encoded inside that request's tag 11. WriteTo, ReadFrom and Display
 * list the fields in the same order. The numbers must stay matched with the peer's definition,
 * because renumbering a field moves it onto another field's slot.
 */
using System.Text;

using Wup.Jce;

namespace GameRelease
{
    // struct
    public sealed class ExtBaseReq : global::Wup.Jce.JceStruct
    {
        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private long _gameId = default(long);

        /// <summary>
        /// gameId is 64-bit here, while GameDlEventReportReq, GameEventReportReq and
        /// GameUpdatePushInfo hold gameId as a 32-bit int. Copying this value into those fields
        /// needs an explicit narrowing cast.
        /// </summary>
        public global::System.Int64 gameId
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

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private int _gameType = default(int);

        public global::System.Int32 gameType
        {
            get
            {
                return this._gameType;
            }
            set
            {
                this._gameType = value;
            }
        }

        /// <summary>
        /// Every string field here starts as an empty string, so an unset instance holds no null
        /// unless a caller assigns one.
        /// </summary>
        private string _oaid = "";

        public global::System.String oaid
        {
            get
            {
                return this._oaid;
            }
            set
            {
                this._oaid = value;
            }
        }

        private string _mid = "";

        public global::System.String mid
        {
            get
            {
                return this._mid;
            }
            set
            {
                this._mid = value;
            }
        }

        private string _customInfo = "";

        public global::System.String customInfo
        {
            get
            {
                return this._customInfo;
            }
            set
            {
                this._customInfo = value;
            }
        }

        private string _authInfo = "";

        public global::System.String authInfo
        {
            get
            {
                return this._authInfo;
            }
            set
            {
                this._authInfo = value;
            }
        }

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private long _reqTime = default(long);

        /// <summary>
        /// A plain 64-bit value; the code fixes no unit or clock for it, so the sender and receiver
        /// must agree on its meaning.
        /// </summary>
        public global::System.Int64 reqTime
        {
            get
            {
                return this._reqTime;
            }
            set
            {
                this._reqTime = value;
            }
        }

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private long _anchorId = default(long);

        public global::System.Int64 anchorId
        {
            get
            {
                return this._anchorId;
            }
            set
            {
                this._anchorId = value;
            }
        }

        private string _dlUrl = "";

        public global::System.String dlUrl
        {
            get
            {
                return this._dlUrl;
            }
            set
            {
                this._dlUrl = value;
            }
        }

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private int _dlFlag = default(int);

        public global::System.Int32 dlFlag
        {
            get
            {
                return this._dlFlag;
            }
            set
            {
                this._dlFlag = value;
            }
        }

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private int _tagType = default(int);

        public global::System.Int32 tagType
        {
            get
            {
                return this._tagType;
            }
            set
            {
                this._tagType = value;
            }
        }

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private long _tagId = default(long);

        public global::System.Int64 tagId
        {
            get
            {
                return this._tagId;
            }
            set
            {
                this._tagId = value;
            }
        }
#region Serializer


        /// <summary>
        /// Strings are written with true as a third argument and numbers without one. The tag
        /// sequence 0 to 11 has no gaps, unlike GameDlEventReportReq.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.gameId, 0);
            _os.Write(this.gameType, 1);
            _os.Write(this.oaid, 2, true);
            _os.Write(this.mid, 3, true);
            _os.Write(this.customInfo, 4, true);
            _os.Write(this.authInfo, 5, true);
            _os.Write(this.reqTime, 6);
            _os.Write(this.anchorId, 7);
            _os.Write(this.dlUrl, 8, true);
            _os.Write(this.dlFlag, 9);
            _os.Write(this.tagType, 10);
            _os.Write(this.tagId, 11);
        }

        /// <summary>
        /// Reads the same tags back. Any field whose tag is absent keeps its current value, so
        /// decoding a second time into a reused instance can carry old values over.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.gameId = _is.Read(this.gameId, 0, false);
            this.gameType = _is.Read(this.gameType, 1, false);
            this.oaid = _is.Read(this.oaid, 2, false);
            this.mid = _is.Read(this.mid, 3, false);
            this.customInfo = _is.Read(this.customInfo, 4, false);
            this.authInfo = _is.Read(this.authInfo, 5, false);
            this.reqTime = _is.Read(this.reqTime, 6, false);
            this.anchorId = _is.Read(this.anchorId, 7, false);
            this.dlUrl = _is.Read(this.dlUrl, 8, false);
            this.dlFlag = _is.Read(this.dlFlag, 9, false);
            this.tagType = _is.Read(this.tagType, 10, false);
            this.tagId = _is.Read(this.tagId, 11, false);
        }


        /// <summary>
        /// Writes each field with its name, in tag order, through a JceDisplayer built on the given
        /// builder and indent level.
        /// </summary>
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer d = new global::Wup.Jce.JceDisplayer(_os, _level);
            d.Display(this.gameId, "gameId");
            d.Display(this.gameType, "gameType");
            d.Display(this.oaid, "oaid");
            d.Display(this.mid, "mid");
            d.Display(this.customInfo, "customInfo");
            d.Display(this.authInfo, "authInfo");
            d.Display(this.reqTime, "reqTime");
            d.Display(this.anchorId, "anchorId");
            d.Display(this.dlUrl, "dlUrl");
            d.Display(this.dlFlag, "dlFlag");
            d.Display(this.tagType, "tagType");
            d.Display(this.tagId, "tagId");
        }


#endregion
    }

}
