/*
 * A WaitHandle subclass that adds only a public parameterless constructor.
 */
using System.Threading;

namespace EldaRix
{
    /// <summary>
    /// 继承wait_handle的类
    /// </summary>
    public class WaitHandleEx : WaitHandle
    {
        public WaitHandleEx()
        { }
    }
}
