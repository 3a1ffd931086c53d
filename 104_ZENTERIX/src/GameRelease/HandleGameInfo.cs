/*
 * Holds one game record as a JCE struct. It has twenty-two scalar properties, backed by private
 * fields declared at the end of the class, plus two string lists held in auto-properties. WriteTo,
 * ReadFrom and Display all walk the properties in the same order. WriteTo and ReadFrom must agree
 * on each tag; the tags run from 0 to 5 and then from 7 to 24, and tag 6 is unused. Reads are
 * optional, so a tag missing from the input leaves its property unchanged.
 */
using Wup.Jce;
using System.Collections.Generic;

namespace GameRelease
{
    /// <summary>
    /// Properties come first and their backing fields last. Each property only reads or writes its
    /// field, with no validation.
    /// </summary>
    public sealed class HandleGameInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// gameId is an int here, while GameDetailPc and PcHomePageHotGameInfo declare gameId as
        /// long.
        /// </summary>
        public int gameId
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

        public string gameName
        {
            get
            {
                return this._gameName;
            }
            set
            {
                this._gameName = value;
            }
        }

        public int gameType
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

        public string gameIcon
        {
            get
            {
                return this._gameIcon;
            }
            set
            {
                this._gameIcon = value;
            }
        }

        public string gameIntro
        {
            get
            {
                return this._gameIntro;
            }
            set
            {
                this._gameIntro = value;
            }
        }

        public string gameBrief
        {
            get
            {
                return this._gameBrief;
            }
            set
            {
                this._gameBrief = value;
            }
        }

        /// <summary>
        /// tags is null on a new instance because the auto-property has no initializer. It uses tag
        /// 7, not 6, and no field uses tag 6.
        /// </summary>
        public List<string> tags { get; set; }

        public int postStatus
        {
            get
            {
                return this._postStatus;
            }
            set
            {
                this._postStatus = value;
            }
        }

        public int isReserve
        {
            get
            {
                return this._isReserve;
            }
            set
            {
                this._isReserve = value;
            }
        }

        public string iosAppStoreId
        {
            get
            {
                return this._iosAppStoreId;
            }
            set
            {
                this._iosAppStoreId = value;
            }
        }

        public string iosDownloadUrl
        {
            get
            {
                return this._iosDownloadUrl;
            }
            set
            {
                this._iosDownloadUrl = value;
            }
        }

        public string iosVersion
        {
            get
            {
                return this._iosVersion;
            }
            set
            {
                this._iosVersion = value;
            }
        }

        /// <summary>
        /// iosFileSize is a string, not a number, so it is written and read as text under tag 13.
        /// </summary>
        public string iosFileSize
        {
            get
            {
                return this._iosFileSize;
            }
            set
            {
                this._iosFileSize = value;
            }
        }

        public int iosIeg
        {
            get
            {
                return this._iosIeg;
            }
            set
            {
                this._iosIeg = value;
            }
        }

        public string iosSchema
        {
            get
            {
                return this._iosSchema;
            }
            set
            {
                this._iosSchema = value;
            }
        }

        public string iosBundleId
        {
            get
            {
                return this._iosBundleId;
            }
            set
            {
                this._iosBundleId = value;
            }
        }

        /// <summary>
        /// yybGid is the only long property here and travels under tag 17.
        /// </summary>
        public long yybGid
        {
            get
            {
                return this._yybGid;
            }
            set
            {
                this._yybGid = value;
            }
        }

        public string linkUrl
        {
            get
            {
                return this._linkUrl;
            }
            set
            {
                this._linkUrl = value;
            }
        }

        /// <summary>
        /// giftCount and iosGiftCount are separate ints on tags 19 and 20. Nothing here keeps them
        /// consistent with each other or non-negative.
        /// </summary>
        public int giftCount
        {
            get
            {
                return this._giftCount;
            }
            set
            {
                this._giftCount = value;
            }
        }

        public int iosGiftCount
        {
            get
            {
                return this._iosGiftCount;
            }
            set
            {
                this._iosGiftCount = value;
            }
        }

        /// <summary>
        /// gameImgs, the second list, also starts as null and uses tag 21.
        /// </summary>
        public List<string> gameImgs { get; set; }

        public int iosPromoteSta
        {
            get
            {
                return this._iosPromoteSta;
            }
            set
            {
                this._iosPromoteSta = value;
            }
        }

        /// <summary>
        /// imgScreenType is a bare int on tag 23, and this class defines and checks no set of
        /// accepted values.
        /// </summary>
        public int imgScreenType
        {
            get
            {
                return this._imgScreenType;
            }
            set
            {
                this._imgScreenType = value;
            }
        }

        public string headImg
        {
            get
            {
                return this._headImg;
            }
            set
            {
                this._headImg = value;
            }
        }

        #region Stream methods

