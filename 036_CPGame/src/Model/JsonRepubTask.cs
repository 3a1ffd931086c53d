/*
 * Describes a republish task: a list of input Stream entries, one output Stream, and a node type.
 */
using System.Collections.Generic;

namespace CP.Game.Model
{
    /// <summary>
    /// 下行回传任务描述
    /// </summary>
    public class JsonRepubTask
    {
        public int node_type { get; set; }

        public Stream output_stream { get; set; }

        public List<Stream> input_stream_list { get; set; }
    }

}
