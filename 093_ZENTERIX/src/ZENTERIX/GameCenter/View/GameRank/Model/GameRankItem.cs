/*
 * Adds to GameInfo a 1-based rank position and the list the item belongs to.
 */
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.View.GameRank.Model
{
    internal class GameRankItem : GameInfo
    {
        /// <summary>
        /// 榜单排名
        /// </summary>
        private int _rankNum;
        /// <summary>
        /// The view model's handlers set this to 1 through 5, and click reports send it minus one.
        /// </summary>
        public int RankNum
        {
            get => _rankNum;
            set => SetProperty(ref _rankNum, value);
        }

        /// <summary>
        /// 榜单游戏类型
        /// </summary>
        private GameRankTypeEnum _rankType;
        public GameRankTypeEnum RankType
        {
            get => _rankType;
            set => SetProperty(ref _rankType, value);
        }
    }
}
