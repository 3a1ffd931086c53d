/*
 * Groups three negative Redis failure status codes, -100 to -102, with one string key constant.
 */
using System;
using Wup.Jce;

namespace ZENTERIX
{
	class Const
	{
		public const Int32 REDIS_CONNECT_FAIL = -100;
		public const Int32 REDIS_COMMAND_FAIL = -101;
		public const Int32 REDIS_RECORD_NOT_EXIST = -102;
		public const String UTSMD5KEY = "YOUR_UTS_MD5_KEY";
	}
}
