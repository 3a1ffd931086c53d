using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zenterix.ExtraBoxs.Module.TreasureBox.Model
{
    /// <summary>
    /// 第一个宝箱载体
    /// </summary>
    public class TreasureBoxItemInfo : BoxItemBaseInfo
    {
        /// <summary>
        /// 宝箱类型
        ///         10 = 动画宝箱
        ///        100 = 点击宝箱
        ///       1000 = 无时间限制宝箱
        ///      10000 = 长条道具宝箱
        ///     100000 = 形式宝箱（带领取按钮）
        ///    1000000 = 新运营宝箱，还是动画宝箱，但是显示还是魔法箱
        ///   10000000 = 魔法盒 挂件
        ///   11000000 = 魔法盒 挂件 用彩蛋按钮显示
        ///	 100000000 = ETL宝箱 设施播宝箱 1E8  全屏3秒动画处理  全轮播提交到C++  轮播动画按出现库代码改  奖励与道具魔法箱一样处理
        ///	 110000000 = ETL宝箱 设施播宝箱 1+1E8 ETL宝箱的特殊效果 
        /// </summary>
        private int _awardType;

        /// <summary>
        /// 奖励容器
        /// </summary>
        private ObservableCollection<UserLiveBoxAward> _trBoxAwardInfo = new ObservableCollection<UserLiveBoxAward>();

        /// <summary>
        /// 换皮宝箱拆失败图片
        /// </summary>
        private string _failedImage = "";

        /// <summary>
        /// 宝箱类型
        ///         10 = 动画宝箱
        ///        100 = 点击宝箱
        ///       1000 = 无时间限制宝箱
        ///      10000 = 长条道具宝箱
        ///     100000 = 形式宝箱（带领取按钮）
        ///    1000000 = 新运营宝箱，还是动画宝箱，但是显示还是魔法箱
        ///   10000000 = 魔法盒 挂件
        ///   11000000 = 魔法盒 挂件 用彩蛋按钮显示
        ///	 100000000 = ETL宝箱 设施播宝箱 1E8  全屏3秒动画处理  全轮播提交到C++  轮播动画按出现库代码改  奖励与道具魔法箱一样处理
        ///	 110000000 = ETL宝箱 设施播宝箱 1+1E8 ETL宝箱的特殊效果 
        /// </summary>
        public int AwardType
        {
            // The listed types are powers of ten plus a few sums (11000000 = 10000000 + 1000000),
            // so compare against the exact values.
            get => _awardType;
            set => Set(nameof(AwardType), ref _awardType, value);
        }

        /// <summary>
        /// 奖励出现时间，该信息用来做动态显示
        /// </summary>
        public int AwardTime { get; set; } = 180000;

        /// <summary>
        /// 奖励容器
        /// </summary>
        public ObservableCollection<UserLiveBoxAward> TrBoxAwardInfo
        {
            // Replacing the whole collection raises change notification; editing it in place
            // relies on ObservableCollection's own events.
            get => _trBoxAwardInfo;
            set => Set(nameof(TrBoxAwardInfo), ref _trBoxAwardInfo, value);
        }

        /// <summary>
        /// 换皮宝箱拆失败图片
        /// </summary>
        public string FailedImage
        {
            // Empty until a reskinned box supplies an image for the failed-open case.
            get => _failedImage;
            set => Set(nameof(FailedImage), ref _failedImage, value);
        }
        /// <summary>
        /// 倒计时时间，单位： 秒
        /// </summary>
        private int _countTime;
        /// <summary>
        /// 倒计时时间，单位： 秒
        /// </summary>
        public int CountTime
        {
            // Stored in seconds; TrBoxWaitTimeToText turns it into mm:ss.
            get => _countTime;
            set => Set(nameof(CountTime), ref _countTime, value);
        }
        /// <summary>
        /// 宝箱切图生效范围  0=全部， 1 = 各类站， 2 = 体育站
        /// </summary>
        public int ResourceType { get; set; }
        /// <summary>
        /// 宝箱位置
        /// 0 = 底部固定收集宝箱
        /// 1 = 顶部随机弹出宝箱
        /// 2 = 悬浮宝箱
        /// </summary>
        public int TrBoxPos { get; set; }
        /// <summary>
        /// 用户总直播时间
        /// </summary>
        public int WatchAllTime { get; set; }
        /// <summary>
        /// 宝箱ExtendInfo
        /// </summary>
        public Dictionary<string, string> MpExtend;

    }
}
