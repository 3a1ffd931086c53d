namespace Zenterix.Teammate
{
    public partial class TeammateWindow
    {
        /// <summary>
        /// The room's speak mode (TeammateViewModel.iSpeakMode): 0 speaks freely, as RoomView's radioFree sets it.
        /// </summary>
        public enum SpeakMode
        {
            Free = 0,
        }
    }
}
