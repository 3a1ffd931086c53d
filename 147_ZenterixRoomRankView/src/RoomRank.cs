namespace Zenterix.RoomRankView
{
    public static class RoomRank
    {
    }
}
