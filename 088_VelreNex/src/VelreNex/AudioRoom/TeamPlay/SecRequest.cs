namespace VelreNex.AudioRoom.TeamPlay
{
    /// <summary>
    /// Team-play player requests. Values guessed: the callers cast them to SecPackType, so they
    /// equal SecPackType's Team_Play_*_Req members.
    /// </summary>
    public enum SecRequest
    {
        StartPlay = 5,
        StopPlay = 6,
        ChangeSize = 7,
    }
}
