/*
 * Kinds of data a further verification step may carry, numbered 0 to 5 in declaration order.
 */
namespace LibELRILIASharp.Models;

internal enum NextVerifyDataType
{
   NoData,
   PicBin,
   Text,
   PicUrl,
   WebUrl,
   WebJs
}
