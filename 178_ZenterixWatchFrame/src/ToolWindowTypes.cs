namespace Zenterix.WatchFrame
{
    // CRPresenterInfo.iType of the check-room thumbnails the room shows (the rest list, iType 2, in
    // WatchViewModel.UpdateCheckRoomList); the code gives no values, the view model's switch implies 2.
    public enum CheckRoomType
    {
        Com_HYLIVE_ENTITY_TYPE_PREVIOUS = 2,
    }

    // Child indexes of a flying gift's panel: the gift image first, then the count badge (AddPropCount).
    public enum eImageSequence
    {
        PropCount = 1,
    }
}
