namespace Zenterix.WatchFrame.BoatLottoView.ViewModel
{
    class SendModel
    {
        public int iItemId { get; set; }
        public int iItemCount { get; set; }
    }
}
