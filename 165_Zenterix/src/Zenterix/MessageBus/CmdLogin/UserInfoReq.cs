using System;

namespace Zenterix.MessageBus.CmdLogin
{
    public class NobleInfoRsp
    {
        public int nobleLevel { get; set; }
        /// <summary>
        /// nobleStatus defaults to 1, the "valid" state in UserInfoRsp's list, not 0 ("not yet
        /// noble").
        /// </summary>
        public int nobleStatus { get; set; } = 1;
        public int iNobleLevelAttrType { get; set; }
    }

    /// <summary>
    /// act takes object, so the signature does not fix the reply type.
    /// </summary>
    public class NobleInfoReq
    {
        public Action<object> act { get; set; }
    }

    /// <summary>
    /// 向大厅请求登录墙
    /// </summary>
    public class ReqLoginWnd
    {
    }

    /// <summary>
    /// NobleLevel defaults to 0 (commoner) but NobleState to 1 (valid), so an unfilled reply pairs
    /// a valid state with no noble level.
    /// </summary>
    public class UserInfoRsp
    {
        //昵称
        public string UserNick { get; set; } = "";

        //用户等级
        public int UserLevel { get; set; }

        //主播昵称
        public string PresenterNick { get; set; } = "";

        //贵族等级 =0：平民 >0：VIP对应的贵族等级
        public int NobleLevel { get; set; }

        //活动属性类型，0：本人 1：活动
        public int iNobleLevelAttrType { get; set; }

        //贵族状态 0：还不是贵族 1：有效 2：过期 3：锁定 4：等待审核
        public int NobleState { get; set; } = 1;

        //头像地址
        public string HeaderUrl { get; set; } = "";
    }

    public class UserInfoReq
    {
        public Action<object> act { get; set; }
    }

    /// <summary>
    /// Same fields and defaults as UserInfoRsp except UserLevel.
    /// </summary>
    public class UserInfoNotice
    {
        //昵称
        public string UserNick { get; set; } = "";

        //主播昵称
        public string PresenterNick { get; set; } = "";

        //贵族等级 =0：平民 >0：VIP对应的贵族等级
        public int NobleLevel { get; set; }

        //活动属性类型，0：本人 1：活动
        public int iNobleLevelAttrType { get; set; }

        //贵族状态 0：还不是贵族 1：有效 2：过期 3：锁定 4：等待审核
        public int NobleState { get; set; } = 1;

        //头像地址
        public string HeaderUrl { get; set; } = "";
    }
}
