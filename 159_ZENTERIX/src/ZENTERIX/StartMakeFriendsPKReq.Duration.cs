namespace ZENTERIX
{
    /// <summary>
    /// The battle's length that JiaoYouRoom's DoStartPK sends, on tag 2 as 012's request of the same name writes it.
    /// </summary>
    public sealed partial class StartMakeFriendsPKReq
    {
        public int iDuration { get; set; }
    }
}
