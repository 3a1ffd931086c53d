/*
 * Native-layout struct returned by value from the token-pair calls: a pointer to the token
 * followed by an int type code, in that order.
 */
using System.Runtime.InteropServices;

namespace LibELRILIASharp.Models;

[StructLayout(LayoutKind.Sequential)]
internal struct TokenPair
{
   public IntPtr token;

   public int token_type;
}
