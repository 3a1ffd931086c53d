/*
 * Names the packet version codes; UniPacket accepts only Wup and Wup3.
 */
using System;

namespace JceSharp
{
    public class PacketVersion
    {
        [Obsolete]
        public const short JceNormal = 0;

        [Obsolete]
        public const short JceOneWay = 1;

        public const short Wup = 2;

        public const short Wup3 = 3;
    }
}
