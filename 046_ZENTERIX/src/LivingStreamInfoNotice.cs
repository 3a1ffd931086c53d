/*
 * Packs a presenter uid, a live id and a map of ClassifiedStreamInfoPack values keyed by int into
 * a Jce structure. The three values are written and read at tags 0, 1 and 2 and printed by name in
 * the same order.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    ///<summary>
    /// 发送开始直播通知
    /// 下发给业务客户端的, 直播开始通知包
    /// lLiveId &lt;= 0, 标示开始直播通知
    /// lLiveId &gt; 0标示直播中, 通知业务服务器, 初始化进入房间的用户码流信息
    /// lLiveId 用于业务服务器区分是新起的直播(lLiveId等于0), 还是接口服务器灾备详情下的(lLiveId大于0)
    ///</summary> 
    public sealed class LivingStreamInfoNotice : JceStruct
    {
        public LivingStreamInfoNotice()
        {
        }

        private long _lPresenterUid = default(long);

        /// <summary>
        /// 属性
        /// </summary>
        public long lPresenterUid
        {
            get
            {
                return _lPresenterUid;
            }
            set
            {
                _lPresenterUid = value;
            }
        }

        private long _lLiveId = default(long);

        /// <summary>
        /// 属性
        /// </summary>
        public long lLiveId
        {
            get
            {
                return _lLiveId;
            }
            set
            {
                _lLiveId = value;
            }
        }

        /// <summary>
        /// mStreamInfo has no initializer, so it is null on a new notice while the two ids start at
        /// zero. ReadFrom passes the current map into the generic Read call and stores the cast
        /// result.
        /// </summary>
        public Dictionary<int, ClassifiedStreamInfoPack> mStreamInfo
        {
            get;
            set;
        }


        /// <summary>
        /// The map is written whole at tag 2. Its int keys and packs go to the stream without being
        /// checked or sorted here.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPresenterUid, 0);
            _os.Write(this.lLiveId, 1);
            _os.Write(this.mStreamInfo, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lPresenterUid = _is.Read(this.lPresenterUid, 0, false);
            this.lLiveId = _is.Read(this.lLiveId, 1, false);
            this.mStreamInfo = (Dictionary<int, ClassifiedStreamInfoPack>)(_is.Read<Dictionary<int, ClassifiedStreamInfoPack>>(this.mStreamInfo, 2, false));
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lPresenterUid, "lPresenterUid");
            _ds.Display(this.lLiveId, "lLiveId");
            _ds.Display(this.mStreamInfo, "mStreamInfo");
        }

    }
}
