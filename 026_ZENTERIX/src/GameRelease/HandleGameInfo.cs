/*
 * JCE struct of twenty-four fields on tags 0 to 24, with tag 6 unused. Most members are ints or
 * strings, yybGid is a long, and tags and gameImgs are List<string> values. WriteTo emits the
 * fields in ascending tag order, ReadFrom reads each tag back as optional, and Display prints them
 * in the same order under their property names. Unlike the strings, which start empty, the two
 * lists start null until assigned or read.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
namespace GameRelease
{
    public sealed class HandleGameInfo : JceStruct
    {
        /// <summary>
        /// gameId is an int at tag 0. The separate yybGid at tag 17 is a long, so the two are
        /// distinct identifiers in this struct.
        /// </summary>
        private int _gameId;
        public int gameId
        {
            get { return _gameId; }
            set { _gameId = value; }
        }
        private string _gameName = "";
        public string gameName
        {
            get { return _gameName; }
            set { _gameName = value; }
        }
        private int _gameType;
        public int gameType
        {
            get { return _gameType; }
            set { _gameType = value; }
        }
        private string _gameIcon = "";
        public string gameIcon
        {
            get { return _gameIcon; }
            set { _gameIcon = value; }
        }
        private string _gameIntro = "";
        public string gameIntro
        {
            get { return _gameIntro; }
            set { _gameIntro = value; }
        }
        private string _gameBrief = "";
        public string gameBrief
        {
            get { return _gameBrief; }
            set { _gameBrief = value; }
        }
        /// <summary>
        /// tags is an auto-property with no initializer, so it is null on a new instance. Code that
        /// reads it before ReadFrom or an assignment must handle null.
        /// </summary>
        public List<string> tags
        {
            get; set;
        }
        private int _postStatus;
        public int postStatus
        {
            get { return _postStatus; }
            set { _postStatus = value; }
        }
        /// <summary>
        /// isReserve is an int, not a bool, so any value can be stored; nothing here limits it to 0
        /// or 1.
        /// </summary>
        private int _isReserve;
        public int isReserve
        {
            get { return _isReserve; }
            set { _isReserve = value; }
        }
        private string _iosAppStoreId = "";
        public string iosAppStoreId
        {
            get { return _iosAppStoreId; }
            set { _iosAppStoreId = value; }
        }
        private string _iosDownloadUrl = "";
        public string iosDownloadUrl
        {
            get { return _iosDownloadUrl; }
            set { _iosDownloadUrl = value; }
        }
        private string _iosVersion = "";
        public string iosVersion
        {
            get { return _iosVersion; }
            set { _iosVersion = value; }
        }
        /// <summary>
        /// iosFileSize is a string, not a number, so size text is carried as given and never parsed
        /// here.
        /// </summary>
        private string _iosFileSize = "";
        public string iosFileSize
        {
            get { return _iosFileSize; }
            set { _iosFileSize = value; }
        }
        private int _iosIeg;
        public int iosIeg
        {
            get { return _iosIeg; }
            set { _iosIeg = value; }
        }
        private string _iosSchema = "";
        public string iosSchema
        {
            get { return _iosSchema; }
            set { _iosSchema = value; }
        }
        private string _iosBundleId = "";
        public string iosBundleId
        {
            get { return _iosBundleId; }
            set { _iosBundleId = value; }
        }
        /// <summary>
        /// yybGid is the only long in this struct. It is written with the same two-argument Write
        /// as the ints.
        /// </summary>
        private long _yybGid;
        public long yybGid
        {
            get { return _yybGid; }
            set { _yybGid = value; }
        }
        private string _linkUrl = "";
        public string linkUrl
        {
            get { return _linkUrl; }
            set { _linkUrl = value; }
        }
        /// <summary>
        /// giftCount and iosGiftCount are independent ints at tags 19 and 20; neither is computed
        /// from the other here.
        /// </summary>
        private int _giftCount;
        public int giftCount
        {
            get { return _giftCount; }
            set { _giftCount = value; }
        }
        private int _iosGiftCount;
        public int iosGiftCount
        {
            get { return _iosGiftCount; }
            set { _iosGiftCount = value; }
        }
        /// <summary>
        /// gameImgs, like tags, is a list of strings that stays null until set. It travels at tag
        /// 21, between iosGiftCount and iosPromoteSta.
        /// </summary>
        public List<string> gameImgs
        {
            get; set;
        }
        private int _iosPromoteSta;
        public int iosPromoteSta
        {
            get { return _iosPromoteSta; }
            set { _iosPromoteSta = value; }
        }
        /// <summary>
        /// imgScreenType and iosPromoteSta are stored numbers with no mapping in this class.
        /// </summary>
        private int _imgScreenType;
        public int imgScreenType
        {
            get { return _imgScreenType; }
            set { _imgScreenType = value; }
        }
        private string _headImg = "";
        public string headImg
        {
            get { return _headImg; }
            set { _headImg = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // Tags run 0 to 5 and resume at 7, so tag 6 is never written. ReadFrom skips 6 the
            // same way: gameBrief is tag 5 and tags is tag 7 in both methods.
            _os.Write(this.gameId, 0);
            _os.Write(this.gameName, 1, true);
            _os.Write(this.gameType, 2);
            _os.Write(this.gameIcon, 3, true);
            _os.Write(this.gameIntro, 4, true);
            _os.Write(this.gameBrief, 5, true);
            // The lists use the two-argument Write like the ints, without the true argument every
            // string gets.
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
        public override void ReadFrom(JceInputStream _is)
        {
            // Every Read passes false, so input missing any tag leaves that field unchanged.
            // Reusing one instance for a second ReadFrom can therefore carry over values from the
            // first.
            this.gameId = _is.Read(this.gameId, 0, false);
            this.gameName = _is.Read(this.gameName, 1, false);
            this.gameType = _is.Read(this.gameType, 2, false);
            this.gameIcon = _is.Read(this.gameIcon, 3, false);
            this.gameIntro = _is.Read(this.gameIntro, 4, false);
            this.gameBrief = _is.Read(this.gameBrief, 5, false);
            // The list read comes back as a base type and is cast to List<string>, as is gameImgs
            // at tag 21.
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
            this.gameImgs = (List<string>)_is.Read(this.gameImgs, 21, false);
            this.iosPromoteSta = _is.Read(this.iosPromoteSta, 22, false);
            this.imgScreenType = _is.Read(this.imgScreenType, 23, false);
            this.headImg = _is.Read(this.headImg, 24, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            // Display passes the lists along with the scalars, so both appear in the debug text
            // under the names tags and gameImgs.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.gameId, "gameId");
            _ds.Display(this.gameName, "gameName");
            _ds.Display(this.gameType, "gameType");
            _ds.Display(this.gameIcon, "gameIcon");
            _ds.Display(this.gameIntro, "gameIntro");
            _ds.Display(this.gameBrief, "gameBrief");
            _ds.Display(this.tags, "tags");
            _ds.Display(this.postStatus, "postStatus");
            _ds.Display(this.isReserve, "isReserve");
            _ds.Display(this.iosAppStoreId, "iosAppStoreId");
            _ds.Display(this.iosDownloadUrl, "iosDownloadUrl");
            _ds.Display(this.iosVersion, "iosVersion");
            _ds.Display(this.iosFileSize, "iosFileSize");
            _ds.Display(this.iosIeg, "iosIeg");
            _ds.Display(this.iosSchema, "iosSchema");
            _ds.Display(this.iosBundleId, "iosBundleId");
            _ds.Display(this.yybGid, "yybGid");
            _ds.Display(this.linkUrl, "linkUrl");
            _ds.Display(this.giftCount, "giftCount");
            _ds.Display(this.iosGiftCount, "iosGiftCount");
            _ds.Display(this.gameImgs, "gameImgs");
            _ds.Display(this.iosPromoteSta, "iosPromoteSta");
            _ds.Display(this.imgScreenType, "imgScreenType");
            _ds.Display(this.headImg, "headImg");
        }
    }
}
