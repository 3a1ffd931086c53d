/*
 * Holds a stream-mixing description: one output Stream, a list of MixStream inputs, a user id and
 * numeric settings.
 */
using System.Collections.Generic;

namespace CP.Game.Model
{
    /// <summary>
    /// 合流描述
    /// </summary>
    public class JsonMixTask
    {
        public long uid { get; set; }

        public int timeout_internal { get; set; }

        public Stream out_stream { get; set; }

        public int node_type { get; set; }

        public List<MixStream> input_stream_list { get; set; }
    }
}
