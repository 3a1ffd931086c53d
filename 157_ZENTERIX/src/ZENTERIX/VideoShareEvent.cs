namespace ZENTERIX
{
    /// <summary>
    /// Values are implicit from zero, and the blank lines do not change numbering; new members go
    /// at the end.
    /// </summary>
    public enum eMomentIntertactionScene
    {
        eIntertaction_PersonnalList, //个人主页视频列表播放分享
        eIntertaction_SubTabList, //二级tab视频列表播放分享
        eIntertaction_SectionList, //版块列表
        eIntertaction_KeyWordList, //搜索视频列表
        eIntertaction_AlbumList, //作品集709

        eIntertaction_TopicList,//话题聚合落地页

        eIntertaction_DisTabSquare,//动态广场

        eIntertaction_LiveRoom, //直播间录播

        eIntertaction_ChaoHu, //动态点赞->超级互动

        eIntertaction_CommonForumList, //普通双Tab列表

        eIntertaction_HuChe, //动态点赞->超级互动
    }

    /// <summary>
    /// Values are implicit from zero, so the order must be kept.
    /// </summary>
    public enum eMomentIntertactionType
    {
        eFavor_Moment,  //点赞动态
        eFavor_Comment,  //点赞评论
        eComment_Moment,  //评论动态
        eComment_Comment,  //评论评论
        eComment_Reply,   //评论回复
        eAt_Moment,       //动态@我的
    }

    public enum eUserSectionRelationType
    {
        /// <summary>
        /// Only value is 1; zero matches no relation.
        /// </summary>
        e_UserSubSection = 1, //订阅版块
    }
}
