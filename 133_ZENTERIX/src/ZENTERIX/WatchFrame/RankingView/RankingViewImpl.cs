using Zenterix.WatchFrame.RankingView.ViewModel;

namespace Zenterix.WatchFrame.RankingView
{
    /// <summary>
    /// 项目暴露接口：直播间容器创建排行榜并在开播/停播时通知它
    /// </summary>
    public class RankingViewImpl
    {
        public static void CreateInstance()
        {
            RankingViewModel.Instance();
        }

        public static void DoStart(long lPid, long lTid, long lSid, bool bLiving)
        {
            RankingViewModel.Instance().DoStart(lPid, lTid, lSid, bLiving);
        }
    }
}
