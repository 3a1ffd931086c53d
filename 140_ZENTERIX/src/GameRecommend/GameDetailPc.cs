/*
 * Holds one game entry made of scalar, string, list and nested-struct fields, and moves it to and
 * from the tagged Jce binary form. WriteTo emits every field under a fixed tag from 0 to 17.
 * ReadFrom reads the same tags in the same order back into the backing fields. Display appends
 * them by name to a StringBuilder. The tag a field gets in WriteTo must match the one in ReadFrom,
 * or a round trip reads a value back under a different field. Tag 17 nests a GameDetailPcExt,
 * which is written and read through its own WriteTo and ReadFrom.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace GameRecommend
{
    /// <summary>
    /// Every string backing field starts as "" and every numeric one as 0. The tags and extInfo
    /// members are auto-properties with no initializer, so they start null on a new instance.
    /// </summary>
    public sealed class GameDetailPc : Wup.Jce.JceStruct 
    {
        private long _gameId;
        public long gameId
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
        private string _gameName = "";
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
        private string _logo = "";
        public string logo
        {
            get
            {
                return this._logo;
            }
            set
            {
                this._logo = value;
            }
        }
        private string _mainPic = "";
        public string mainPic
        {
            get
            {
                return this._mainPic;
            }
            set
            {
                this._mainPic = value;
            }
        }
        private string _gameIntro = "";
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
        private int _postStatus;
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
        private string _adrPackageName = "";
        public string adrPackageName
        {
            get
            {
                return this._adrPackageName;
            }
            set
            {
                this._adrPackageName = value;
            }
        }
        private string _adrVersionName = "";
        public string adrVersionName
        {
            get
            {
                return this._adrVersionName;
            }
            set
            {
                this._adrVersionName = value;
            }
        }
        private string _apkInfo = "";
        public string apkInfo
        {
            get
            {
                return this._apkInfo;
            }
            set
            {
                this._apkInfo = value;
            }
        }
        /// <summary>
        /// Tag 9. Unlike the string fields it has no backing field or default, so it is null until
        /// assigned, including by ReadFrom.
        /// </summary>
        public List<string> tags
        {
            get;
            set;
        }
        private string _actName = "";
        public string actName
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
        private int _isReserve;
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
        private string _xfCloudGameId = "";
        public string xfCloudGameId
        {
            get
            {
                return this._xfCloudGameId;
            }
            set
            {
                this._xfCloudGameId = value;
            }
        }
        private string _gameBrief = "";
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
        private int _gameType;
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
        private int _showNum;
        public int showNum
        {
            get
            {
                return this._showNum;
            }
            set
            {
                this._showNum = value;
            }
        }
        private string _jumpUrl = "";
        public string jumpUrl
        {
            get
            {
                return this._jumpUrl;
            }
            set
            {
                this._jumpUrl = value;
            }
        }
        /// <summary>
        /// Nested struct at tag 17, null on a new instance. WriteTo passes it to the stream as it
        /// stands, so callers that need it on the wire set it before writing.
        /// </summary>
        public GameDetailPcExt extInfo
        {
            get;
            set;
        }
        /// <summary>
        /// Writes the eighteen fields in tag order 0 through 17. Each number goes through the
        /// overload that matches its C# type, so gameId goes out as a long and postStatus,
        /// isReserve, gameType and showNum go out as ints. Changing a field's type changes which
        /// overload is picked.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(this._gameId, 0);
            _os.Write(this._gameName, 1, true);
            _os.Write(this._logo, 2, true);
            _os.Write(this._mainPic, 3, true);
            _os.Write(this._gameIntro, 4, true);
            _os.Write(this._postStatus, 5);
            _os.Write(this._adrPackageName, 6, true);
            _os.Write(this._adrVersionName, 7, true);
            _os.Write(this._apkInfo, 8, true);
            _os.Write(this.tags, 9);
            _os.Write(this._actName, 10, true);
            _os.Write(this._isReserve, 11);
            _os.Write(this._xfCloudGameId, 12, true);
            _os.Write(this._gameBrief, 13, true);
            _os.Write(this._gameType, 14);
            _os.Write(this._showNum, 15);
            _os.Write(this._jumpUrl, 16, true);
            _os.Write(this.extInfo, 17);
        }
        
        /// <summary>
        /// Reads tags 0 through 17 with the required flag false, passing in each field's current
        /// value as its fallback. On a fresh instance a missing string tag therefore leaves "" and
        /// a missing number leaves 0. Reading into an instance that already holds data can keep old
        /// values for any tag the stream lacks.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) 
        {
            this._gameId = _is.Read(this._gameId, 0, false);
            this._gameName = _is.Read(this._gameName, 1, false);
            this._logo = _is.Read(this._logo, 2, false);
            this._mainPic = _is.Read(this._mainPic, 3, false);
            this._gameIntro = _is.Read(this._gameIntro, 4, false);
            this._postStatus = _is.Read(this._postStatus, 5, false);
            this._adrPackageName = _is.Read(this._adrPackageName, 6, false);
            this._adrVersionName = _is.Read(this._adrVersionName, 7, false);
            this._apkInfo = _is.Read(this._apkInfo, 8, false);
            // The list comes back as an object and is cast through object to List<string>. A null
            // result stays null, and a value of another runtime type would throw
            // InvalidCastException here.
            this.tags = (List<string>)(object)_is.Read(this.tags, 9, false);
            this._actName = _is.Read(this._actName, 10, false);
            this._isReserve = _is.Read(this._isReserve, 11, false);
            this._xfCloudGameId = _is.Read(this._xfCloudGameId, 12, false);
            this._gameBrief = _is.Read(this._gameBrief, 13, false);
            this._gameType = _is.Read(this._gameType, 14, false);
            this._showNum = _is.Read(this._showNum, 15, false);
            this._jumpUrl = _is.Read(this._jumpUrl, 16, false);
            // The same pattern applies to the nested GameDetailPcExt: the previous extInfo,
            // possibly null, is passed in and the result replaces it.
            this.extInfo = (GameDetailPcExt)(object)_is.Read(this.extInfo, 17, false);
        }
        
        /// <summary>
        /// Appends each field to _os under its property name, in the same order as the tags,
        /// through one JceDisplayer built with the caller's _level.
        /// </summary>
        public override void Display(StringBuilder _os
                                    ,int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._gameId, "gameId");
            _ds.Display(this._gameName, "gameName");
            _ds.Display(this._logo, "logo");
            _ds.Display(this._mainPic, "mainPic");
            _ds.Display(this._gameIntro, "gameIntro");
            _ds.Display(this._postStatus, "postStatus");
            _ds.Display(this._adrPackageName, "adrPackageName");
            _ds.Display(this._adrVersionName, "adrVersionName");
            _ds.Display(this._apkInfo, "apkInfo");
            _ds.Display(this.tags, "tags");
            _ds.Display(this._actName, "actName");
            _ds.Display(this._isReserve, "isReserve");
            _ds.Display(this._xfCloudGameId, "xfCloudGameId");
            _ds.Display(this._gameBrief, "gameBrief");
            _ds.Display(this._gameType, "gameType");
            _ds.Display(this._showNum, "showNum");
            _ds.Display(this._jumpUrl, "jumpUrl");
            _ds.Display(this.extInfo, "extInfo");
        }
    }
}
