/*
 * Face ad display forms: face or float ball, with -1 meaning none.
 */
namespace PriviZa
{
    public enum EFaceAdType {
        EFace_Ad_Type_None = -1,
        EFace_Ad_Type_Face = 0,
        EFace_Ad_Type_FloatBall = 1,
    };
}
