/*
 * Kinds of ad scene, numbered 0 to 4; EFace_Ad_Scene_None is the default.
 */
namespace VelreNex.TeldaTix
{
    public enum EFaceAdSceneType
    {
        EFace_Ad_Scene_None,

        EFace_Ad_Scene_GamePage,

        EFace_Ad_Scene_Event,

        EFace_Ad_Scene_AllLive,

        EFace_Ad_Scene_HomePage
    }
}
