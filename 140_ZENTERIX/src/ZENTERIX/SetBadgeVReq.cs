/*
 * Request to change a user's displayed badge: the user's UserId, a second uid, the badge id, an
 * int flag and a period in days, under Jce tags 0 to 4. WriteTo, ReadFrom and Display handle them
 * in that order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// 前端请求 更换牌匾
    /// </summary>
    public sealed class SetBadgeVReq : Wup.Jce.JceStruct
    {
        #region 变量
        /// <summary>
        /// 用户信息
        /// </summary>
        public UserId tUserId { get; set; }
        private long _lFansUid;
        /// <summary>
        /// 明星的uid
        /// </summary>
        public long lFansUid
        {
            get
            {
                return _lFansUid;
            }
            set
            {
                _lFansUid = value;
            }
        }

        private long _lBadgeId;
        /// <summary>
        /// 牌匾等级id
        /// </summary>
        public long lBadgeId
        {
            get
            {
                return _lBadgeId;
            }
            set
            {
                _lBadgeId = value;
            }
        }

        /// <summary>
        /// Tag 3. Stored as an int rather than a bool, so values other than 0 and 1 are carried as
        /// they are.
        /// </summary>
        private int _iVFlag;
        /// <summary>
        /// 是否显示固定牌匾 1是 0否
        /// </summary>
        public int iVFlag
        {
            get
            {
                return _iVFlag;
            }
            set
            {
                _iVFlag = value;
            }
        }

        /// <summary>
        /// Tag 4. A day count with no bounds check here, so 0 or negative values are sent
        /// unchanged.
        /// </summary>
        private int _iEffectiveDay;
        /// <summary>
        /// 周期 单位天
        /// </summary>
        public int iEffectiveDay
        {
            get
            {
                return _iEffectiveDay;
            }
            set
            {
                _iEffectiveDay = value;
            }
        }

        #endregion
        #region 属性
        #endregion
        #region 函数
        /// <summary>
        /// There are no strings, so every field uses the overload chosen by its type. tUserId
        /// starts null on a new instance.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            _os.Write(this.lFansUid, 1);
            _os.Write(this.lBadgeId, 2);
            _os.Write(this.iVFlag, 3);
            _os.Write(this.iEffectiveDay, 4);
        }
        /// <summary>
        /// Missing tags leave each field at its current value, which is 0 for the numbers on a new
        /// instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tUserId = _is.Read<UserId>(this.tUserId, 0, false);
            this.lFansUid = _is.Read(this.lFansUid, 1, false);
            this.lBadgeId = _is.Read(this.lBadgeId, 2, false);
            this.iVFlag = _is.Read(this.iVFlag, 3, false);
            this.iEffectiveDay = _is.Read(this.iEffectiveDay, 4, false);
        }
        public override void Display(StringBuilder _os, int _level) 
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this.lFansUid, "lFansUid");
            _ds.Display(this.lBadgeId, "lBadgeId");
            _ds.Display(this.iVFlag, "iVFlag");
            _ds.Display(this.iEffectiveDay, "iEffectiveDay");
        }
        #endregion
    }
}
