using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.TreasureBox.Model
{
    /// <summary>
    /// One reward line in a box. Type, amount and icon all raise change notification for bindings.
    /// </summary>
    public class UserLiveBoxAward : ViewModelBase
    {
        /// <summary>
        /// 0平台币
        /// 1金豆
        /// 2银豆
        /// 3红钻
        /// 4实物
        /// 5贵族体验
        /// 6座驾体验
        /// 7发言卡特权
        /// 8防禁言卡
        /// 9 加时卡
        /// 10平台币卡
        /// 11红包卡
        /// 12虎粮卡
        /// 13尊贵豪华马甲
        /// 14VIP体验
        /// 15公告卡
        /// 16锁屏卡
        /// 17特色访问卡
        /// 18噼啪卡
        /// 20经验卡
        /// 21幸运秘术卡
        /// 22神秘秘术卡
        /// 23专属游戏背景卡
        /// 24专属游戏加时卡
        /// 25道具：光圈
        /// 26道具：花灯
        /// 27符号：推荐码
        /// 28道具：贴纸
        /// 29挂件：挂件
        /// 30符号：笑声符号
        /// 31代金券：代金券
        /// 32动画
        /// 33符号-红包活动贵族搜索
        /// 34符号-红包活动辟邪搜索
        /// 35符号-红包活动财神搜索
        /// 36符号-红包活动锦鲤搜索
        /// 37符号-红包活动福袋搜索
        /// 38符号-红包活动收获红包搜索
        /// 39符号-红包活动搜索4次体验VIP
        /// 40符号-红包活动搜索8级以上邦楼长
        /// 41符号-红包活动收获红包词条3个以上
        /// 52和丽建房卡
        /// 53神秘礼金符号
        /// 60-67-IPhone系列
        /// 68友聊能力
        /// 69友聊：加好友
        /// 70友聊：换好友
        ///34001	SVIP
        ///34002	黑卡
        ///34003	尊享卡
        ///34004	黄金卡
        ///34005	白银卡
        /// </summary>
        private int _awardType;

        /// <summary>
        /// long, so large coin amounts do not overflow.
        /// </summary>
        private long _awardNum;

        /// <summary>
        /// Empty rather than null until the icon URL arrives.
        /// </summary>
        private string _awardIconUrl = "";

        /// <summary>
        /// 0平台币
        /// 1金豆
        /// 2银豆
        /// 3红钻
        /// 4实物
        /// 5贵族体验
        /// 6座驾体验
        /// 7发言卡特权
        /// 8防禁言卡
        /// 9 加时卡
        /// 10平台币卡
        /// 11红包卡
        /// 12虎粮卡
        /// 13尊贵豪华马甲
        /// 14VIP体验
        /// 15公告卡
        /// 16锁屏卡
        /// 17特色访问卡
        /// 18噼啪卡
        /// 20经验卡
        /// 21幸运秘术卡
        /// 22神秘秘术卡
        /// 23专属游戏背景卡
        /// 24专属游戏加时卡
        /// 25道具：光圈
        /// 26道具：花灯
        /// 27符号：推荐码
        /// 28道具：贴纸
        /// 29挂件：挂件
        /// 30符号：笑声符号
        /// 31代金券：代金券
        /// 32动画
        /// 33符号-红包活动贵族搜索
        /// 34符号-红包活动辟邪搜索
        /// 35符号-红包活动财神搜索
        /// 36符号-红包活动锦鲤搜索
        /// 37符号-红包活动福袋搜索
        /// 38符号-红包活动收获红包搜索
        /// 39符号-红包活动搜索4次体验VIP
        /// 40符号-红包活动搜索8级以上邦楼长
        /// 41符号-红包活动收获红包词条3个以上
        /// 52和丽建房卡
        /// 53神秘礼金符号
        /// 60-67-IPhone系列
        /// 68友聊能力
        /// 69友聊：加好友
        /// 70友聊：换好友
        ///34001	SVIP
        ///34002	黑卡
        ///34003	尊享卡
        ///34004	黄金卡
        ///34005	白银卡
        /// </summary>
        public int AwardType
        {
            // Codes are not contiguous (for example 19 and 42–51 are not listed), so do not treat
            // them as an index.
            get => _awardType;
            set => Set(nameof(AwardType), ref _awardType, value);
        }

        /// <summary>
        /// 奖励数量
        /// </summary>
        public long AwardNum
        {
            get => _awardNum;
            set => Set(nameof(AwardNum), ref _awardNum, value);
        }
        /// <summary>
        /// 奖励图标URL
        /// </summary>
        public string AwardIconUrl
        {
            get => _awardIconUrl;
            set => Set(nameof(AwardIconUrl), ref _awardIconUrl, value);
        }
    }
}
