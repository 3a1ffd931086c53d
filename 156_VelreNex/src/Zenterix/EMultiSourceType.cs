/*
 * Plain integer enumerations used across the client for gender, relation operations, video codec
 * kinds and measurement units. Every member has an explicit value.
 */
namespace ZENTERIX
{
    public enum EGender
    {
        MALE = 0,
        FEMALE = 1,

    };

    /// <summary>
    /// Each member is a different single bit (1, 2, 4, 8, 0x10, 0x20), so operations can be OR-ed
    /// into one value and tested back with a bitwise AND. For example, ERO_SUBSCRIBE |
    /// ERO_SET_BLACK gives 5.
    /// </summary>
    public enum ERelationOpCode
    {
        ERO_SUBSCRIBE = 0x00000001,
        ERO_UNSUBSCRIBE = 0x00000002,
        ERO_SET_BLACK = 0x00000004,
        ERO_CANCEL_BLACK = 0x00000008,
        ERO_BEGINLIVE_PUSH = 0x00000010,
        ERO_BEGINLIVE_UNPUSH = 0x00000020,
    };
    /// <summary>
    /// Values run from 0 to 8 in sequence. They are plain identifiers, not bits.
    /// </summary>
    public enum ECodecType
    {
        H264 = 0,
        NV_H265 = 1,
        NV_H264 = 2,
        MY_H264 = 3,
        INTEL_H265 = 4,
        INTEL_H264 = 5,
        X265 = 6,
        AMD_H264 = 7,
        AMD_H265 = 8,
    };
    /// <summary>
    /// Values count up from 0 to 0x1A (26) instead of using bits, so OR-ing two members gives
    /// another member. For example, EUnit_Seconds | EUnit_Microseconds equals 3, which is
    /// EUnit_Milliseconds.
    /// </summary>
    public enum EUnit
    {
        EUnit_None = 0x00000000,
        EUnit_Seconds = 0x00000001,
        EUnit_Microseconds = 0x00000002,
        EUnit_Milliseconds = 0x00000003,
        EUnit_Bytes = 0x00000004,
        EUnit_Kilobytes = 0x00000005,
        EUnit_Megabytes = 0x00000006,
        EUnit_Gigabytes = 0x00000007,
        EUnit_Terabytes = 0x00000008,
        EUnit_Bits = 0x00000009,
        EUnit_Kilobits = 0x0000000A,
        EUnit_Megabits = 0x0000000B,
        EUnit_Gigabits = 0x0000000C,
        EUnit_Terabits = 0x0000000D,
        EUnit_Percent = 0x0000000E,
        EUnit_Count = 0x0000000F,
        EUnit_BytesPerSecond = 0x00000010,
        EUnit_KilobytesPerSecond = 0x00000011,
        EUnit_MegabytesPerSecond = 0x00000012,
        EUnit_GigabytesPerSecond = 0x00000013,
        EUnit_TerabytesPerSecond = 0x00000014,
        EUnit_BitsPerSecond = 0x00000015,
        EUnit_KilobitsPerSecond = 0x00000016,
        EUnit_MegabitsPerSecond = 0x00000017,
        EUnit_GigabitsPerSecond = 0x00000018,
        EUnit_TerabitsPerSecond = 0x00000019,
        EUnit_CountPerSecond = 0x0000001A,

    };

}
