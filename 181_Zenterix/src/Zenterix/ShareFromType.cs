/*
 * Share origins; SFT_HaiShangXunBao at 1 is the only member.
 */
namespace ZENTERIX {
    public enum ShareFromType
    {
        SFT_HaiShangXunBao = 1
    }
}
