/*
 * Static helpers for hashing and for moving strings across the native boundary. Outbound strings
 * become UTF-8 bytes with a trailing zero, and inbound native strings are measured up to their
 * first zero byte, then decoded as UTF-8 or ASCII. Being abstract with only static members, the
 * class cannot be instantiated directly.
 */
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace LibELRILIASharp.Helpers;

public abstract class ElriliaHelper
{
   public static string Sha1Encrypt(string input)
   {
      using var sha1 = SHA1.Create();
      var inputBytes = Encoding.UTF8.GetBytes(input);
      var hashBytes = sha1.ComputeHash(inputBytes);
      var sb = new StringBuilder();
      // Each byte becomes two lowercase hex digits, so the 20-byte SHA-1 digest always yields a
      // 40-character string.
      foreach (var b in hashBytes) sb.Append(b.ToString("x2"));
      return sb.ToString();
   }

   public static byte[] GetUtf8Bytes(string s)
   {
      // Appending \x00 before encoding puts one zero byte at the end, so "ab" yields 3 bytes; a
      // NUL already inside s would end the string early for a native reader.
      return Encoding.UTF8.GetBytes(s + "\x00");
   }

   public static string? ConvertFromUtf8(IntPtr nativeUtf8)
   {
      // Finds the length by reading bytes until the first zero, so the pointer must reference a
      // null-terminated buffer; the terminator itself is not copied, and the result is never null
      // despite the nullable type.
      var len = 0;
      while (Marshal.ReadByte(nativeUtf8, len) != 0) ++len;
      var buffer = new byte[len];
      Marshal.Copy(nativeUtf8, buffer, 0, buffer.Length);
      return Encoding.UTF8.GetString(buffer);
   }

   public static string? ConvertFromAscii(IntPtr nativeAscii)
   {
      var len = 0;
      while (Marshal.ReadByte(nativeAscii, len) != 0) ++len;
      var buffer = new byte[len];
      Marshal.Copy(nativeAscii, buffer, 0, buffer.Length);
      // Encoding.ASCII turns any byte above 0x7F into '?'.
      return Encoding.ASCII.GetString(buffer);
   }
}
