/*
 * Holds shared constants: three negative status codes for Redis connection, command and
 * missing-record failures, and one string key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace ZENTERIX
{
	internal class Const
	{
		public  const int REDIS_CONNECT_FAIL = -100;  //连接redis失败
		public  const int REDIS_COMMAND_FAIL = -101;  //query失败
		public  const int REDIS_RECORD_NOT_EXIST = -102;  //记录不存在
		public  const string UTSMD5KEY = "<UTS_MD5_KEY>";
	}
}
