/*
 * Comment tags; the single member ECommentTagLike is 1, so 0 has no name.
 */
namespace ZENTERIX
{
    public enum ECommentTag
    {
        ECommentTagLike = 1,
    }
}
