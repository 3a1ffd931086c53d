using ZENTERIX;

namespace ZENTERIX
{
    /// <summary>
    /// 动态评论装饰类型
    /// </summary>
    public enum EMomentCommentDecoType {
        EMOMENT_CMT_DECO_AUTHOR_DATA = 1, // 用户基础信息
        EMOMENT_CMT_DECO_MAGNIFIER = 2,   // 搜索
        EMOMENT_CMT_DECO_VOTE_MARK = 3,   // 视讯投票
    }
}
