/*
 * Values are distinct powers of two, so several can be combined bitwise in one int, e.g. PicCode |
 * SmsCode = 9, although no [Flags] attribute is set.
 */
namespace LibELRILIASharp.Models;

internal enum Strategy
{
   None = 0,
   PicCode = 1,
   MobToken = 2,
   HwToken = 4,
   SmsCode = 8,
   Slide = 16,
   SmsUp = 32,
   JumpUrl = 64
}
