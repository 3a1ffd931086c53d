namespace VelreNex.WelriVo
{
    public partial class SubscribeReq
    {
        /// <summary>
        /// Set by a sender that waits for the result as UpdateSubscribeState (the chat's user
        /// card); it goes on no wire, as the subscribe module answers every request that way.
        /// </summary>
        public bool bRetCallback { get; set; }
    }
}
