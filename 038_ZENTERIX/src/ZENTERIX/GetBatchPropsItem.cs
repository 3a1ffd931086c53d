/*
 * Defines the request and response for fetching several props in one call. The request carries a
 * user id, a list of int prop ids, the presenter id, the channel and sub-channel ids and a game
 * id, under tags 0 to 5 in that order. The response returns a list of PropsItem under tag 0.
 * WriteTo and ReadFrom in each type use the same tags, and every read is optional.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using Wup.Jce;

    /// <summary>
    /// 获取批量道具的请求
    /// </summary>
    public sealed class GetBatchPropsItemReq : JceStruct
    {
        public UserId tUserId { get; set; }

        /// <summary>
        /// Holds the prop ids to fetch as ints, written as one Jce list under tag 1.
        /// </summary>
        public List<int> vPropId { get; set; }

        /// <summary>
        /// 主持人ID
        /// </summary>
        private long _lPresenterUid;

        /// <summary>
        /// 频道ID，网页则填直播间id
        /// </summary>
        private long _lSid;

        /// <summary>
        /// 子频道ID,网页则填直播间id
        /// </summary>
        private long _lSubSid;

        /// <summary>
        /// 不同游戏标识
        /// </summary>
        private int _iGameId;

        /// <summary>
        /// Gets or sets 主持人ID
        /// </summary>
        public long lPresenterUid
        {
            get
            {
                return this._lPresenterUid;
            }

            set
            {
                this._lPresenterUid = value;
            }
        }

        /// <summary>
        /// Gets or sets 频道ID，网页则填直播间id
        /// </summary>
        public long lSid
        {
            get
            {
                return this._lSid;
            }

            set
            {
                this._lSid = value;
            }
        }

        /// <summary>
        /// Gets or sets 子频道ID,网页则填直播间id
        /// </summary>
        public long lSubSid
        {
            get
            {
                return this._lSubSid;
            }

            set
            {
                this._lSubSid = value;
            }
        }

        /// <summary>
        /// Gets or sets 不同游戏标识
        /// </summary>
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

        /// <summary>
        /// Tags 0 to 5 follow declaration order; the peer decodes by tag, so renumbering any line
        /// moves a value into another field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tUserId, 0);
            _os.Write(this.vPropId, 1);
            _os.Write(this.lPresenterUid, 2);
            // Per the existing comments, web callers put the live room id in both lSid and
            // lSubSid; the code writes whatever the two properties hold.
            _os.Write(this.lSid, 3);
            _os.Write(this.lSubSid, 4);
            _os.Write(this.iGameId, 5);
        }

        /// <summary>
        /// Each read passes the current value as the default, so absent tags keep prior values:
        /// zero for the ids and game id, and null for vPropId on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
            this.vPropId = (List<int>)_is.Read<List<int>>(this.vPropId, 1, false);
            this.lPresenterUid = _is.Read(this.lPresenterUid, 2, false);
            this.lSid = _is.Read(this.lSid, 3, false);
            this.lSubSid = _is.Read(this.lSubSid, 4, false);
            this.iGameId = _is.Read(this.iGameId, 5, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<UserId>(this.tUserId, "tUserId");
            _jd.Display<int>(this.vPropId, "vPropId");
            _jd.Display(this.lPresenterUid, "lPresenterUid");
            _jd.Display(this.lSid, "lSid");
            _jd.Display(this.lSubSid, "lSubSid");
            _jd.Display(this.iGameId, "iGameId");
        }
    }

    /// <summary>
    /// Zenterix->Zenterix
    /// </summary>
    public sealed class GetBatchPropsItemRsp : JceStruct
    {
        /// <summary>
        /// 道具数据
        /// </summary>
        public List<PropsItem> vPropsItem { get; set; }

        /// <summary>
        /// The response has a single field, so the whole payload is the prop list under tag 0.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vPropsItem, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Decoded as optional; if tag 0 is absent vPropsItem keeps its current value, null on
            // a new instance.
            this.vPropsItem = (List<PropsItem>)_is.Read<List<PropsItem>>(this.vPropsItem, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<PropsItem>(this.vPropsItem, "vPropsItem");
        }
    }
}
