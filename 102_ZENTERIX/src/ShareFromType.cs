/*
 * Lists share sources; only one value, numbered 1, is defined.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public enum ShareFromType
    {
        /** 海商讯报 */
        SFT_HaiShangXunBao = 1
    };
}
