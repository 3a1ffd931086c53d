/*
 * Plain pair of an item id and an item count, both int.
 */
namespace Zenterix.WatchFrame.RankingView.FloatCtrl
{
    class SendModel
    {
        public int iItemId { get; set; }
        public int iItemCount { get; set; }
    }
}
