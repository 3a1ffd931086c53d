/*
 * Defines integer codes for units of time, data size, data rate, percentage and counts, each
 * pinned to an explicit value.
 */
namespace ZENTERIX {

	using global::System;

	public enum EUnit :int
	{
		EUnit_None = 0,
		EUnit_Seconds = 1,
		/// <summary>
		/// Codes are not ordered by magnitude: microseconds is 2 but milliseconds is 3.
		/// </summary>
		EUnit_Microseconds = 2,
		EUnit_Milliseconds = 3,
		EUnit_Bytes = 4,
		EUnit_Kilobytes = 5,
		EUnit_Megabytes = 6,
		EUnit_Gigabytes = 7,
		/// <summary>
		/// Each byte or bit rate is 12 above its size unit, for example Bytes 4 and BytesPerSecond
		/// 16.
		/// </summary>
		EUnit_Terabytes = 8,
		EUnit_Bits = 9,
		EUnit_Kilobits = 10,
		EUnit_Megabits = 11,
		EUnit_Gigabits = 12,
		EUnit_Terabits = 13,
		EUnit_Percent = 14,
		EUnit_Count = 15,
		EUnit_BytesPerSecond = 16,
		EUnit_KilobytesPerSecond = 17,
		EUnit_MegabytesPerSecond = 18,
		EUnit_GigabytesPerSecond = 19,
		EUnit_TerabytesPerSecond = 20,
		EUnit_BitsPerSecond = 21,
		EUnit_KilobitsPerSecond = 22,
		EUnit_MegabitsPerSecond = 23,
		EUnit_GigabitsPerSecond = 24,
		EUnit_TerabitsPerSecond = 25,
		EUnit_CountPerSecond = 26,
	}
}
