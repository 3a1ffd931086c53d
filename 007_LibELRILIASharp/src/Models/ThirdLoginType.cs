/*
 * Values reach native ThirdPartLogin as raw ints, so each member's explicit number, including the
 * gaps, is what the native side sees.
 */
namespace LibELRILIASharp.Models;

public enum ThirdLoginType
{
   GG = 0,
   FB = 1,
   TW = 2,
   WX = 3,
   QQ = 4,
   WB = 5,
   INS = 13,
   LINE = 14,
   ZALO = 15,
   YY = 20,
   Apple = 24,
   Zenterix = 29
}
