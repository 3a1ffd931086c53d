/*
 * Codes face ads as Face 0 or FloatBall 1; None is -1.
 */
namespace PriviZa
{
    public enum EFaceAdType
    {
        EFace_Ad_Type_None = -1,
        EFace_Ad_Type_Face = 0,
        EFace_Ad_Type_FloatBall = 1,
    }
}
