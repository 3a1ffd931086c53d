namespace CP.Game.Model
{
    /// <summary>
    /// The room's mix task also names the output codec (036's Stream holds only the name).
    /// </summary>
    public partial class Stream
    {
        public Codec codec { get; set; }
    }

    public class Codec
    {
        public Audio audio { get; set; }
    }

    /// <summary>
    /// Serialized as {}: the room keeps the service's default audio codec.
    /// </summary>
    public class Audio
    {
    }
}
