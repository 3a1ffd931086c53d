/*
 * Negative Redis failure codes (-100, -101, -102) and one string key, kept as compile-time
 * constants within the assembly.
 */
using System;
using Wup.Jce;

namespace ZENTERIX
{
    internal class Const
    {
        public const Int32 REDIS_CONNECT_FAIL = (Int32)(-100);
        public const Int32 REDIS_COMMAND_FAIL = (Int32)(-101);
        public const Int32 REDIS_RECORD_NOT_EXIST = (Int32)(-102);
        public const string UTSMD5KEY = "<UTS_MD5_KEY>";
    }
}
