/*
 * Declares the gender enum, with MALE as 0 and FEMALE as 1.
 */
namespace ZENTERIX
{
    public enum EGender
    {
        MALE = 0, // 大师叔
        FEMALE = 1, // 小师妹
    };
}
