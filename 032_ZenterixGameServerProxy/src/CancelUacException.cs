/*
 * Plain exception subclass with the two standard constructors, so callers can catch this case
 * separately from other failures.
 */
using System;

namespace Zenterix.GameServerProxy
{
    /// <summary>
    /// 安装路径必须要求管理员权限,但是用户取消了UAC
    /// </summary>
    public class CancelUacException:Exception
    {
        public CancelUacException(string message) : base(message)
        {
        }

        public CancelUacException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
