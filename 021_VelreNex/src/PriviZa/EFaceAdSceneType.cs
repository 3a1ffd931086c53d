/*
 * Codes face-ad scenes 1 to 5 by page, with None as 0.
 */
namespace PriviZa
{
    public enum EFaceAdSceneType
    {
        EFace_Ad_Scene_None = 0,
        EFace_Ad_Scene_GamePage = 1,
        EFace_Ad_Scene_Event = 2,
        EFace_Ad_Scene_AllLive = 3,
        EFace_Ad_Scene_HomePage = 4,
        EFace_Ad_Scene_GameHall = 5,
    }
}
