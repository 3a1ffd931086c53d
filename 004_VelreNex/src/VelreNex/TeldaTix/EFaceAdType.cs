/*
 * Kinds of ad; None is -1, so Face is 0 and FloatBall is 1.
 */
namespace VelreNex.TeldaTix
{
    public enum EFaceAdType
    {
        EFace_Ad_Type_None = -1,

        EFace_Ad_Type_Face,

        EFace_Ad_Type_FloatBall
    }
}
