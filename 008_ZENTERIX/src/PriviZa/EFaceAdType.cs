namespace PriviZa
{
    public enum EFaceAdType
    {
        /// <summary>
        /// -1 marks no ad type so that 0 can stand for the film-style ad.
        /// </summary>
        EFace_Ad_Type_None = -1,
        EFace_Ad_Type_Face = 0,    //广告类型 - 胶片类
        EFace_Ad_Type_FloatBall = 1,    //广告类型 - 球类
    }
}
