/*
 * Defines the request and response for a point-mall recommendation list. The request carries a
 * user id, a long Pid and an int game id, and the response returns a list of UserPointExchangeItem
 * entries. Both structs write their fields under fixed tags from 0 upward and read them back as
 * optional, so an absent tag keeps the field's current value.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// 获取积分商城推荐列表接口
    /// </summary>
    public sealed class GetPointMallRecommendListReq : JceStruct
    {
        /// <summary>
        /// The user id is null until set, and it is written at tag 0 ahead of lPid and iGameId.
        /// </summary>
        public UserId tId { get; set; }

        /// <summary>
        /// 兑换游戏礼包Pid
        /// </summary>
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }
        /// <summary>
        /// The Pid is a long at tag 1 and is 0 by default.
        /// </summary>
        private long _lPid = default;

        /// <summary>
        /// 目前的游戏ID
        /// </summary>
        public int iGameId
        {
            get
            {
                return _iGameId;
            }
            set
            {
                _iGameId = value;
            }
        }
        /// <summary>
        /// The game id is an int at tag 2 and is 0 by default.
        /// </summary>
        private int _iGameId = default;

        /// <summary>
        /// 序列化对象
        /// </summary>        
        public override void WriteTo(JceOutputStream _os)
        {
            // Tags 0, 1 and 2 here must match ReadFrom and the peer's schema.
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iGameId, 2);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>        
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iGameId = _is.Read(iGameId, 2, false);
        }

        /// <summary>
        /// 显示JCE对象
        /// </summary>        
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(iGameId, "iGameId");
        }
    }

    /// <summary>
    /// 获取积分商城推荐列表接口
    /// </summary>
    public sealed class GetPointMallRecommendListRsp : JceStruct
    {
        /// <summary>
        /// 推荐列表
        /// </summary>
        public List<UserPointExchangeItem> vItemList { get; set; }

        /// <summary>
        /// 序列化对象
        /// </summary>        
        public override void WriteTo(JceOutputStream _os)
        {
            // The only field, at tag 0. Each UserPointExchangeItem is written as a nested struct.
            _os.Write(vItemList, 0);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>        
        public override void ReadFrom(JceInputStream _is)
        {
            // vItemList stays null when tag 0 is missing, so readers should expect null as well as
            // an empty list.
            vItemList = (List<UserPointExchangeItem>)_is.Read(vItemList, 0, false);
        }

        /// <summary>
        /// 显示JCE对象
        /// </summary>        
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vItemList, "vItemList");
        }
    }
}
