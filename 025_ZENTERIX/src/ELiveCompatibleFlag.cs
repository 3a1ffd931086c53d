/*
 * Live stream format flags taking the bit values 1, 2 and 4.
 */
namespace ZENTERIX
{
    public enum ELiveCompatibleFlag
    {
        ELiveCompatibleFlag_360 = 1, //全景
        ELiveCompatibleFlag_3D = 2, //3d实景
        ELiveCompatibleFlag_3D_TOPBOTTOM = 4 //3d上下实景
    };
}
