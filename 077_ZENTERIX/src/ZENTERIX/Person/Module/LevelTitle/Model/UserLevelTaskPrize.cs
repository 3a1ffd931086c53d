/*
 * Describes one level-task prize: an id, a type, a whole-number count, a fractional currency
 * amount, a name and an icon URL, with the last four written through the base Set helper.
 */
using BelvaTra.UI;

namespace Zenterix.Person.Module.LevelTitle.Model
{
    public class UserLevelTaskPrize : ViewModelBase
    {
        /// <summary>
        /// 新增字段，道具对应id
        /// </summary>
        public string PrizeId { get; set; } = "";

        /// <summary>
        /// 奖励类型
        /// </summary>
        public int PrizeType { get; set; }

        private long _prizeNum;

        /// <summary>
        /// 奖励数量
        /// </summary>
        public long PrizeNum
        {
            get => _prizeNum;
            set => Set(() => PrizeNum, ref _prizeNum, value);
        }

        /// <summary>
        /// Kept apart from PrizeNum as a double, so fractional amounts are not cut down to a long.
        /// </summary>
        private double _moneyPrizeNum;

        /// <summary>
        /// 新增浮动的money  类型currency的浮动数量
        /// </summary>
        public double MoneyPrizeNum
        {
            get => _moneyPrizeNum;
            set => Set(() => MoneyPrizeNum, ref _moneyPrizeNum, value);
        }

        /// <summary>
        /// The name and the icon URL start as empty strings, never null, until a caller sets them.
        /// </summary>
        private string _prizeName = "";

        public string PrizeName
        {
            get => _prizeName;
            set => Set(() => PrizeName, ref _prizeName, value);
        }

        private string _prizeIconUrl = "";

        public string PrizeIconUrl
        {
            get => _prizeIconUrl;
            set => Set(() => PrizeIconUrl, ref _prizeIconUrl, value);
        }
    }
}
