namespace Zenterix.Advertise.PatFace.ViewModel
{
    /// <summary>
    /// Where a click on a face ad leads, as the face ad config's iJumpType gives it.
    /// </summary>
    public enum FaceJumpType
    {
        EFace_Jump_Type_None = 0,
        EFace_Jump_Type_DirectUrl = 1,
        EFace_Jump_Type_RoomID = 2,
    }
}
