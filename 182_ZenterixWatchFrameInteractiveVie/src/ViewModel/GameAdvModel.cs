using System;

/// <summary>
/// 云迁移预约定制数据模型
/// 活动信息和跳转链接
/// </summary>
namespace Zenterix.WatchFrame.InteractiveView.ViewModel
{
    /// <summary>
    /// 云迁移预约定制数据模型
    /// 活动信息和跳转链接
    /// </summary>
    public class GameAdvModel
    {
        /// <summary>
        /// 活动名
        /// </summary>
        public string AdvActivityName { get; set; } = "";

        /// <summary>
        /// 图片路径
        /// </summary>
        public string AdvUrl { get; set; } = "pack://application:,,,/Zenterix.WatchFrame.InteractiveView;Component/Resources/default.jpg";

        /// <summary>
        /// 广告跳转链接地址
        /// </summary>
        public string AdvJumpUrl { get; set; } = "";

        /// <summary>
        /// 点击广告的图标时的逻辑
        /// 1 - 跳转
        /// 2 - 切换“我的营地”pc界面的底部菜单
        /// 3 - 跳转页面右边AdsLayout页面tab
        /// </summary>
        public int AdvJumpType { get; set; } = 0;

        /// <summary>
        /// 广告是否可以点击
        /// 0-不能点击、1-能够点击
        /// </summary>
        public int AdvClicked { get; set; } = 1;

        /// <summary>
        /// 点击广告icon时跳转的uid
        /// </summary>
        public Int64 puid { get; set; } = 0;

        /// <summary>
        /// 点击广告icon时跳转的 yyid
        /// </summary>
        public Int64 yyid { get; set; } = 0;

        /// <summary>
        /// 点击广告icon时跳转的tid
        /// </summary>
        public Int64 tid { get; set; } = 0;

        /// <summary>
        /// 点击广告icon时跳转的sid
        /// </summary>
        public Int64 sid { get; set; } = 0;

        /// <summary>
        /// 点击广告icon时跳转的游戏id
        /// </summary>
        public Int32 gameid { get; set; } = 0;
    }

}