        /// <summary>
        /// WriteTo reads through the properties, so it writes whatever the setters last stored,
        /// including a null string if a caller assigned one.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // Writes follow tag order. The jump from tag 5 to tag 7 at tags means nothing is ever
            // sent under tag 6.
            _os.Write(this.gameId, 0);
            // Only the string properties pass the extra true argument. The ints, the long and the
            // lists use the two-argument form.
            _os.Write(this.gameName, 1, true);
            _os.Write(this.gameType, 2);
            _os.Write(this.gameIcon, 3, true);
            _os.Write(this.gameIntro, 4, true);
            _os.Write(this.gameBrief, 5, true);
            _os.Write(this.tags, 7);
            _os.Write(this.postStatus, 8);
            _os.Write(this.isReserve, 9);
            _os.Write(this.iosAppStoreId, 10, true);
            _os.Write(this.iosDownloadUrl, 11, true);
            _os.Write(this.iosVersion, 12, true);
            _os.Write(this.iosFileSize, 13, true);
            _os.Write(this.iosIeg, 14);
            _os.Write(this.iosSchema, 15, true);
            _os.Write(this.iosBundleId, 16, true);
            _os.Write(this.yybGid, 17);
            _os.Write(this.linkUrl, 18, true);
            _os.Write(this.giftCount, 19);
            _os.Write(this.iosGiftCount, 20);
            _os.Write(this.gameImgs, 21);
            _os.Write(this.iosPromoteSta, 22);
            _os.Write(this.imgScreenType, 23);
            _os.Write(this.headImg, 24, true);
        }

        /// <summary>
        /// ReadFrom assigns through the properties, so each setter runs once per field, in tag
        /// order.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // Every read passes the current value with required set to false, so a missing tag
            // keeps that value. For example, a payload with only tags 0 and 1 leaves gameType at 0
            // and gameIcon empty on a fresh instance.
            this.gameId = _is.Read(this.gameId, 0, false);
            this.gameName = _is.Read(this.gameName, 1, false);
            this.gameType = _is.Read(this.gameType, 2, false);
            this.gameIcon = _is.Read(this.gameIcon, 3, false);
            this.gameIntro = _is.Read(this.gameIntro, 4, false);
            this.gameBrief = _is.Read(this.gameBrief, 5, false);
            // The list read is cast to List<string>, so a result of any other type throws
            // InvalidCastException.
            this.tags = (List<string>)_is.Read(this.tags, 7, false);
            this.postStatus = _is.Read(this.postStatus, 8, false);
            this.isReserve = _is.Read(this.isReserve, 9, false);
            this.iosAppStoreId = _is.Read(this.iosAppStoreId, 10, false);
            this.iosDownloadUrl = _is.Read(this.iosDownloadUrl, 11, false);
            this.iosVersion = _is.Read(this.iosVersion, 12, false);
            this.iosFileSize = _is.Read(this.iosFileSize, 13, false);
            this.iosIeg = _is.Read(this.iosIeg, 14, false);
            this.iosSchema = _is.Read(this.iosSchema, 15, false);
            this.iosBundleId = _is.Read(this.iosBundleId, 16, false);
            this.yybGid = _is.Read(this.yybGid, 17, false);
            this.linkUrl = _is.Read(this.linkUrl, 18, false);
            this.giftCount = _is.Read(this.giftCount, 19, false);
            this.iosGiftCount = _is.Read(this.iosGiftCount, 20, false);
            // gameImgs gets the same cast under tag 21.
            this.gameImgs = (List<string>)_is.Read(this.gameImgs, 21, false);
            this.iosPromoteSta = _is.Read(this.iosPromoteSta, 22, false);
            this.imgScreenType = _is.Read(this.imgScreenType, 23, false);
            // headImg is read last, under tag 24, the highest tag in this struct.
            this.headImg = _is.Read(this.headImg, 24, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            // Labels all twenty-four properties with their names, in the same order as WriteTo.
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.gameId, "gameId");
            _jd.Display(this.gameName, "gameName");
            _jd.Display(this.gameType, "gameType");
            _jd.Display(this.gameIcon, "gameIcon");
            _jd.Display(this.gameIntro, "gameIntro");
            _jd.Display(this.gameBrief, "gameBrief");
            _jd.Display(this.tags, "tags");
            _jd.Display(this.postStatus, "postStatus");
            _jd.Display(this.isReserve, "isReserve");
            _jd.Display(this.iosAppStoreId, "iosAppStoreId");
            _jd.Display(this.iosDownloadUrl, "iosDownloadUrl");
            _jd.Display(this.iosVersion, "iosVersion");
            _jd.Display(this.iosFileSize, "iosFileSize");
            _jd.Display(this.iosIeg, "iosIeg");
            _jd.Display(this.iosSchema, "iosSchema");
            _jd.Display(this.iosBundleId, "iosBundleId");
            _jd.Display(this.yybGid, "yybGid");
            _jd.Display(this.linkUrl, "linkUrl");
            _jd.Display(this.giftCount, "giftCount");
            _jd.Display(this.iosGiftCount, "iosGiftCount");
            _jd.Display(this.gameImgs, "gameImgs");
            _jd.Display(this.iosPromoteSta, "iosPromoteSta");
            _jd.Display(this.imgScreenType, "imgScreenType");
            _jd.Display(this.headImg, "headImg");
        }
        #endregion
        #region  fileds
        /// <summary>
        /// The backing fields sit after the methods. The ints and the long default to 0 and the
        /// strings to empty, while tags and gameImgs have no field here.
        /// </summary>
        private int _gameId;
        private string _gameName = "";
        private int _gameType;
        private string _gameIcon = "";
        private string _gameIntro = "";
        private string _gameBrief = "";
        private int _postStatus;
        private int _isReserve;
        private string _iosAppStoreId = "";
        private string _iosDownloadUrl = "";
        private string _iosVersion = "";
        private string _iosFileSize = "";
        private int _iosIeg;
        private string _iosSchema = "";
        private string _iosBundleId = "";
        /// <summary>
        /// _yybGid is a long, while every other numeric field is an int.
        /// </summary>
        private long _yybGid;
        private string _linkUrl = "";
        private int _giftCount;
        private int _iosGiftCount;
        private int _iosPromoteSta;
        private int _imgScreenType;
        private string _headImg = "";
        #endregion
    }


}
