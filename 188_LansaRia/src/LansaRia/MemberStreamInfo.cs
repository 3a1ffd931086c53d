/*
 * Plain data holder pairing a stream name with two long identifiers; it has no behavior.
 */
using System;
using AudioEnginerWrapper;

namespace LansaRia
{
    public class MemberStreamInfo
    {
        public String streamName;
        public long uid;
        public long streamId;
    }
}
