namespace Zenterix.CloudGame.Interface
{
    /// <summary>
    /// The iUri of a cloud-game message the room's members send each other (CloudGameCommonHelper
    /// broadcasts or unicasts it in an AudioRoomBaseNotice).
    /// </summary>
    public enum ECloudGameBaseProtocol
    {
        ECLOUDGAME_UpdateRoomInfoEx = 1,
        ECLOUDGAME_StopGameNotice = 2,
        ECLOUDGAME_GameApplyRequest = 3,
        ECLOUDGAME_GameApplyResponse = 4,
        ECLOUDGAME_GameCancelApplyRequest = 5,
        ECLOUDGAME_RefuseGameApplyNotice = 6,
        ECLOUDGAME_RecycleControl = 7,
        ECLOUDGAME_MemberStopGameNotice = 8
    }
}
