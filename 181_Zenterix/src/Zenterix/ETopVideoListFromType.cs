/*
 * Sources of a top video list: default is 0, moment is 1 and presenter is 2.
 */
namespace ZENTERIX
{
    public enum ETopVideoListFromType
    {
        ETopVideoListFromType_DEFAULT = 0,
        ETopVideoListFromType_MOMENT = 1,
        ETopVideoListFromType_PRESENTER = 2,
    }
}
