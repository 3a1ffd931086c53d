/*
 * Two one-byte fields packed without padding, filled by native code through HuyasvcQueryInfo.
 */
using System.Runtime.InteropServices;

namespace Zenterix.GameServerProxy.UACServer.Models
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public  struct SdkHuyasvcInfo
    {
        public byte installed;
        public byte running;
    }
}
