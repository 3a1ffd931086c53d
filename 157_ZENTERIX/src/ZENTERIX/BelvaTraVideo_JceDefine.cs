/*
 * Defines integer codes for moment kinds, for the kinds of data attached to a moment, for an
 * author's edit operations, for fetch status and for draw status. Every member has an explicit
 * value, so each name keeps a fixed number wherever it is stored or sent.
 */
namespace ZENTERIX
{
    public enum EMomType
    {
        E_VIDEO_MOMENT  =1,       //视频
        E_COM_BLOCK    = 2       ,
        E_COMPLEX_MOMENT=3, //复合式动态
        E_MIXED_MOMENT  = 4,   //混搭动态

        /// <summary>
        /// The inserted cards sit at 100 and 101, apart from the ordinary kinds 1 to 4. No member
        /// is 0, so default(EMomType) is an unnamed value.
        /// </summary>
        E_INSERT_TOPIC_MOMENT = 100,   //插入的话题动态卡片
        E_INSERT_AD_MOMENT    = 101,  //插 入的广告动态卡片
    };

    //动态关联数据类型
    public enum EMomAttachDataType
    {
        E_MOMENT_USERSKILL_ATTACH = 1, //技C卡信息
        E_MOMENT_VIDEOTOPIC_ATTACH = 2,     //视频话题信息
        E_MOMENT_BADGE_ATTACH = 3,

        E_MOMENT_AC_USER_INFO = 4,
        E_MOMENT_INSIDE_FOURM_INFO_ATTACH = 5,   //吐槽贴关联的帖子
    };


    /// <summary>
    /// 动态作者操作
    /// </summary>
    public enum EMomentAuthorOpType
    {
        E_MOMENT_AUTHOR_OP_NULL = 0,       //没有
        E_MOMENT_AUTHOR_OP_MODIFY = 1,     //修改，没有特殊标记
        E_MOMENT_AUTHOR_OP_DELETE = 2,     //删除自己发的，比较重要，带删除回执码
        E_MOMENT_AUTHOR_OP_MARKREAD = 3,     //标记已读
        E_MOMENT_AUTHOR_OP_MODIFY_VIDEO_TITLE = 4,       //修改视频，标题
        E_MOMENT_AUTHOR_OP_MODIFY_VIDEO_COVER = 5,    //修改视频，封面
        E_MOMENT_AUTHOR_OP_MODIFY_VIDEO_CONTENT = 6,   //修改视频，描述
        /// <summary>
        /// These values are not bit flags. Title 4 OR cover 5 gives 5, which reads as cover only,
        /// so the combined title-and-cover edit needs its own code, 7.
        /// </summary>
        E_MOMENT_AHTHOR_OP_MODIFY_VIDEO_TITLE_COVER = 7,    //修改视频，标题和封面
    };

    //动态拉取，专门针对客户端请求专门构造的错误码
    public enum EMomComStatus
    {
        E_MOMCOMSTATUS_OK = 0,
        E_MOMCOMSTATUS_DELETE = 1,
        E_MOMCOMSTATUS_AUDITING = 2,         //审核中
        E_MOMCOMSTATUS_AUDITUNPASS = 3,  //审核未通过,不需要返回给前端
        E_MOMCOMSTATUS_AUDITPASS = 4,       //审核通过,不需要返回给前端
        E_MOMCOMSTATUS_AUDITBACK = 5,  //审核退回，不需要返回给详情给前端
        E_MOMCOMSTATUS_AUDITLOCK = 6,           //审核锁定, 针对审核机制被人工锁死了
        E_MOMCOMSTATUS_ADMIN_OFFLINE = 7,   //控制台下线
        E_E_MOMCOMSTATUS_WAITRELEASE = 8,    //等待发布
        E_MOMCOMSTATUS_UNUSED = 9,  //预留，先空着啊 , 如果作者 是自己的话，就应该走作者删除
    };

    public enum EMomentDrawStatus
    {      
        E_MOMENTDRAWSTATUS_AUDIT_NOT_PASS = -1 ,
        E_MOMENTDRAWSTATUS_RUNING     =   0 ,            //正常
        E_MOMENTDRAWSTATUS_END  =  1,   //被运营偷下来了，这是一个假状态 ，不存数据库             
    };

}
