/*
 * Extends GameInfo with a rank number, kept in a backing field and set through SetProperty for
 * binding updates.
 */
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.GamePage.GameNavi.MyGame.Model
{
    /// <summary>
    /// 我的游戏-推荐模型
    /// </summary>
    internal class MyGameInfo : GameInfo
    {
        private int _rankNum;
        public int RankNum
        {
            get => _rankNum;
            set => SetProperty(ref _rankNum, value);
        }
    }
}
