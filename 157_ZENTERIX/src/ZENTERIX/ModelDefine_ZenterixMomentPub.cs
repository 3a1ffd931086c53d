/*
 * Defines integer codes for the decorations a moment can carry and for the author decoration type.
 * Every value is explicit, so each number stays fixed.
 */
using ZENTERIX;

namespace ZENTERIX
{
    /// <summary>
    /// Numbering goes 0, then 2 to 18 with no further gaps. 1 is unnamed, so a cast from 1 gives an
    /// undefined value, while 0 is EMomentDecoration_None and also the default.
    /// </summary>
    public enum EMomentDecorationType
    {
        EMomentDecoration_None                  =   0,              //无
        EMomentDecoration_VideoTopic            =   2,              //视频话题
        EMomentDecoration_GodSkill              =   3,              //技能卡
        EMomentDecoration_HighlightMark         =   4,	            //加精标签
        EMomentDecoration_ForumInfo             =   5,
        EMomentDecoration_TemplateInfo          =   6,               //  模板化卡片信息
        EMomentDecoration_GOODS_ATTACH          =   7,
        EMomentDecoration_ForumRefMomentInfo    =   8,              //吐槽引用的动态信息
        EMomentDecoration_MomentRefInfo         =   9,              //常规动态引用
        EMomentDecoration_SpecialFavor          =   10,             //特别关注
        EMomentDecoration_GameBaseInfo          =   11,             //游戏基本信息
        EMomentDecoration_Magnifier             =  12,              //搜索
        EMomentDecoration_GameCardInfo          =   13,             //通用卡片结构
        EMomentDecoration_CollectionInfo     =   14,                 //专辑信息
        EMomentDecoration_BackCover             =   15,             //一段式背景封面
        EMomentDecoration_RelatedPresenter      =    16,            //关联主播
        EMomentDecoration_ThanksMessage         =   17,             //致谢物料
        EMomentDecoration_VideoCollection       =   18,             //视频合集
    }


    //动态作者装饰类型
    public enum EMomentAuthorDecorType
    { 
        /// <summary>
        /// The only member is 1, so the default 0 of this type is not a named decoration.
        /// </summary>
        EMOMENT_AUTHOR_DECOR_PLAYER = 1,        //选手作者类型
    };
}
