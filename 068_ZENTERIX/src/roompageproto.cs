/*
 * Jce message types for requesting and returning game categories and fixed game details.
 * GetAllCategoryGameReq sends a user id with an MD5 string; GetAllCategoryGameRsp returns a list
 * of CategoryInfo, each naming a category and listing GameChangeInfo entries, plus an
 * AllGameMd5Info that pairs an MD5 string with a MapGameFixInfo. MapGameFixInfo keys GameFixInfo
 * records (id, full name, image URL, skip URL) by an int and carries a list of MTagInfo. Every
 * type writes its fields under fixed small tag numbers in WriteTo and reads them back from the
 * same tags in ReadFrom, so both sides must keep those numbers aligned.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;

    using Wup.Jce;

    //游戏分类信息
    public sealed class CategoryInfo : JceStruct
    {
        /// <summary>
        /// Backing field for iCategoryId; defaults to 0, which ReadFrom keeps when tag 0 is absent.
        /// </summary>
        private int _iCategoryId;

        /// <summary>
        /// Starts as "" so an unread or missing name is never null.
        /// </summary>
        private string _sCategoryName = "";

        //分类id
        public int iCategoryId
        {
            // Plain pass-through accessor with no validation; any int, including negatives, is
            // accepted.
            get
            {
                return this._iCategoryId;
            }
            set
            {
                this._iCategoryId = value;
            }
        }

        //前台传统分类名
        public string sCategoryName
        {
            get
            {
                return this._sCategoryName;
            }
            set
            {
                this._sCategoryName = value;
            }
        }

        //此分类下游戏数组
        public List<GameChangeInfo> vCategoryGameList { get; set; }

        /// <summary>
        /// Tag 0 is the id, tag 1 the name and tag 2 the game list; a peer decoding this struct
        /// must use the same numbers.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCategoryId, 0);
            _os.Write(this.sCategoryName, 1, false);
            _os.Write(this.vCategoryGameList, 2);
        }

        /// <summary>
        /// All three tags are read as optional, so absent ones keep the current values; the list
        /// result is cast back to List&lt;GameChangeInfo&gt;.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iCategoryId = _is.Read(this.iCategoryId, 0, false);
            this.sCategoryName = _is.Read(this.sCategoryName, 1, false);
            this.vCategoryGameList = (List<GameChangeInfo>)_is.Read(this.vCategoryGameList, 2, false);
        }

        /// <summary>
        /// Writes each field with its name at the given nesting level, in tag order, through
        /// JceDisplayer.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer __sStatus = new JceDisplayer(_os, _level);
            __sStatus.Display(this.iCategoryId, "iCategoryId");
            __sStatus.Display(this.sCategoryName, "sCategoryName");
            __sStatus.Display<GameChangeInfo>(this.vCategoryGameList, "vCategoryGameList");
        }
    }

    /// <summary>
    /// Pairs an MD5 string (tag 0) with the full MapGameFixInfo (tag 1) in the response.
    /// </summary>
    public sealed class AllGameMd5Info : JceStruct
    {
        private string _sMd5 = "";

        public string sMd5
        {
            get
            {
                return this._sMd5;
            }
            set
            {
                this._sMd5 = value;
            }
        }

        /// <summary>
        /// Auto-property with no initializer, so it stays null until set or read from tag 1.
        /// </summary>
        public MapGameFixInfo tMapGameFixInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMd5, 0, false);
            _os.Write(this.tMapGameFixInfo, 1);
        }

        /// <summary>
        /// Reads tag 0 then tag 1, mirroring WriteTo; both are optional, so a missing tag leaves
        /// the current value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sMd5 = _is.Read(this.sMd5, 0, false);
            this.tMapGameFixInfo = (MapGameFixInfo)_is.Read(this.tMapGameFixInfo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer __sStatus = new JceDisplayer(_os, _level);
            __sStatus.Display(this.sMd5, "sMd5");
            __sStatus.Display<MapGameFixInfo>(this.tMapGameFixInfo, "tMapGameFixInfo");
        }
    }

    /// <summary>
    /// One game entry inside a category: its game id at tag 0 and an int named iCustom at tag 1.
    /// </summary>
    public sealed class GameChangeInfo : JceStruct
    {
        private int _iGameId;

        /// <summary>
        /// Backing field; 0 until set or read, and written under tag 1 after the id.
        /// </summary>
        private int _iCustom;

        public int iGameId
        {
            get
            {
                return this._iGameId;
            }
            set
            {
                this._iGameId = value;
            }
        }

        public int iCustom
        {
            get
            {
                return this._iCustom;
            }
            set
            {
                this._iCustom = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iGameId, 0);
            _os.Write(this.iCustom, 1);
        }

        /// <summary>
        /// Both reads pass the current values as defaults, so a message that omits a tag leaves
        /// that field unchanged.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iGameId = _is.Read(this.iGameId, 0, false);
            this.iCustom = _is.Read(this.iCustom, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer __sStatus = new JceDisplayer(_os, _level);
            __sStatus.Display(this.iGameId, "iGameId");
            __sStatus.Display(this.iCustom, "iCustom");
        }
    }

    /// <summary>
    /// Fixed details of one game: id (tag 0), full name (1), image URL (2) and skip URL (3).
    /// </summary>
    public sealed class GameFixInfo : JceStruct
    {
        private int _iGameId;

        private string _sGameFullName = "";

        /// <summary>
        /// Defaults to "" so a missing tag yields an empty string rather than null.
        /// </summary>
        private string _sImageUrl = "";

        private string _sSkipUrl = "";

        public int iGameId
        {
            get
            {
                return this._iGameId;
            }
            set
            {
                this._iGameId = value;
            }
        }

        public string sGameFullName
        {
            get
            {
                return this._sGameFullName;
            }
            set
            {
                this._sGameFullName = value;
            }
        }

        public string sImageUrl
        {
            get
            {
                return this._sImageUrl;
            }
            set
            {
                this._sImageUrl = value;
            }
        }

        //单击到跳转地址
        public string sSkipUrl
        {
            get
            {
                return this._sSkipUrl;
            }
            set
            {
                this._sSkipUrl = value;
            }
        }

        /// <summary>
        /// The four tags must keep this numbering on both sides; ReadFrom below mirrors them
        /// exactly.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iGameId, 0);
            _os.Write(this.sGameFullName, 1, false);
            _os.Write(this.sImageUrl, 2, false);
            _os.Write(this.sSkipUrl, 3, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iGameId = _is.Read(this.iGameId, 0, false);
            this.sGameFullName = _is.Read(this.sGameFullName, 1, false);
            this.sImageUrl = _is.Read(this.sImageUrl, 2, false);
            this.sSkipUrl = _is.Read(this.sSkipUrl, 3, false);
        }

        /// <summary>
        /// Emits the four fields with their names through JceDisplayer, in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer __sStatus = new JceDisplayer(_os, _level);
            __sStatus.Display(this.iGameId, "iGameId");
            __sStatus.Display(this.sGameFullName, "sGameFullName");
            __sStatus.Display(this.sImageUrl, "sImageUrl");
            __sStatus.Display(this.sSkipUrl, "sSkipUrl");
        }
    }

    //获取游戏分类请求
    public sealed class GetAllCategoryGameReq : JceStruct
    {
        /// <summary>
        /// Defaults to "", so a request built without setting sMd5 still has a non-null value for
        /// tag 1.
        /// </summary>
        private string _sMd5 = "";

        /// <summary>
        /// The user identity at tag 0; it has no initializer and stays null until assigned.
        /// </summary>
        public UserId tId { get; set; }

        //md5值来比对是否用户缓存的配置分类
        public string sMd5
        {
            get
            {
                return this._sMd5;
            }
            set
            {
                this._sMd5 = value;
            }
        }

        /// <summary>
        /// Tag 0 holds the user id struct, tag 1 the MD5 string.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sMd5, 1, false);
        }

        /// <summary>
        /// The UserId is read as an optional struct and cast back; the MD5 keeps its current value
        /// if tag 1 is absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            this.sMd5 = _is.Read(this.sMd5, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer __sStatus = new JceDisplayer(_os, _level);
            __sStatus.Display<UserId>(this.tId, "tId");
            __sStatus.Display(this.sMd5, "sMd5");
        }
    }

    //获取游戏分类回包
    public sealed class GetAllCategoryGameRsp : JceStruct
    {
        //分类数组
        public List<CategoryInfo> vCategoryInfo { get; set; }

        /// <summary>
        /// Tag 1 of the response; carries the MD5 string together with the fixed game map.
        /// </summary>
        public AllGameMd5Info tAllGameMd5Info { get; set; }

        /// <summary>
        /// The category list goes under tag 0 and the MD5 bundle under tag 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vCategoryInfo, 0);
            _os.Write(this.tAllGameMd5Info, 1);
        }

        /// <summary>
        /// Both fields are optional on read, so a response lacking either tag leaves that property
        /// as it was, which is null for a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.vCategoryInfo = (List<CategoryInfo>)_is.Read(this.vCategoryInfo, 0, false);
            this.tAllGameMd5Info = (AllGameMd5Info)_is.Read(this.tAllGameMd5Info, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer __sStatus = new JceDisplayer(_os, _level);
            __sStatus.Display<CategoryInfo>(this.vCategoryInfo, "vCategoryInfo");
            __sStatus.Display<AllGameMd5Info>(this.tAllGameMd5Info, "tAllGameMd5Info");
        }
    }

    //游戏固定信息
    public sealed class MapGameFixInfo : JceStruct
    {
        /// <summary>
        /// Maps an int key to each game's fixed details; tag 0 on the wire.
        /// </summary>
        public Dictionary<int, GameFixInfo> mGameFixInfo { get; set; }

        /// <summary>
        /// List of MTagInfo under tag 1.
        /// </summary>
        public List<MTagInfo> vTags { get; set; }

        /// <summary>
        /// Writes the dictionary and then the tag list; ReadFrom casts them back from the same
        /// tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.mGameFixInfo, 0);
            _os.Write(this.vTags, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.mGameFixInfo = (Dictionary<int, GameFixInfo>)_is.Read(this.mGameFixInfo, 0, false);
            this.vTags = (List<MTagInfo>)_is.Read(this.vTags, 1, false);
        }

        /// <summary>
        /// Uses the two-type Display overload for the dictionary and the one-type overload for the
        /// list.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer __sStatus = new JceDisplayer(_os, _level);
            __sStatus.Display<int, GameFixInfo>(this.mGameFixInfo, "mGameFixInfo");
            __sStatus.Display<MTagInfo>(this.vTags, "vTags");
        }
    }
}
