/*
 * Carries a single stream name and is used by both task descriptions.
 */
namespace CP.Game.Model
{
    /// <summary>
    /// 上行流信息
    /// </summary>
    public partial class Stream
    {
        public string stream_name { get; set; }
    }
}
