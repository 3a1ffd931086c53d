/*
 * Video codec and encoder variants, numbered 0 to 6 without gaps.
 */
namespace ZENTERIX
{
    public enum ECodecType
    {
        H264 = 0,
        NV_H265 = 1,
        NV_H264 = 2,
        MY_H264 = 3,
        INTEL_H265 = 4,
        INTEL_H264 = 5,
        X265 = 6
    }
}
