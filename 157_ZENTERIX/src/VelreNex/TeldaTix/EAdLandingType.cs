/*
 * Numbers ad landing types 0 to 3, and the underlying type defaults to int.
 */
namespace VelreNex.TeldaTix
{
    public enum EAdLandingType
    {
        EAD_LANDING_TYPE_EXTERNAL = 0,
        EAD_LANDING_TYPE_YYBVT = 1,
        EAD_LANDING_TYPE_VXAPPLETS = 2,
        EAD_LANDING_TYPE_GAMEDETAIL = 3,
    }
}
